/*
 * How one ssae of an sspj is set up in its scene: draw priority, pause category, the koma it
 * belongs to (0: every koma), whether it shows at first, and the screen edges it keeps to.
 */
[System.Serializable]
public class SsaeSettings
{
	public string Sspj;
	public string Ssae;
	public int Priority;
	public string PauseCategory = string.Empty;
	public int Koma;
	public bool IsFirst = true;
	public LayoutManager.LayoutVertical LayoutVertical;
	public LayoutManager.LayoutHorizonal LayoutHorizonal;
}

/*
 * Per-stage settings: whether the stage has a 4koma, its number of komas and the 1-based koma it
 * starts on.
 */
[System.Serializable]
public class YonkomaViewerResourceSettings
{
	public string StageName;
	public bool IsYonkomaExist;
	public int KomaNum = 1;
	public int StartKoma = 1;
}

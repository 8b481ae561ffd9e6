/*
 * A command group, or a number key, waiting in UDAnimeManager for its condition.
 */
public class WaitCommandData
{
	public string Jouken;
	public bool IsNumData;
	public int State;
	public bool WaitForRemove;

	public WaitCommandData(string jouken, bool isNumData, int state)
	{
		Jouken = jouken;
		IsNumData = isNumData;
		State = state;
	}
}

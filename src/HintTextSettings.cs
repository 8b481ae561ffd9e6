/*
 * One hint of a stage.
 */
[System.Serializable]
public class HintTextSettings
{
	public string SceneName;
	public string Text;
}

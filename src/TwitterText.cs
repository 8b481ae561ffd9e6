/*
 * The texts a stage tweets after it is cleared or failed.
 */
[System.Serializable]
public class TwitterText
{
	public string SceneName;
	public string TextSuccess;
	public string TextFailed;
}

/*
 * One page of the stage select: the texture of its thumbnails.
 */
[System.Serializable]
public class StageSelectResourceSettings
{
	public string TextureName;
}

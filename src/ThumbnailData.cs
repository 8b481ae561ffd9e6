/*
 * An item's thumbnail ssae and the instance ID of its collider.
 */
public struct ThumbnailData
{
	public Script_SpriteStudio_Root Ssae;
	public int ColliderId;

	public ThumbnailData(Script_SpriteStudio_Root ssae, int colliderId)
	{
		Ssae = ssae;
		ColliderId = colliderId;
	}

	public static ThumbnailData DefaultValue()
	{
		return new ThumbnailData(null, 0);
	}
}

/*
 * What UDAnimeManager keeps of one ssae of the scene: its pause category, koma, state, colliders
 * and the keys of the commands read from its user data.
 */
using System.Collections.Generic;

public struct SsaeData
{
	public Script_SpriteStudio_Root Ssae;
	public string PauseCategory;
	public int Koma;
	public int State;
	public Dictionary<int, CollisionData> CollidersList;
	public List<string> CommandsKeyDict;
	public string LastAnimeCommandId;

	public SsaeData(Script_SpriteStudio_Root ssae, string lastAnimeCommandId, string pauseCategory, int koma)
	{
		Ssae = ssae;
		LastAnimeCommandId = lastAnimeCommandId;
		PauseCategory = pauseCategory;
		Koma = koma;
		State = 0;
		CollidersList = new Dictionary<int, CollisionData>();
		CommandsKeyDict = new List<string>();
	}

	public static SsaeData DefaultValue()
	{
		return new SsaeData(null, string.Empty, string.Empty, 0);
	}
}

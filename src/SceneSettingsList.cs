/*
 * Every scene of the game.
 */
using System.Collections.Generic;
using UnityEngine;

public class SceneSettingsList : ScriptableObject
{
	public List<SceneSettings> DataList = new List<SceneSettings>();

	public SceneSettings GetData(string sceneName)
	{
		// The first entry with that scene name, or null when no entry has that name.
		return DataList.Find(d => d.SceneName == sceneName);
	}
}

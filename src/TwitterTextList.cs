/*
 * The tweet texts of every stage.
 */
using System.Collections.Generic;
using UnityEngine;

public class TwitterTextList : ScriptableObject
{
	public List<TwitterText> DataList = new List<TwitterText>();

	public TwitterText GetData(string sceneName)
	{
		return DataList.Find(d => d.SceneName == sceneName);
	}
}

/*
 * The hints of every stage, in order.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class HintTextSettingsList : ScriptableObject
{
	public List<HintTextSettings> DataList = new List<HintTextSettings>();

	/// <summary>
	/// The largest number of hints of one stage.
	/// </summary>
	public int GetHintCountMax()
	{
		return DataList.GroupBy(d => d.SceneName).Max(g => g.Count());
	}

	/// <summary>
	/// The stage's hint at index, or null past its last hint.
	/// </summary>
	public HintTextSettings GetData(string sceneName, int index)
	{
		return DataList.Where(d => d.SceneName == sceneName).ElementAtOrDefault(index);
	}
}

/*
 * The per-stage settings, one entry a stage; their number is the number of stages.
 */
using System.Collections.Generic;
using UnityEngine;

public class YonkomaViewerResourceSettingsList : ScriptableObject
{
	public List<YonkomaViewerResourceSettings> DataList = new List<YonkomaViewerResourceSettings>();

	public YonkomaViewerResourceSettings GetData(string stageName)
	{
		return DataList.Find(d => d.StageName == stageName);
	}
}

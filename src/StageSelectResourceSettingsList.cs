/*
 * The pages of the stage select, in order.
 */
using System.Collections.Generic;
using UnityEngine;

public class StageSelectResourceSettingsList : ScriptableObject
{
	public List<StageSelectResourceSettings> DataList = new List<StageSelectResourceSettings>();

	public StageSelectResourceSettings GetData(int page)
	{
		return DataList[page];
	}
}

/*
 * The settings of every ssae, by sspj and ssae name.
 */
using System.Collections.Generic;
using UnityEngine;

public class SsaeSettingsList : ScriptableObject
{
	public List<SsaeSettings> DataList = new List<SsaeSettings>();

	public SsaeSettings GetData(string sspj, string ssae)
	{
		return DataList.Find(d => d.Sspj == sspj && d.Ssae == ssae);
	}
}

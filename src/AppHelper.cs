/*
 * Helpers shared by the scenes: the save data, the settings, and the rules of scene names
 * (title, stgSelect, stageNNN with stage001 being stage number 0, and 4viewer).
 */
using UnityEngine;

public static class AppHelper
{
	public static UserData GetUserData()
	{
		return GameDataInstance.TryLoad().CurrentData;
	}

	/// <summary>
	/// The settings list stored as Settings/&lt;TypeName&gt; in Resources.
	/// </summary>
	public static T LoadSettings<T>() where T : ScriptableObject
	{
		return Resources.Load("Settings/" + typeof(T).Name, typeof(T)) as T;
	}

	public static bool GetIsStage(string sceneName)
	{
		return sceneName.StartsWith("stage");
	}

	public static bool GetIsStageSelect(string sceneName)
	{
		return sceneName == "stgSelect";
	}

	public static bool GetIs4komaView(string sceneName)
	{
		return sceneName == "4viewer";
	}

	public static int GetStageNoFromStageName(string stageName)
	{
		return int.Parse(stageName.Substring("stage".Length)) - 1;
	}

	public static string GetStageNameFromStageNo(int stageNo)
	{
		return "stage" + string.Format("{0:000}", stageNo + 1);
	}

	/// <summary>
	/// The next stage's name, or empty past the last stage.
	/// </summary>
	public static string GetNextStageName(string stageName)
	{
		int next = GetStageNoFromStageName(stageName) + 1;
		if (next >= LoadSettings<YonkomaViewerResourceSettingsList>().DataList.Count)
			return string.Empty;
		return GetStageNameFromStageNo(next);
	}
}

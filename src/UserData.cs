/*
 * The player's progress: the state of every stage slot, the sound setting and each stage's hints.
 * A save holds a fixed number of stage slots; those past the last stage are NotExist.
 */
using System.Collections.Generic;

public class UserData
{
	public enum StageState
	{
		Lock,
		Unlock,
		Clear,
		NotExist,
	}

	public enum HintState
	{
		None,
		Hide,
		Lock,
		Unlock,
	}

	public class HintData
	{
		public List<HintState> hintState = new List<HintState>();
	}

	const int StageSlotNum = 100;

	StageState[] stageStateList;
	public bool SoundOnFlg;
	public List<HintData> HintDataList;

	/// <summary>
	/// Empties the data before a load or a new game.
	/// </summary>
	public void Awake()
	{
		stageStateList = new StageState[StageSlotNum];
		for (int i = 0; i < StageSlotNum; i++)
			stageStateList[i] = StageState.NotExist;
		SoundOnFlg = false;
		HintDataList = new List<HintData>();
	}

	/// <summary>
	/// A new game: the first stage open, the others locked, sound on, and the first hint's button
	/// of each stage shown.
	/// </summary>
	public void InitData()
	{
		addStages();
		SoundOnFlg = true;
	}

	/// <summary>
	/// Each slot below the stage count that the data holds as NotExist (every one in a new game, the
	/// stages added since a save was made) becomes locked, or open when the stage before it is
	/// cleared or it is the first, and gets its hints with the first hint's button shown.
	/// </summary>
	void addStages()
	{
		int stageNum = AppHelper.LoadSettings<YonkomaViewerResourceSettingsList>().DataList.Count;
		HintTextSettingsList hintSettings = AppHelper.LoadSettings<HintTextSettingsList>();
		for (int i = 0; i < stageNum; i++)
		{
			if (stageStateList[i] != StageState.NotExist)
				continue;
			stageStateList[i] = i == 0 || stageStateList[i - 1] == StageState.Clear ? StageState.Unlock : StageState.Lock;
			HintData hintData = new HintData();
			for (int j = 0; j < hintSettings.GetHintCountMax(); j++)
			{
				if (hintSettings.GetData(AppHelper.GetStageNameFromStageNo(i), j) == null)
					hintData.hintState.Add(HintState.None);
				else
					hintData.hintState.Add(j == 0 ? HintState.Lock : HintState.Hide);
			}
			HintDataList.Add(hintData);
		}
	}

	/// <param name="isSaveFile">true when read from the save file, false from raw bytes</param>
	public void LoadData(ByteStorage bs, bool isSaveFile)
	{
		int stageNum = bs.ReadInt();
		for (int i = 0; i < stageNum; i++)
			stageStateList[i] = (StageState)bs.ReadInt();
		SoundOnFlg = bs.ReadBool();
		int hintDataNum = bs.ReadInt();
		for (int i = 0; i < hintDataNum; i++)
		{
			HintData hintData = new HintData();
			int hintNum = bs.ReadInt();
			for (int j = 0; j < hintNum; j++)
				hintData.hintState.Add((HintState)bs.ReadInt());
			HintDataList.Add(hintData);
		}
		addStages();
	}

	public void SaveData(ByteStorage bs)
	{
		bs.WriteInt(stageStateList.Length);
		foreach (StageState state in stageStateList)
			bs.WriteInt((int)state);
		bs.WriteBool(SoundOnFlg);
		bs.WriteInt(HintDataList.Count);
		foreach (HintData hintData in HintDataList)
		{
			bs.WriteInt(hintData.hintState.Count);
			foreach (HintState state in hintData.hintState)
				bs.WriteInt((int)state);
		}
	}

	public StageState[] GetStageStateList()
	{
		return stageStateList;
	}

	/// <summary>
	/// Marks the stage cleared and opens the next one if it was locked.
	/// </summary>
	public void StageClear(string stageName)
	{
		int stageNo = AppHelper.GetStageNoFromStageName(stageName);
		stageStateList[stageNo] = StageState.Clear;
		if (stageNo + 1 < StageSlotNum && stageStateList[stageNo + 1] == StageState.Lock)
			stageStateList[stageNo + 1] = StageState.Unlock;
	}
}

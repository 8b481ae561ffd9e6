/*
 * Checks that progress and settings survive a restart. Each test changes the user data, writes it
 * with save() or a pause, boots again and reads the stage and hint states back from Data. The save
 * lives in the test's own DataPath as savedata, with savedata_prev holding the save before it.
 * Spoiling those files with junk shows which one a load falls back to. The last two tests call the
 * platform FileIO classes directly under a chosen Application.platform.
 */
using System.IO;
using Platforms.Android;
using Platforms.IOS;
using Platforms.OSX;
using Platforms.Windows;
using UnityEngine;
using Xunit;

public class SaveTests : GameTest
{
	void save()
	{
		GameDataInstance.TryLoad().SaveInstanceData();
	}

	/// <summary>
	/// Overwrites a save file with text that is not a save, so loading that file has to fail.
	/// </summary>
	void spoil(string file)
	{
		File.WriteAllText(Path.Combine(DataPath, file), "junk junk junk junk");
	}

	[Fact]
	public void ASaveLoadsBackOnTheNextStart()
	{
		Boot();
		Data.StageClear("stage001");
		Data.SoundOnFlg = false;
		save();
		Boot();
		UserData.StageState[] states = Data.GetStageStateList();
		// After clearing stage001, it is Clear, stage002 Unlock and stage003 Lock. The fourth slot
		// is NotExist because the content has three stages.
		Assert.Equal(new[] { UserData.StageState.Clear, UserData.StageState.Unlock, UserData.StageState.Lock, UserData.StageState.NotExist }, states[..4]);
		Assert.False(Data.SoundOnFlg);
	}

	[Fact]
	public void ASpoiledSaveLoadsTheSaveBeforeLast()
	{
		Boot();
		Data.StageClear("stage001");
		save();
		Data.StageClear("stage002");
		save();
		// The newest save is junk, so the load falls back to savedata_prev. That file was written
		// by the first save(), when only stage001 was cleared, so stage002 comes back as Unlock,
		// not Clear.
		spoil("savedata");
		Boot();
		Assert.Equal(UserData.StageState.Clear, Data.GetStageStateList()[0]);
		Assert.Equal(UserData.StageState.Unlock, Data.GetStageStateList()[1]);
		spoil("savedata");
		spoil("savedata_prev");
		// With both files junk the game starts from fresh data: stage001 only Unlock, sound on,
		// stage001's hints at Lock then Hide, and stage002's at None.
		Boot();
		Assert.Equal(UserData.StageState.Unlock, Data.GetStageStateList()[0]);
		Assert.True(Data.SoundOnFlg);
		Assert.Equal(new[] { UserData.HintState.Lock, UserData.HintState.Hide }, Data.HintDataList[0].hintState);
		Assert.Equal(new[] { UserData.HintState.None, UserData.HintState.None }, Data.HintDataList[1].hintState);
	}

	[Fact]
	public void RawUserDataCarriesTheProgress()
	{
		Boot();
		Data.StageClear("stage001");
		// Takes the bytes while the clear exists only in memory; the Boot after it drops the
		// clear, since nothing was written.
		byte[] raw = GameDataInstance.TryLoad().GetRawUserData();
		Boot();
		Assert.Equal(UserData.StageState.Unlock, Data.GetStageStateList()[0]);
		GameDataInstance.TryLoad().SetRawUserData(raw);
		Assert.Equal(UserData.StageState.Clear, Data.GetStageStateList()[0]);
		// the bytes of a save, no more
		save();
		Assert.Equal(File.ReadAllBytes(Path.Combine(DataPath, "savedata")), raw);
	}

	[Fact]
	public void PauseSaves()
	{
		Boot();
		Data.StageClear("stage001");
		// Only the host's pause writes the save here; no save() call is made before the next Boot.
		Host.SendPause(true);
		Boot();
		Assert.Equal(UserData.StageState.Clear, Data.GetStageStateList()[0]);
	}

	[Fact]
	public void AStageAddedSinceTheSaveOpensWhenTheStageBeforeIsCleared()
	{
		// A resource folder with a fourth stage, which Boot adds ahead of the default Resources
		// folder.
		string fourStages = Path.Combine(System.AppContext.BaseDirectory, "FourStages");
		Boot();
		save();
		Boot(fourStages);
		// A save made with three stages, loaded with four: the new stage starts Lock, with hints
		// Lock and None, while stage003 is not cleared.
		Assert.Equal(UserData.StageState.Lock, Data.GetStageStateList()[3]);
		Assert.Equal(new[] { UserData.HintState.Lock, UserData.HintState.None }, Data.HintDataList[3].hintState);
		Boot();
		Data.StageClear("stage003");
		save();
		Boot(fourStages);
		// Once stage003 is cleared in the save, the stage added after it loads as Unlock.
		Assert.Equal(UserData.StageState.Unlock, Data.GetStageStateList()[3]);
	}

	[Theory]
	[InlineData(RuntimePlatform.Android)]
	[InlineData(RuntimePlatform.IPhonePlayer)]
	[InlineData(RuntimePlatform.OSXEditor)]
	[InlineData(RuntimePlatform.OSXPlayer)]
	[InlineData(RuntimePlatform.WindowsEditor)]
	[InlineData(RuntimePlatform.WindowsPlayer)]
	public void FileIOOpensAndCopiesInTheDataFolder(RuntimePlatform platform)
	{
		// FileIO picks its platform class from Application.platform. Each case writes one byte to
		// a, copies it to b and expects b inside DataPath.
		Application.platform = platform;
		using (FileStream fs = FileIO.CreateInstance("a"))
			fs.WriteByte(7);
		FileIO.CopyInstance("a", "b");
		Assert.Equal(new byte[] { 7 }, File.ReadAllBytes(Path.Combine(DataPath, "b")));
	}

	[Fact]
	public void AnotherPlatformsFileIOOpensNothing()
	{
		// Each platform class opens nothing, giving null, while the platform is another one.
		// Android is switched to iPhone for the AndroidFileIO check.
		Application.platform = RuntimePlatform.Android;
		Assert.Null(new IOSFileIO().Open("a", FileAccess.Read, FileShare.None));
		Assert.Null(new OSXFileIO().Open("a", FileAccess.Read, FileShare.None));
		Assert.Null(new WindowsFileIO().Open("a", FileAccess.Read, FileShare.None));
		Application.platform = RuntimePlatform.IPhonePlayer;
		Assert.Null(new AndroidFileIO().Open("a", FileAccess.Read, FileShare.None));
	}
}

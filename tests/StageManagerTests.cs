/*
 * Checks the stage manager on the sample stages. Koma moves slide the stage root 640 per koma and
 * pause the animations on the other koma. The menu keeps the koma and hides both cursors. A clear
 * or a fail opens a result window whose buttons tweet, retry or go on to the next stage. Scene
 * names come from Sys.CurrentSceneName and progress from Data.
 */
using System.Net;
using UnityEngine;
using Xunit;

public class StageManagerTests : GameTest
{
	[Fact]
	public void KomaMovingSlidesTheStageOneKomaAtATime()
	{
		Boot();
		GoTo("stage001");
		GameScene stage = Sys.GameSceneManager;
		Transform stageRoot = GameObject.Find("stage001(Clone)").transform;
		Assert.Equal(1, stage.GetKomaCurrent());
		Assert.Equal((true, false), (Ssae("bt_koma_next").gameObject.activeSelf, Ssae("bt_koma_prev").gameObject.activeSelf));
		Assert.True(Ssae("s1_dial").StatusIsPausing);
		// Prev on koma 1 goes nowhere: the root stays at x 0.
		stage.StartKomaMovePrev();
		Frames(15);
		Assert.Equal(0f, stageRoot.localPosition.x);
		// Checked 2 frames after the right cursor, the slide is caught halfway, strictly between 0
		// and -640.
		Click(600, 568, 2);
		Assert.InRange(stageRoot.localPosition.x, -639f, -1f);
		// A move asked for while one is sliding adds nothing: the stage rests on koma 2 at -640,
		// which is -(2-1)*640, not on koma 3.
		stage.StartKomaMoveNext();
		Frames(15);
		Assert.Equal(2, stage.GetKomaCurrent());
		Assert.Equal(-640f, stageRoot.localPosition.x);
		Assert.False(Ssae("s1_dial").StatusIsPausing);
		Assert.True(Ssae("s1_box").StatusIsPausing);
		Assert.False(Shows("s1_cat"));
		NextKoma();
		Assert.Equal(3, stage.GetKomaCurrent());
		Assert.True(Shows("s1_cat"));
		Assert.Equal((false, true), (Ssae("bt_koma_next").gameObject.activeSelf, Ssae("bt_koma_prev").gameObject.activeSelf));
		// Next on the last koma, 3, leaves the root at -1280, which is -(3-1)*640.
		stage.StartKomaMoveNext();
		Frames(15);
		Assert.Equal(-1280f, stageRoot.localPosition.x);
		// The left cursor at 40,568 goes back one koma.
		Click(40, 568, 15);
		Assert.Equal(2, stage.GetKomaCurrent());
	}

	[Fact]
	public void TheMenuKeepsTheKomaAndNoCursorShowsWhileItIsOpen()
	{
		Boot();
		GoTo("stage001");
		NextKoma();
		NextKoma();
		// Opens the menu, then clicks 320,468 in it; the checks after show the stage still on koma
		// 3 with only the prev cursor.
		Click(580, 1068, 10);
		Click(320, 468);
		Assert.Equal(3, Sys.GameSceneManager.GetKomaCurrent());
		Assert.Equal((false, true), (Ssae("bt_koma_next").gameObject.activeSelf, Ssae("bt_koma_prev").gameObject.activeSelf));
		// The left cursor and then the menu with no frames between: while the menu is open,
		// neither cursor is active.
		Click(40, 568, 0);
		Click(580, 1068, 15);
		Assert.True(Shows("window_menu"));
		Assert.Equal((false, false), (Ssae("bt_koma_next").gameObject.activeSelf, Ssae("bt_koma_prev").gameObject.activeSelf));
	}

	[Fact]
	public void AfterLeavingAStageByItsMenuTheBackKeyHasOnlyTheNewScenesTargets()
	{
		Boot();
		GoTo("stage001");
		Click(580, 1068, 10);
		// The menu's point at 320,668 leaves the stage for stgSelect; Back there must keep
		// stgSelect.
		Click(320, 668, 50);
		Back();
		Frames(5);
		Assert.Equal("stgSelect", Sys.CurrentSceneName);
		GoTo("stage001");
		Click(580, 1068, 10);
		// In a stage again, Back closes the menu, and no KeyNotFoundException appears in the
		// output.
		Back();
		Frames(2);
		Assert.False(Shows("window_menu"));
		Assert.DoesNotContain("KeyNotFoundException", Output.ToString());
	}

	[Fact]
	public void ClearingAStageOpensTheNextAndItsNextButtonGoesThere()
	{
		Boot();
		GoTo("stage002");
		// The right answer at 220,668 clears stage002 and unlocks stage003. The complete window
		// pauses the menu and cursor buttons behind it.
		Click(220, 668);
		Assert.Equal(UserData.StageState.Clear, Data.GetStageStateList()[1]);
		Assert.Equal(UserData.StageState.Unlock, Data.GetStageStateList()[2]);
		Assert.True(Shows("stage_complete"));
		Assert.True(Ssae("bt_menu").StatusIsPausing);
		Assert.True(Ssae("bt_koma_next").StatusIsPausing);
		Click(120, 268);
		// The tweet text is URL-encoded, so it is matched through WebUtility.UrlEncode.
		Assert.Contains("[device] open URL http://twitter.com/intent/tweet?text=" + WebUtility.UrlEncode("I escaped from stage002! #escape"), Output.ToString());
		// The result's next button, with 50 frames for the scene change.
		Click(520, 268, 50);
		Assert.Equal("stage003", Sys.CurrentSceneName);
		Assert.Contains("[analytics] start_stage stage=stage003", Output.ToString());
	}

	[Fact]
	public void OnTheLastStageTheClearWindowHasNoNextButton()
	{
		Boot();
		GoTo("stage003");
		// The last stage's answer shows the ending window first; the next click brings the usual
		// complete window, which has retry but no next.
		Click(420, 668);
		Assert.True(Shows("stage_complete_ending"));
		Assert.Equal(UserData.StageState.Clear, Data.GetStageStateList()[2]);
		Click(220, 668);
		Assert.True(Shows("stage_complete"));
		Assert.False(Ssae("bt_result_next").gameObject.activeSelf);
		Assert.True(Shows("bt_result_retry"));
	}

	[Fact]
	public void AFailedStageHidesTheNextButtonWhileTheNextStageIsLocked()
	{
		Boot();
		GoTo("stage002");
		// A wrong answer fails stage002. With stage003 still locked, next stays hidden, and retry
		// at 320,268 reloads stage002.
		Click(420, 668);
		Assert.True(Shows("stage_failed"));
		Assert.False(Ssae("bt_result_next").gameObject.activeSelf);
		Click(120, 268);
		Assert.Contains("tweet?text=" + WebUtility.UrlEncode("I could not escape from stage002... #escape"), Output.ToString());
		Click(320, 268, 50);
		Assert.Equal("stage002", Sys.CurrentSceneName);
		Assert.False(Shows("stage_failed"));
	}
}

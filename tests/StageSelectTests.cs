/*
 * Checks the stage select pages on the three sample stages. It covers which parts of
 * stage_select_left are hidden for each slot's state, the page texture, and the cursors that turn
 * pages, with the page kept after leaving. It also checks what a click on a locked, missing or
 * open slot does. hiddenParts sorts the hidden part names, so each state compares as a fixed
 * string.
 */
using System.Linq;
using Xunit;

public class StageSelectTests : GameTest
{
	string hiddenParts()
	{
		return string.Join(" ", Ssae("stage_select_left").HiddenParts.OrderBy(p => p));
	}

	[Fact]
	public void SlotsShowEachStagesState()
	{
		Boot();
		// the page's size known before the scene first opens, as a scene may hold it
		Sys.StageNumPerPage = 2;
		GoTo("stgSelect");
		// stage001 open, its 4koma locked; stage002 locked, with no 4koma
		Assert.Equal("bt_4koma_2_off bt_4koma_2_on stage_lock_1", hiddenParts());
		// Textures[2] names the page shown: stage_select_1 for page 1.
		Assert.Equal("stage_select_1", Ssae("stage_select_left").Textures[2].name);
		// The right cursor at 600,118 turns to page 2: stage003 and a slot past the last stage.
		Click(600, 118);
		// stage003 locked; the slot after the last stage shows nothing
		Assert.Equal("bt_4koma_1_off bt_4koma_1_on bt_4koma_2_off bt_4koma_2_on stage_lock_2 thumb_stage_02", hiddenParts());
		Assert.Equal("stage_select_2", Ssae("stage_select_left").Textures[2].name);
		// The clear shows once page 1 is drawn again by the left cursor at 40,118.
		Data.StageClear("stage001");
		Click(40, 118);
		// stage001 cleared: its 4koma open; stage002 open
		Assert.Equal("bt_4koma_1_off bt_4koma_2_off bt_4koma_2_on stage_lock_1 stage_lock_2", hiddenParts());
	}

	[Fact]
	public void PagesTurnWithTheCursorsAndThePageIsKept()
	{
		Boot();
		GoTo("stgSelect");
		// Page 1 has only the right cursor, page 2 only the left.
		Assert.Equal((true, false), (Ssae("bt_stage_select_right").gameObject.activeSelf, Ssae("bt_stage_select_left").gameObject.activeSelf));
		Click(600, 118);
		Assert.Equal((false, true), (Ssae("bt_stage_select_right").gameObject.activeSelf, Ssae("bt_stage_select_left").gameObject.activeSelf));
		Data.StageClear("stage002");
		// stage003 is the first slot of page 2, at 320,818.
		Click(320, 818, 50);
		Assert.Equal("stage003", Sys.CurrentSceneName);
		// After returning to stgSelect, page 2 and its left cursor are still there.
		GoTo("stgSelect");
		Assert.Equal("stage_select_2", Ssae("stage_select_left").Textures[2].name);
		Assert.True(Ssae("bt_stage_select_left").gameObject.activeSelf);
		Click(40, 118);
		Assert.Equal("stage_select_1", Ssae("stage_select_left").Textures[2].name);
	}

	[Fact]
	public void AStageOpensFromItsSlotUnlessLockedOrMissing()
	{
		Boot();
		GoTo("stgSelect");
		// Page 1's second slot is stage002, still locked: the message is printed and the scene
		// stays.
		Click(320, 418, 50);
		Assert.Contains("ステージ2はロックされています", Output.ToString());
		// 520,688 is stage001's 4koma button, locked until stage001 is cleared.
		Click(520, 688, 50);
		Assert.Contains("ステージ1の４コマはロックされています", Output.ToString());
		Click(600, 118);
		// On page 2 the second slot lies past the last stage, so there is no stage 4 to open.
		Click(320, 418, 50);
		Assert.Contains("ステージ4は存在しません", Output.ToString());
		Assert.Equal("stgSelect", Sys.CurrentSceneName);
		Click(40, 118);
		Click(320, 818, 50);
		Assert.Equal("stage001", Sys.CurrentSceneName);
		Assert.Contains("[analytics] start_stage stage=stage001", Output.ToString());
		Assert.Contains("[analytics] tutorial step=start", Output.ToString());
	}
}

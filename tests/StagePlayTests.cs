using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>
/// stage001 of the sample content: the box, bird and clock on koma 1, the dial, drawer, vase,
/// coin slot, flag buttons and board (with its marks) on koma 2, the door on koma 3.
/// </summary>
public class StagePlayTests : GameTest
{
	void board()
	{
		Click(470, 238);
	}

	[Fact]
	public void ConditionsRunTheirCommands()
	{
		Boot();
		GoTo("stage001");
		// default: the stage UI's start shows only the first hint button
		Assert.True(Ssae("hint_bt_1").gameObject.activeSelf);
		Assert.False(Ssae("hint_bt_2").gameObject.activeSelf);
		// touch, by collision name: the clock's hand pauses it, its base stops it
		Click(500, 998);
		Assert.True(Ssae("s1_clock").StatusIsPausing);
		Assert.True(Ssae("s1_clock").StatusIsPlaying);
		Click(500, 938);
		Assert.False(Ssae("s1_clock").StatusIsPlaying);
		// escape: the back key runs the commands of the back key's target, the menu
		Click(580, 1068, 10);
		Assert.True(Shows("window_menu"));
		Back();
		Frames(2);
		Assert.False(Shows("window_menu"));
		// number user data: the dial's state follows the animation it plays
		NextKoma();
		Click(170, 818);
		Assert.Equal(1, Sys.GetComponent<UDAnimeManager>().SsaeDict["s1_dial"].State);
	}

	[Fact]
	public void CommandConditionsPickTheCommandsThatRun()
	{
		Boot();
		GoTo("stage001");
		NextKoma();
		Click(420, 818);
		Assert.Equal("rattle", Anime("s1_drawer"));
		Assert.False(Shows("window_item"));
		board();
		Assert.Equal(("off", "off", false, "off", "off", "off"), (Anime("s1_mark_all"), Anime("s1_mark_any"), Shows("s1_mark_order"), Anime("s1_mark_item"), Anime("s1_mark_stage"), Anime("s1_mark_count")));
		Click(220, 238);
		Click(120, 238);
		board();
		Assert.Equal(("on", "on", false, "on", "off"), (Anime("s1_mark_all"), Anime("s1_mark_any"), Shows("s1_mark_order"), Anime("s1_mark_stage"), Anime("s1_mark_count")));
		Click(320, 238);
		Click(120, 238);
		board();
		Assert.Equal(("off", "on", false, "off", "on"), (Anime("s1_mark_all"), Anime("s1_mark_any"), Shows("s1_mark_order"), Anime("s1_mark_stage"), Anime("s1_mark_count")));
		Click(220, 238);
		board();
		Assert.Equal(("on", true), (Anime("s1_mark_all"), Shows("s1_mark_order")));
		Click(170, 818);
		Assert.Equal("d1", Anime("s1_dial"));
		Click(170, 818);
		Assert.Equal("d2", Anime("s1_dial"));
		Click(420, 818);
		Assert.Equal("open", Anime("s1_drawer"));
		Assert.True(Shows("window_item"));
		board();
		Assert.Equal("on", Anime("s1_mark_item"));
		Click(170, 818);
		Assert.Equal("d0", Anime("s1_dial"));
	}

	[Fact]
	public void AnimationCommandsChangeWhatShows()
	{
		Boot();
		GoTo("stage001");
		// the bird flies away and hides at the end; input is locked meanwhile
		Click(140, 968, 0);
		Assert.Equal("fly", Anime("s1_bird"));
		Click(320, 818, 0);
		Assert.Equal("close", Anime("s1_box"));
		Frames(10);
		Assert.False(Shows("s1_bird"));
		Click(320, 818);
		Assert.Equal("open", Anime("s1_box"));
		Assert.True(Shows("window_item"));
		Click(320, 518);
		Assert.False(Shows("window_item"));
		Assert.False(Ssae("window_item").StatusIsPlaying);
		// the menu pauses the game; the back key is locked while it opens
		Click(580, 1068, 2);
		Assert.True(Ssae("bt_menu").StatusIsPausing);
		Back();
		Assert.True(Shows("window_menu"));
		Frames(10);
		Back();
		Frames(2);
		Assert.False(Shows("window_menu"));
		Assert.False(Ssae("bt_menu").StatusIsPausing);
		// the open drawer's collider is turned off, and on again by the reset button
		NextKoma();
		Click(170, 818);
		Click(170, 818);
		Click(420, 818, 10);
		Click(420, 818, 0);
		Assert.False(Ssae("s1_drawer").StatusIsPlaying);
		Click(320, 238);
		Click(420, 818, 0);
		Assert.True(Ssae("s1_drawer").StatusIsPlaying);
	}

	[Fact]
	public void ItemsGoToTheWindowThenThePanelAndAreUsed()
	{
		Boot();
		GoTo("stage001");
		Click(320, 818);
		Assert.Equal("window_item_pos", GameObject.Find("key_iwthumb").transform.parent.name);
		Click(320, 518);
		Assert.Null(GameObject.Find("key_iwthumb"));
		Assert.Equal("item_panel_pos_1", GameObject.Find("key_thumb").transform.parent.name);
		NextKoma();
		Click(170, 818);
		Click(170, 818);
		Click(420, 818);
		Assert.Equal("item_panel_pos_2", GameObject.Find("coin_thumb").transform.parent.name);
		Click(570, 818);
		Assert.True(Shows("window_item_full"));
		Assert.Null(GameObject.Find("gem_thumb"));
		Click(320, 518);
		Assert.False(Shows("window_item_full"));
		Drag(380, 88, 320, 1000);
		Assert.Equal("item_panel_pos_2", GameObject.Find("coin_thumb").transform.parent.name);
		Drag(380, 88, 70, 668);
		Assert.Null(GameObject.Find("coin_thumb"));
		Assert.Equal("paid", Anime("s1_slot"));
		Assert.Equal("items", Anime("item_panel"));
		NextKoma();
		Drag(260, 88, 320, 768);
		Assert.Equal("empty", Anime("item_panel"));
		Assert.Equal("open", Anime("s1_door"));
		// played once, though more commands follow it in the door's group
		Assert.Single(Regex.Matches(Output.ToString(), @"^open\r?\ns1_door$", RegexOptions.Multiline));
		Assert.Equal(UserData.StageState.Clear, Data.GetStageStateList()[0]);
		Assert.Contains("[analytics] tutorial step=use_item", Output.ToString());
	}

	[Fact]
	public void AFirstItemFromTheVaseWaitsInTheWindowThenGoesToThePanel()
	{
		Boot();
		GoTo("stage001");
		NextKoma();
		Click(570, 818);
		Assert.True(Shows("window_item"));
		Assert.Equal("window_item_pos", GameObject.Find("gem_iwthumb").transform.parent.name);
		Click(320, 518);
		Assert.Equal("item_panel_pos_1", GameObject.Find("gem_thumb").transform.parent.name);
		Click(570, 818);
		Assert.False(Shows("window_item"));
		Assert.DoesNotContain("KeyNotFoundException", Output.ToString());
	}

	[Fact]
	public void TheDebugDisplayShowsTheFlagsInTheEditorOnly()
	{
		Boot();
		GoTo("stage001");
		NextKoma();
		Click(120, 238);
		Assert.Null(GameObject.Find("DebugText"));
		Application.platform = RuntimePlatform.OSXEditor;
		Frames(1);
		Assert.Contains("flag a: Added", GameObject.Find("DebugText").GetComponent<TextMesh>().text);
	}

	[Fact]
	public void UserDataThatIsNotJsonIsReportedAGroupWithNoJoukenThrowsNothingAndTheStageGoesOn()
	{
		Boot(System.IO.Path.Combine(System.AppContext.BaseDirectory, "BadUserData"));
		GoTo("stage001");
		Assert.Contains("「s1_poster」の「s1_poster」の0フレーム目のユーザーデータに構文エラーがあります", Output.ToString());
		Assert.DoesNotContain("NullReferenceException", Output.ToString());
		Click(320, 818);
		Assert.Contains("[analytics] tutorial step=start", Output.ToString());
	}
}

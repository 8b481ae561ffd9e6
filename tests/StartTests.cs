/*
 * Checks the start of the game: Boot reaches the title, and the start button opens the stage
 * select. A scene change fades out, swaps the scene objects and fades in, refusing a second change
 * meanwhile. The file also drives FadeManager on its own, checks AppHelper's scene-name helpers,
 * and places the menu button on a taller screen.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StartTests : GameTest
{
	[Fact]
	public void StartReachesTheTitleScene()
	{
		Boot();
		Assert.Equal("title", Sys.CurrentSceneName);
		Assert.True(Shows("bt_start"));
	}

	[Fact]
	public void UserDataPlayedByAnAnimationRunsItsCommand()
	{
		Boot();
		// title_bg's default command, read from its user data, shows the sound button by the setting.
		Assert.True(Shows("bt_sound_on"));
		Assert.False(Shows("bt_sound_off"));
	}

	[Fact]
	public void TheStartButtonOpensTheStageSelect()
	{
		Boot();
		Click(320, 368);
		Click(320, 368, 50);
		Assert.Equal("stgSelect", Sys.CurrentSceneName);
		Assert.True(Shows("stage_select_left"));
		// Two clicks on the start button print the title action only once.
		Assert.Single(Regex.Matches(Output.ToString(), @"\[analytics\] title action=next"));
	}

	[Fact]
	public void SceneChangeFadesOutSwapsTheObjectsAndFadesIn()
	{
		Boot();
		GameObject title = GameObject.Find("title(Clone)");
		Image poly = GameObject.Find("FadeManager").GetComponent<FadeManager>().Poly;
		Assert.True(Sys.ChangeScene("stgSelect"));
		// A change asked for while another runs is refused.
		Assert.False(Sys.ChangeScene("stage001"));
		Frames(10);
		Assert.Equal("title", Sys.CurrentSceneName);
		// 10 frames in, the scene is still the title and the fade polygon is partly dark.
		Assert.InRange(poly.color.a, 0.3f, 0.7f);
		Frames(12);
		// By 22 frames the scenes have swapped and the title object is gone, but state updates
		// wait for the fade in.
		Assert.Equal("stgSelect", Sys.CurrentSceneName);
		Assert.True(title == null);
		Assert.NotNull(GameObject.Find("stgSelect(Clone)"));
		Assert.False(Sys.GetIsStateUpdate());
		Frames(25);
		Assert.Equal(0f, poly.color.a);
		Assert.False(poly.gameObject.activeSelf);
		Assert.True(Sys.GetIsStateUpdate());
		Assert.True(Sys.ChangeScene("stage001"));
	}

	[Fact]
	public void FadesReachTheirAlphaAndRunTheirCallbacksOnce()
	{
		Host.ClearScene();
		FadeManager fade = new GameObject("fade").AddComponent<FadeManager>();
		fade.Poly = new GameObject("poly").AddComponent<Image>();
		// Each fade takes 4 frames, so 10 frames end it; each callback must run exactly once.
		fade.FadingFrames = 4;
		int outs = 0, ins = 0, halves = 0;
		fade.PrepareFadeOutState(() => outs++);
		Frames(10);
		Assert.Equal(1f, fade.Poly.color.a);
		fade.PrepareFadeInState(() => ins++);
		Frames(10);
		Assert.Equal(0f, fade.Poly.color.a);
		Assert.False(fade.Poly.gameObject.activeSelf);
		fade.PrepareHalfFadeOutState(() => halves++);
		Frames(10);
		// A half fade out stops at alpha 0.5.
		Assert.Equal(0.5f, fade.Poly.color.a);
		Assert.Equal((1, 1, 1), (outs, ins, halves));
	}

	[Fact]
	public void AppHelperReadsSceneNames()
	{
		Assert.True(AppHelper.GetIsStage("stage002"));
		Assert.False(AppHelper.GetIsStage("stgSelect"));
		Assert.True(AppHelper.GetIsStageSelect("stgSelect"));
		Assert.True(AppHelper.GetIs4komaView("4viewer"));
		Assert.False(AppHelper.GetIs4komaView("title"));
		// Stage numbers count from 0: stage001 is 0, stage003 is 2.
		Assert.Equal(0, AppHelper.GetStageNoFromStageName("stage001"));
		Assert.Equal(2, AppHelper.GetStageNoFromStageName("stage003"));
		Assert.Equal("stage002", AppHelper.GetNextStageName("stage001"));
		// stage003 is the last sample stage, so its next name is empty.
		Assert.Equal(string.Empty, AppHelper.GetNextStageName("stage003"));
	}

	[Fact]
	public void OnATallerScreenTheMenuButtonKeepsToTheTop()
	{
		// Taller than GameTest's 1136. The menu sits at local y 625 and is clicked at 1318, which
		// is 68 below the top, as 1068 is below 1136.
		Screen.height = 1386;
		Boot();
		GoTo("stage001");
		Assert.Equal(625f, Ssae("bt_menu").transform.localPosition.y);
		Click(580, 1318, 10);
		Assert.True(Shows("window_menu"));
	}
}

/*
 * Checks the game's calls to the ad, web view and device services through the lines they print
 * into Output. A hint button plays a reward video, or the ad-cancel window when no video loads,
 * and RewardBasedVideoAd.NetworkAvailable decides which. The title's news button swaps the banners
 * for the web view, its links open URLs, and its quit button sets Host.QuitRequested.
 */
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

public class ServiceTests : GameTest
{
	[Fact]
	public void AWatchedVideoUnlocksTheHintAndShowsTheNextHintsButton()
	{
		Boot();
		GoTo("stage001");
		// The first hint button: the video pauses the BGM, and 70 frames later the reward has
		// unlocked hint 1, its text shows and the button moves on to hint 2.
		Click(70, 1068);
		Assert.Contains("[ad] reward video shown", Output.ToString());
		Assert.Contains("[sound] BGM paused", Output.ToString());
		Frames(70);
		Assert.Equal(new[] { UserData.HintState.Unlock, UserData.HintState.Lock }, Data.HintDataList[0].hintState);
		Assert.True(Shows("hint_1"));
		TextMesh text = GameObject.Find("hint_parent_1").GetComponentsInChildren<TextMesh>()[0];
		Assert.Equal("The box on the first panel holds a key.", text.text);
		Assert.Equal((false, true), (Ssae("hint_bt_1").gameObject.activeSelf, Ssae("hint_bt_2").gameObject.activeSelf));
		Assert.Contains("[sound] BGM resumed", Output.ToString());
		// the next video is still loading: the ad-cancel window plays
		Click(170, 1068);
		Assert.True(Shows("window_ad_cancel"));
		Assert.Equal(UserData.HintState.Lock, Data.HintDataList[0].hintState[1]);
	}

	[Fact]
	public void AFailedLoadPlaysTheAdCancelWindow()
	{
		// Set before Boot, so the first reward video load already fails.
		RewardBasedVideoAd.NetworkAvailable = false;
		Boot();
		GoTo("stage001");
		Click(70, 1068, 70);
		Assert.Contains("[ad] reward video failed to load", Output.ToString());
		Assert.True(Shows("window_ad_cancel"));
		Assert.Equal(UserData.HintState.Lock, Data.HintDataList[0].hintState[0]);
		// The ad-cancel window's close point, the same one that closes the item windows.
		Click(320, 518);
		Assert.False(Shows("window_ad_cancel"));
	}

	[Fact]
	public void BannersAndTheWebViewFollowTheirCommands()
	{
		Boot();
		Assert.Contains("[ad] banner at the bottom shown", Output.ToString());
		Assert.Contains("[ad] rectangle banner at 170,700 loaded and shown", Output.ToString());
		Assert.False(Shows("bt_news_close"));
		Click(70, 118);
		Assert.Contains("[ad] rectangle banner at 170,700 hidden", Output.ToString());
		Assert.Contains("[ad] banner at the bottom hidden", Output.ToString());
		// 113 is the bottom margin, in the left, top, right, bottom order that WebViewObject
		// prints.
		Assert.Contains("[webview] shows https://example.com/news with margins 0,0,0,113", Output.ToString());
		Assert.True(Shows("bt_news_close"));
		Click(570, 118);
		Assert.Contains("[webview] closed", Output.ToString());
		// Closing the web view brings the rectangle banner back, and that is the last line
		// printed. Replace drops carriage returns so the check holds with either line ending.
		Assert.EndsWith("[ad] rectangle banner at 170,700 shown\n", Output.ToString().Replace("\r", string.Empty));
		Assert.False(Shows("bt_news_close"));
		GoTo("stgSelect");
		// Leaving the title destroys its rectangle banner.
		Assert.Contains("[ad] rectangle banner at 170,700 destroyed", Output.ToString());
	}

	[Fact]
	public void LinksOpenAndQuitQuits()
	{
		Boot();
		Click(240, 118);
		Click(400, 118);
		Click(70, 238);
		Assert.Contains("[device] open URL http://appstore.com/melrorex", Output.ToString());
		Assert.Contains("[device] open URL https://example.com/support", Output.ToString());
		Assert.Contains("[device] open URL https://example.com/review", Output.ToString());
		Click(570, 238);
		// The quit button at 570,238 sets Host.QuitRequested.
		Assert.True(Host.QuitRequested);
	}
}

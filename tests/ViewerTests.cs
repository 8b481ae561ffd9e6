/*
 * Drives the comic viewer end to end: opens it from stage select for a cleared stage, pages
 * forward and back by clicks, and checks which panels and arrows show. Calling PrevPage on the
 * first page or NextPage on the last leaves the shown panel in place.
 */
using Xunit;

public class ViewerTests : GameTest
{
	[Fact]
	public void TheViewerPagesThroughTheChosenStagesComic()
	{
		Boot();
		Data.StageClear("stage001");
		GoTo("stgSelect");
		Click(520, 688, 50);
		Assert.Equal("4viewer", Sys.CurrentSceneName);
		YonkomaViewScene viewer = Sys.YonkomaViewSceneManager;
		UDAnimeManager manager = Sys.GetComponent<UDAnimeManager>();
		Assert.Equal("stage001", Ssae("4viewer_0").Textures[0].name);
		Assert.Equal((true, false), (Shows("next"), Shows("back")));
		viewer.PrevPage("viewerKomaPrev", manager);
		Assert.True(Shows("4viewer_0"));
		Click(600, 568);
		Assert.Equal((false, true, true, true), (Shows("4viewer_0"), Shows("4viewer_next_1"), Shows("next"), Shows("back")));
		Click(600, 568);
		Click(600, 568);
		// After three forward clicks the last page shows and the next arrow hides.
		Assert.Equal((true, false, true), (Shows("4viewer_next_3"), Shows("next"), Shows("back")));
		viewer.NextPage("viewerKomaNext", manager);
		Assert.True(Shows("4viewer_next_3"));
		Click(40, 568);
		Assert.Equal((false, true, true, true), (Shows("4viewer_next_3"), Shows("4viewer_back_3"), Shows("next"), Shows("back")));
		Click(570, 1048, 50);
		Assert.Equal("stgSelect", Sys.CurrentSceneName);
	}
}

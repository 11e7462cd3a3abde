/*
 * Drives the game through scripted taps, drags, waits and looks, then checks the printed output of
 * each run. Each test builds a command list with the Do, Walk, Push and StartStage helpers and
 * runs it on a save from NewSave or Unlocked. Looks splits the output so that each look can be
 * checked in the order the look commands were given. A save string that is passed to Run a second
 * time carries progress from one run into the next.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;
using static Game;

/// <summary>The start's runs: home, stage select, a stage's start, walking, clock out, clear, home button, endings, ads.</summary>
public class StartTests
{
	/// <summary>
	/// Counts the non-overlapping matches of the text taken literally, since escaping keeps
	/// characters such as dots and brackets from acting as regex syntax.
	/// </summary>
	static int Count(string output, string text)
	{
		return Regex.Matches(output, Regex.Escape(text)).Count;
	}

	[Fact]
	public void HomeHelpAndInfo()
	{
		string output = Run(NewSave(), Do("look", "wait 125", "tap btn2", "look", "tap back", "tap btn3",
			"tap onInfoBtn1", "tap onInfoBtn3", "tap onInfoBtn3", "tap onInfoBtn2", "tap onAnyAppBtn1", "tap onCreditsBtn1", "tap onCreditsBtn5",
			"tap onBtn1", "wait 1", "look"));
		string[] looks = Looks(output);
		Assert.Contains("btn1: button", looks[0]);
		Assert.Contains("btn3: button", looks[0]);
		Assert.Contains("music: oikake", output);
		Assert.Contains("ad: banner SP", output);
		Assert.Contains("ad: interstitial load", output);
		// IndexOf gives the first HelpScene load, so this checks that the dialog call comes before
		// help opens; if HelpScene never loads, IndexOf returns -1 and Substring throws.
		Assert.Contains("AndroidActivity.showAidDialog()", output.Substring(0, output.IndexOf("scene: HelpScene")));
		Assert.Contains("back: button", looks[1]);
		Assert.Contains("open URL: mailto:support@mail.example?subject=%e3%83%88%e3%82%a4%e3%83%ac", output);
		Assert.Contains("music volume 0\n", output);
		Assert.Contains("music volume 1\n", output);
		Assert.Contains("open URL: https://play.google.com/store/apps/developer?id=ExampleDeveloper&hl=ja", output);
		Assert.Contains("open URL: https://play.google.com/store/apps/details?id=com.example.escapephonebox", output);
		Assert.Contains("open URL: http://credits1.example", output);
		Assert.Contains("open URL: http://credits5.example", output);
		Assert.Equal("scenes: HomeScene", looks[2].Split('\n')[0]);
		// Going home again keeps the one MyAppCommon and AidManager: neither sets up its ads twice.
		Assert.Equal(3, Count(output, "scene: HomeScene"));
		// "ad: banner SP" also matches this text, so that line must be the only banner line in the
		// whole run.
		Assert.Equal(1, Count(output, "ad: banner"));
		Assert.Equal(1, Count(output, "setMediaCode"));
	}

	[Fact]
	public void StageSelectWithANewSave()
	{
		// The looks come after the first open of stage select, after backing out, 27 frames into
		// the stage's start while the fade still runs, and 2 frames later once GameScene is up.
		string output = Run(NewSave(), Do("tap btn1", "wait 1", "look", "tap stage2", "tap back", "wait 1", "look", "tap btn1", "tap stage1", "wait 27", "look", "wait 2", "look"));
		string[] looks = Looks(output);
		Assert.Contains("stage1: sprite stagenow, touch", looks[0]);
		Assert.Contains("stage2: sprite stagestill, collider off", looks[0]);
		Assert.Contains("stage25: sprite stagestill, collider off", looks[0]);
		Assert.DoesNotContain("stage26", looks[0]);
		Assert.StartsWith("scenes: HomeScene", looks[1]);
		Assert.Contains("fadeView: picture, clip fadein", looks[2]);
		Assert.StartsWith("scenes: GameScene", looks[3]);
	}

	[Fact]
	public void StageStartWaitsForTheCount()
	{
		// The drag is held through the start count and let go only in the second command list, so
		// the count shows that a held drag neither moves the hero nor starts the clock.
		string output = Run(NewSave(), Do("tap btn1", "tap stage1", "wait 30", "look", "drag 0 40", "wait 88", "look", "wait 1", "look"),
			Do("release", "wait 5", "look", "wait 1", "look"));
		string[] looks = Looks(output);
		Assert.Contains("startText: text \"STAGE1 START!\", clip dayAnime1", looks[0]);
		Assert.Contains("clock 80.0 blue", looks[0]);
		Assert.Contains("tutorial: picture, clip tutoaction1", looks[0]);
		Assert.Contains("gameStatus 2", looks[1]);
		Assert.Contains("hero at 4,10", looks[1]);
		Assert.Contains("clock 80.0 blue", looks[1]);
		// The count has ended: the start tile's event offers the check button.
		Assert.Contains("gameStatus 0", looks[2]);
		Assert.Contains("check: picture, touch", looks[2]);
		Assert.Contains("clock 80.0 blue", looks[3]);
		// Six frames after the release the clock first drops a tenth, from 80.0 to 79.9.
		Assert.Contains("clock 79.9 blue", looks[4]);
	}

	[Fact]
	public void WalkingStepsAndStops()
	{
		// The hero starts at 4,10; the first look, taken while the drag is still held, shows no
		// step, and the step up to row 9 comes with the release.
		string output = Run(NewSave(), StartStage(1), Do("drag 0 40", "wait 16", "look", "release", "wait 1", "look"),
			Walk("left", 5), Do("look"), Walk("down", 1), Walk("right", 1), Do("look"), Walk("down", 1), Do("look"), Walk("up", 1), Do("look"));
		string[] looks = Looks(output);
		Assert.Contains("hero at 4,10", looks[0]);
		Assert.Contains("hero at 4,9", looks[1]);
		Assert.Contains("clip walk_ue", looks[1]);
		// Three steps left reach the wall at x 0, which only turns the hero.
		Assert.Contains("hero at 1,9", looks[2]);
		Assert.Contains("clip walk_hidari", looks[2]);
		// One step down to 1,10 and one right give 2,10.
		Assert.Contains("hero at 2,10", looks[3]);
		// Below row 10 is the map's edge.
		Assert.Contains("hero at 2,10", looks[4]);
		Assert.Contains("clip walk_shita", looks[4]);
		Assert.Contains("hero at 2,9", looks[5]);
		// The camera follows the hero, one tile being 32 units.
		Assert.Contains("camera at 64,-304", looks[5]);
	}

	[Fact]
	public void ClockOutEndsTheStageAndATapRestartsIt()
	{
		// In this run 4800 waits take the clock from 80.0 to 0.0; the walk that follows checks
		// that input is ignored once the clock is out.
		string output = Run(NewSave(), StartStage(1), Do("wait 4799", "look", "wait 1", "look"), Walk("up", 1), Do("look", "wait 10", "tap backdrop", "wait 1", "look", "wait 30"),
			Do("tap backdrop", "wait 90", "look"), Walk("up", 1), Do("look"));
		string[] looks = Looks(output);
		Assert.Contains("clock 0.1 red", looks[0]);
		Assert.Contains("clock 0.0 red", looks[1]);
		Assert.Contains("gameStatus 1", looks[1]);
		Assert.Contains("clip walk_over", looks[2]);
		Assert.Contains("hero at 4,10", looks[2]);
		Assert.Contains("music: fortune", output);
		Assert.Matches("mesText: text \".+\"", looks[3]);
		Assert.Contains("GameOverScene", looks[3].Split('\n')[0]);
		Assert.Contains("ad: interstitial show", output);
		Assert.Contains("clock 80.0 blue", looks[4]);
		// After the second backdrop tap and 90 frames the stage has been loaded again with a full
		// clock.
		Assert.DoesNotContain("GameOverScene", looks[4].Split('\n')[0]);
		Assert.Contains("hero at 4,9", looks[5]);
	}

	static string[] ClearStageOne()
	{
		// Ten steps up from row 10 reach row 0; the first backdrop tap leaves the clear scene and
		// the second starts stage two.
		return StartStage(1).Concat(Walk("up", 10)).Concat(Do("wait 1", "look", "tap backdrop", "wait 30", "tap backdrop", "wait 2", "look", "wait 118")).ToArray();
	}

	[Fact]
	public void ClearingStageOneOpensStageTwoAndIsSaved()
	{
		string save = NewSave();
		// After the clear, home then btn1 goes back to stage select, which gives the third look.
		string output = Run(save, ClearStageOne(), Do("tap home", "tap btn1", "wait 1", "look"));
		string[] looks = Looks(output);
		Assert.Contains("StageClearScene", looks[0].Split('\n')[0]);
		Assert.Contains("Main Camera: clip camera_clear1", looks[0]);
		Assert.Contains("music: vil", output);
		Assert.Contains("ad: interstitial show", output);
		Assert.Contains("STAGE2 START!", looks[1]);
		Assert.Contains("stage 2 area 0", looks[1]);
		Assert.Contains("stage1: sprite stageclear", looks[2]);
		Assert.Contains("stage2: sprite stagenow, touch", looks[2]);

		// A fresh run on the same save string shows that the clear was stored; all of its output
		// is searched, because it has only the one look.
		string again = Run(save, Do("tap btn1", "wait 1", "look"));
		Assert.Contains("stage1: sprite stageclear", again);
		Assert.Contains("stage2: sprite stagenow, touch", again);
	}

	[Fact]
	public void HomeButtonWorksOnlyWhileTheGameRuns()
	{
		// The push left on the tile makes the check button appear, and the first home tap comes
		// while the hint is open.
		string output = Run(Unlocked(), StartStage(11), Walk("up", 4), Walk("left", 1), Push("left"), Do("tap check", "wait 1", "tap home", "wait 1", "look", "tap close", "tap home", "wait 1", "look"));
		string[] looks = Looks(output);
		Assert.Contains("HintScene", looks[0].Split('\n')[0]);
		Assert.Contains("hintSprite: sprite hint_parts11_1", looks[0]);
		// After close, the same home tap reaches HomeScene, so the earlier tap did nothing.
		Assert.Equal("scenes: HomeScene", looks[1].Split('\n')[0]);
	}

	[Fact]
	public void EndingsShareAndGoHome()
	{
		// The two screen taps step through the message, and the look 28 frames later shows the
		// arrow and the fade; a share, then onBtn1, ends on home.
		string output = Run(NewSave(), Do("wait 1", "load NormalEndMessageScene", "wait 60", "tap screen", "wait 80", "tap screen", "wait 28", "look", "wait 2", "tap onShareBtn", "tap onBtn1", "wait 1", "look"));
		string[] looks = Looks(output);
		Assert.Contains("nextArrow: picture", looks[0]);
		Assert.Contains("fadeView: picture, clip nfadeAnime1", looks[0]);
		Assert.Contains("scene: NormalEndScene", output);
		// A share line has three parts separated by " | ": text, a link, and an image path.
		Assert.Matches("share: .*NORMAL_END.* \\| .*http.* \\| .*/tweetimg.png", output);
		Assert.StartsWith("scenes: HomeScene", looks[1]);

		// On an unlocked save, the true ending's message leads straight into stage 18 rather than
		// home.
		output = Run(Unlocked(), Do("wait 1", "load TrueEndMessageScene", "wait 120", "tap screen", "wait 31", "look"));
		Assert.Contains("STAGE18 START!", Looks(output)[0]);
		Assert.Contains("stage 18 area 0", Looks(output)[0]);

		output = Run(NewSave(), Do("load TrueEndScene", "wait 1", "tap onBtn2", "tap onBtn3", "tap onBtn1", "wait 1", "load BadEndScene", "wait 1", "tap onShareBtn", "tap onBtn1", "wait 1", "look"));
		Assert.Contains("open URL: https://play.google.com/store/apps/details?id=com.galvitec.escapetoilet1", output);
		Assert.Matches("share: .*全面クリア.* \\| .*http.* \\| .*/tweetimg.png", output);
		Assert.Matches("share: .*BAD_END.* \\| .*http.* \\| .*/tweetimg.png", output);
		// This run loads home from TrueEndScene and from BadEndScene through onBtn1; the pattern
		// has no regex syntax, so Count would give the same result.
		Assert.Equal(3, Regex.Matches(output, "scene: HomeScene").Count);
	}

	[Fact]
	public void AdPluginMessagesAndAppPause()
	{
		// An empty JSON message to AidManager with no callback set only logs, and the pause and
		// resume are checked by the preloading calls they leave in the output.
		string output = Run(NewSave(), Do("send AidManager AidCallback {}", "pause", "resume"));
		Assert.Contains("log: aAidCallback is null", output);
		Assert.Contains("AndroidActivity.aidStopPreloading()", output);
		Assert.Contains("AndroidActivity.aidStartPreloading()", output);
	}
}

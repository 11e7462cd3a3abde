/*
 * Plays the stages' mechanics end to end through the start program. Each test builds a command
 * list from Game's helpers, runs it on a save with every stage shown, splits the output into look
 * blocks and checks tile rows, clips, scenes and sounds in them. A tile row is the y-th line after
 * a look's stage line, read by sprite number. Presses turns a string of button digits into walks
 * and taps along row 2 and keeps the hero's column in its ref argument, so chained calls go on
 * from where the last one stopped.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;
using static Game;

/// <summary>The stages' data: each mechanic the scripts hold, played through the start.</summary>
public class StageTests
{
	/// <summary>
	/// The look's first line, the one that lists the loaded scenes.
	/// </summary>
	static string Head(string look)
	{
		return look.Split('\n')[0];
	}

	/// <summary>From button x (hero below it, facing up) presses the buttons in row 2 by their x.</summary>
	static string[] Presses(ref int x, string order)
	{
		List<string> commands = new List<string>();
		// Example from x 1 with "3111222": walk right 2 and press 3, walk left 2 and press 1 three
		// times, walk right 1 and press 2 three times, leaving x at 2.
		foreach (char c in order)
		{
			int to = c - '0';
			// A repeated digit only taps again, with no walk or turn, since the hero already faces
			// that button.
			if (to != x)
			{
				commands.AddRange(Walk(to > x ? "right" : "left", System.Math.Abs(to - x)));
				// The sideways walk leaves the hero facing along the row, so one frame of up turns
				// it back to the button before the tap.
				commands.AddRange(Push("up"));
				x = to;
			}
			commands.Add("tap check");
		}
		return commands.ToArray();
	}

	[Fact]
	public void EveryStageBuildsAndStarts()
	{
		// Stages 1 to 25 in turn: home to select, start the stage, look 31 frames in, then go home
		// 150 frames later.
		string output = Run(Unlocked(), Enumerable.Range(1, 25).SelectMany(n => Do("tap btn1", "tap stage" + n, "wait 31", "look", "wait 150", "tap home")).ToArray());
		string[] looks = Looks(output);
		for (int n = 1; n <= 25; n++)
		{
			Assert.Contains("startText: text \"STAGE" + n + " START!\"", looks[n - 1]);
			Assert.Contains("stage " + n + " area 0", looks[n - 1]);
		}
		// One HomeScene load for the home screen the run starts on, plus one for each of the 25
		// taps on home.
		Assert.Equal(26, Regex.Matches(output, "scene: HomeScene").Count);
	}

	[Fact]
	public void StageTwoIsWalkedToItsClear()
	{
		string output = Run(Unlocked(), StartStage(2), Walk("up", 9), Do("wait 1", "look"));
		Assert.Contains("StageClearScene", Head(Looks(output)[0]));
	}

	[Fact]
	public void StageTwentyFiveOpensItsDoorIntoStageTwentySixWhichLeadsToTheTrueEnding()
	{
		// Presses expects the hero under button 1, which is where x starts, and the Push up first
		// makes it face that button.
		int x = 1;
		// The presses leave the hero at x 3, so right 5 and up 2 bring it below tile 8 of row 1;
		// the two checks there lead into stage 26.
		string output = Run(Unlocked(), StartStage(25), Push("up"), Presses(ref x, "3111222"), Do("look"), Presses(ref x, "333"), Do("look"),
			Walk("right", 5), Walk("up", 2), Push("up"), Do("tap check", "tap check", "wait 31", "look", "wait 90", "look", "wait 60", "look"),
			Walk("up", 3), Push("up"), Do("tap check", "tap check", "wait 30", "look"));
		string[] looks = Looks(output);
		// After 3,1,1,1,2,2,2 tile 8 of row 1 is still 16; the three presses of 3 after them turn
		// it to 0.
		Assert.Equal("1 1 1 1 1 1 1 1 16 1", Row(looks[0], 1));
		Assert.Equal("1 1 1 1 1 1 1 1 0 1", Row(looks[1], 1));
		Assert.Contains("sound: e_se29", output);
		Assert.Contains("stage 26 area 0", looks[2]);
		Assert.Contains("clip sAction26_2", looks[3]);
		Assert.Contains("gameStatus 1", looks[3]);
		Assert.Contains("clip walk_migi", looks[4]);
		Assert.Contains("gameStatus 0", looks[4]);
		Assert.Contains("music: miagerusora", output);
		// TrueEndScene is the first scene listed, so a full load replaced the stage rather than
		// adding over it.
		Assert.StartsWith("scenes: TrueEndScene", looks[5]);
	}

	[Fact]
	public void TheLeverChangesItselfAndTheGateAndTheRockFallsWhenSteppedOn()
	{
		// Stage 12: up 4 from 4,9 leaves the hero at 4,5, shown as @ in its row, and Push left
		// faces the lever at 3,5.
		string output = Run(Unlocked(), StartStage(12), Walk("up", 4), Push("left"), Do("tap check", "look", "wait 60", "look"), Walk("up", 4), Do("look"),
			Do("tap home"), StartStage(4), Walk("up", 4), Walk("right", 2), Do("look", "wait 60", "look"));
		string[] looks = Looks(output);
		Assert.Contains("sound: e_se6", output);
		// The lever's after turns it into a pulled lever; its change list opens the gate with cAction12_3.
		Assert.Equal("1 0 0 10 @ 0 0 13 0 1", Row(looks[0], 5));
		// Row 1 is all floor now, which lets the later walk up 4 reach 4,1.
		Assert.Equal("1 0 0 0 0 0 0 0 0 1", Row(looks[0], 1));
		Assert.Contains("clip cAction12_3", looks[0]);
		Assert.DoesNotContain("cAction12_3", looks[1]);
		Assert.Contains("hero at 4,1", looks[2]);
		// Stage 4's falling rock (4-5) runs on arrival and hands control back.
		Assert.Contains("clip mapAction_fall1", looks[3]);
		// Stage 4: up 4 and right 2 from 4,9 end on 6,5, the rock's tile.
		Assert.Contains("gameStatus 1", looks[3]);
		Assert.Contains("gameStatus 0", looks[4]);
		Assert.Contains("hero at 6,5", looks[4]);
	}

	[Fact]
	public void TheExplosionRunsAndTheAreaExitsGoThereAndBack()
	{
		// Up 4 and right 2 stop on 6,5, where the explosion clip starts; up 4 and right 2 more
		// carry the hero onto 8,1 and into area 1 at 8,9.
		string output = Run(Unlocked(), StartStage(7), Walk("up", 4), Walk("right", 2), Do("look", "wait 60", "look"),
			Walk("up", 4), Walk("right", 2), Do("look"), Walk("left", 1), Walk("right", 1), Do("look"), Walk("left", 1), Walk("right", 1), Do("look"),
			Walk("left", 4), Walk("up", 9), Do("wait 1", "look", "wait 30", "tap backdrop", "wait 2", "look"));
		string[] looks = Looks(output);
		Assert.Contains("clip mapAction_s_7_8", looks[0]);
		Assert.Contains("gameStatus 0", looks[1]);
		Assert.Contains("stage 7 area 1", looks[2]);
		Assert.Contains("hero at 8,9", looks[2]);
		Assert.Equal("1 1 1 1 3 1 1 1 1 1", Row(looks[2], 0));
		// Each left 1 then right 1 steps off the arrival tile and back onto it, so the area flips:
		// 0 in look 3, 1 in look 4.
		Assert.Contains("stage 7 area 0", looks[3]);
		Assert.Contains("hero at 8,1", looks[3]);
		Assert.Contains("stage 7 area 1", looks[4]);
		// Stage 7's clear turns the hero one tile left.
		Assert.Contains("StageClearScene", Head(looks[5]));
		Assert.Contains("Main Camera: clip camera_clear3", looks[5]);
		Assert.Contains("hero at 3,1", looks[5]);
		// Cleared from area 1, the next stage starts in area 0 on its start tile.
		Assert.Contains("stage 8 area 0", looks[6]);
		Assert.Contains("hero at 4,9", looks[6]);
	}

	static string[] GetStageEightItems()
	{
		// Up 3 and left 3 reach 1,6, and Push up faces 1,5; each right 1 and Push up then faces
		// the next of the six items along row 5, x 1 to 6.
		return Do(StartStage(8), Walk("up", 3), Walk("left", 3), Push("up"), Do("tap check"),
			Walk("right", 1), Push("up"), Do("tap check"), Walk("right", 1), Push("up"), Do("tap check"),
			Walk("right", 1), Push("up"), Do("tap check"), Walk("right", 1), Push("up"), Do("tap check"),
			Walk("right", 1), Push("up"), Do("tap check"));
	}

	[Fact]
	public void ItemsAreGotAndTheBarPages()
	{
		string output = Run(Unlocked(), GetStageEightItems(), Do("look", "tap rightArrow", "look", "tap leftArrow", "look"));
		string[] looks = Looks(output);
		// Row 5 is all floor: all six item tiles were taken, each with one menu3 sound.
		Assert.Equal("1 0 0 0 0 0 0 0 0 1", Row(looks[0], 5));
		Assert.Contains("item1: sprite item21", looks[0]);
		Assert.Contains("item5: sprite item25", looks[0]);
		Assert.Contains("rightArrow: picture, touch", looks[0]);
		// A page shows five slots, so the sixth item sits on page two; the right arrow is shown
		// and the left one is not.
		Assert.DoesNotContain("leftArrow", looks[0]);
		Assert.Equal(6, Regex.Matches(output, "sound: menu3").Count);
		Assert.Contains("item1: sprite item26", looks[1]);
		Assert.DoesNotContain("item2:", looks[1]);
		Assert.Contains("leftArrow: picture, touch", looks[1]);
		Assert.Contains("item5: sprite item25", looks[2]);
	}

	[Fact]
	public void EachLockTakesItsItemAsItsKindSays()
	{
		// The item walk ends at 6,6, so up 3 puts the hero on 6,3 below the first lock, and each
		// left 1 moves one lock along row 2.
		string output = Run(Unlocked(), GetStageEightItems(), Walk("up", 3),
			// 17 without its item runs the event in id2_no.
			Push("up"), Do("tap check", "look"),
			// 14: nothing without the item equipped, opened with it.
			Walk("left", 1), Push("up"), Do("tap check", "look", "tap item5"), Push("up"), Do("tap check", "look"),
			// 9: the message of id2_no without it, opened with it.
			Walk("left", 1), Push("up"), Do("tap check", "wait 80", "look", "tap backdrop", "tap item4"), Push("up"), Do("tap check", "look"),
			// 8 with id2_no 2: walked through without it, opened with it equipped.
			Walk("left", 1), Walk("up", 1), Do("look"), Walk("down", 1), Do("tap item3"), Push("up"), Do("tap check", "look"),
			// 8 with id2_no 1: owned is enough.
			Walk("left", 1), Push("up"), Do("tap check", "look"),
			// 8 with id2_no 0: blocked unless equipped.
			Walk("left", 1), Push("up"), Do("look", "tap item1"), Push("up"), Do("tap check", "look"));
		string[] looks = Looks(output);
		// Row 2 by x: 18 to 22 on x 1 to 5 and 10 on x 6; an opened lock turns to 0.
		Assert.Equal("1 18 19 20 21 22 10 0 0 1", Row(looks[0], 2));
		Assert.Equal("1 18 19 20 21 22 10 0 0 1", Row(looks[1], 2));
		Assert.Equal("1 18 19 20 21 0 10 0 0 1", Row(looks[2], 2));
		Assert.Contains("mesText: text \"This lock wants the round stone.\"", looks[3]);
		Assert.Equal("1 18 19 20 0 0 10 0 0 1", Row(looks[4], 2));
		// Walked through: the hero stands on the lock's own tile 3,2 while it still shows 20.
		Assert.Contains("hero at 3,2", looks[5]);
		Assert.Equal("1 18 19 0 0 0 10 0 0 1", Row(looks[6], 2));
		Assert.Equal("1 18 0 0 0 0 10 0 0 1", Row(looks[7], 2));
		// Facing the lock at 1,2 without item1 equipped, no check entry appears in the look.
		Assert.DoesNotContain("check:", looks[8]);
		Assert.Equal("1 0 0 0 0 0 10 0 0 1", Row(looks[9], 2));
		// After five locks only the sixth item, sprite item26, is left, now in slot 1.
		Assert.Contains("item1: sprite item26", looks[9]);
		Assert.DoesNotContain("item2:", looks[9]);
	}

	[Fact]
	public void SwitchOrdersOpenOnTheRightOrderOnly()
	{
		int x = 1;
		string output = Run(Unlocked(), StartStage(14), Push("up"), Presses(ref x, "13"), Do("look"), Presses(ref x, "4"), Do("look"),
			Walk("right", 4), Walk("up", 3), Do("wait 1", "look"));
		string[] looks = Looks(output);
		// Buttons on x 1 to 5 of row 2: the pressed ones, 1 and 3, show 7 and the rest show 6.
		Assert.Equal("1 7 6 7 6 6 0 0 0 1", Row(looks[0], 2));
		Assert.Equal("1 1 1 1 1 1 1 1 16 1", Row(looks[0], 1));
		Assert.Equal("1 1 1 1 1 1 1 1 0 1", Row(looks[1], 1));
		Assert.Contains("StageClearScene", Head(looks[2]));

		// Stage 17 in a fresh run: 1 and 2 leave tile 16 in place; 2 again and then 4 turn it to
		// 0.
		x = 1;
		output = Run(Unlocked(), StartStage(17), Push("up"), Presses(ref x, "12"), Do("look"), Presses(ref x, "24"), Do("look"));
		looks = Looks(output);
		Assert.Equal("1 1 1 1 1 1 1 1 16 1", Row(looks[0], 1));
		Assert.Equal("1 1 1 1 1 1 1 1 0 1", Row(looks[1], 1));
	}

	[Fact]
	public void ButtonGamesOpenOnTheRightSequenceOnly()
	{
		int x = 1;
		// Stage 20 opens on 1,2,2,1,1 after 1,2,2,1,2; stage 22 opens on the twentieth check of
		// its button but not on the nineteenth.
		string output = Run(Unlocked(), StartStage(20), Push("up"), Presses(ref x, "12212"), Do("look"), Presses(ref x, "12211"), Do("look"),
			Do("tap home"), StartStage(22), Push("up"), Enumerable.Repeat("tap check", 19).ToArray(), Do("look", "tap check", "look"));
		int y = 1;
		// Stage 24 runs in a new process from button 1 again; its output is appended, so Looks
		// splits both runs into one array.
		output += Run(Unlocked(), StartStage(24), Push("up"), Presses(ref y, "1243"), Do("look"), Presses(ref y, "1234"), Do("look"));
		string[] looks = Looks(output);
		// The looks pair up by stage, before and after the last press: 0 and 1 are stage 20, 2 and
		// 3 stage 22, 4 and 5 stage 24.
		for (int i = 0; i < looks.Length; i += 2)
		{
			Assert.Equal("1 1 1 1 1 1 1 1 16 1", Row(looks[i], 1));
			Assert.Equal("1 1 1 1 1 1 1 1 0 1", Row(looks[i + 1], 1));
		}
		Assert.Equal(6, looks.Length);
	}

	[Fact]
	public void StageFifteensTimedEventFiresAtNinety()
	{
		// The count ended on StartStage's last frame, so the looks fall 1, 653 and 654 frames
		// after it; tile 4 of row 1 turns from 16 to 0 on the frame the clock first shows 90.0.
		string output = Run(Unlocked(), StartStage(15), Do("wait 1", "look", "wait 652", "look", "wait 1", "look"), Walk("up", 9), Do("wait 1", "look"));
		string[] looks = Looks(output);
		Assert.Contains("clip sAction15_2", looks[0]);
		Assert.Contains("other: picture, clip otherAction15_1", looks[0]);
		Assert.Contains("clock 90.1 blue", looks[1]);
		Assert.Equal("1 0 0 0 16 0 0 0 0 1", Row(looks[1], 1));
		Assert.Contains("clock 90.0 blue", looks[2]);
		Assert.Equal("1 0 0 0 0 0 0 0 0 1", Row(looks[2], 1));
		Assert.Contains("other: picture, clip otherAction15_2", looks[2]);
		Assert.Contains("StageClearScene", Head(looks[3]));
	}

	[Theory]
	[InlineData(6, "otherAction6_2")]
	[InlineData(10, "otherAction10_2")]
	[InlineData(23, "otherAction23_2")]
	public void DoorsOpenAndHandControlBack(int stage, string clip)
	{
		// Up 7 from 4,9 ends on 4,2 below tile 11; the first check leaves it shut, the second
		// opens it, and 60 frames later gameStatus is 0.
		string output = Run(Unlocked(), StartStage(stage), Walk("up", 7), Push("up"), Do("tap check", "look", "tap check", "look", "wait 60", "look"), Walk("up", 2), Do("wait 1", "look"));
		string[] looks = Looks(output);
		Assert.Equal("1 0 0 0 11 0 0 0 0 1", Row(looks[0], 1));
		Assert.Contains("check: picture, touch", looks[0]);
		Assert.Contains("other: picture, clip " + clip, looks[1]);
		// The same hero clip plays in all three stages.
		Assert.Contains("hero_front: picture, clip heroAction6_7", looks[1]);
		Assert.Contains("gameStatus 1", looks[1]);
		Assert.Equal("1 0 0 0 0 0 0 0 0 1", Row(looks[1], 1));
		Assert.Contains("gameStatus 0", looks[2]);
		Assert.DoesNotContain("other:", looks[2]);
		// Up 2 from 4,2 crosses the opened tile to row 0, and the stage clears.
		Assert.Contains("StageClearScene", Head(looks[3]));
	}

	[Fact]
	public void SecretMemosAreKeptAcrossStages()
	{
		// The same walk in stage 5 and then stage 6: up 4, right 2, face right and check the tile
		// at 7,5.
		string output = Run(Unlocked(), StartStage(5), Walk("up", 4), Walk("right", 2), Push("right"), Do("tap check", "wait 1", "look", "wait 60", "look", "tap close", "wait 1", "look"),
			Do("tap home"), StartStage(6), Walk("up", 4), Walk("right", 2), Push("right"), Do("tap check", "wait 1", "look"));
		string[] looks = Looks(output);
		Assert.Contains("memo1: picture, clip smemoAction1", looks[0]);
		Assert.DoesNotContain("memo2", looks[0]);
		Assert.Contains("messageBox: picture", looks[0]);
		Assert.Contains("gameStatus 1", looks[0]);
		// The newline right after "picture" shows the line ends there, so memo1's clip has ended
		// within 60 frames.
		Assert.Contains("memo1: picture\n", looks[1]);
		Assert.Contains("gameStatus 0", looks[2]);
		Assert.Equal("1 0 0 0 0 0 @ 0 0 1", Row(looks[2], 5));
		// Stage 6 still lists memo1 from stage 5, while only the new memo2 plays and no message
		// box opens.
		Assert.Contains("memo1: picture\n", looks[3]);
		Assert.Contains("memo2: picture, clip smemoAction1", looks[3]);
		Assert.DoesNotContain("messageBox", looks[3]);
	}

	[Theory]
	[InlineData(2, "195423")]
	[InlineData(3, "93214")]
	[InlineData(4, "98162")]
	public void FirstPersonCodesOpenThePanel(int stage, string presses)
	{
		// One tap per digit: "195423" gives tap btn1, tap btn9 and so on.
		string[] taps = presses.Select(c => "tap btn" + c).ToArray();
		// Up 4, left 1 and Push left face the tile at 2,5; all digits but the last are tapped and
		// looked at before the last one.
		string output = Run(Unlocked(), StartStage(stage), Walk("up", 4), Walk("left", 1), Push("left"), Do("tap check", "wait 1", "look"),
			taps.Take(taps.Length - 1).ToArray(), Do("look"), taps.Skip(taps.Length - 1).ToArray(), Do("wait 118", "look", "wait 1", "look"), Walk("left", 1), Do("look"));
		string[] looks = Looks(output);
		Assert.Contains("FirstPersonScene1", Head(looks[0]));
		Assert.Contains("commandKey: collider off", looks[0]);
		Assert.Contains("FirstPersonScene1", Head(looks[1]));
		Assert.Contains("FirstPersonScene1", Head(looks[2]));
		// Looks 2 and 3 are 118 and 119 frames after the last digit: the scene is still up at 118
		// and gone at 119.
		Assert.DoesNotContain("FirstPersonScene1", Head(looks[3]));
		Assert.Contains("commandKey: touch", looks[3]);
		// The panel tile at 2,5 is floor now while the hero still stands on 3,5, so left 1 reaches
		// 2,5.
		Assert.Equal("1 0 0 @ 0 0 0 0 0 1", Row(looks[3], 5));
		Assert.Contains("hero at 2,5", looks[4]);
	}

	[Fact]
	public void TheOneSidedTileIsEnteredFromBelowOnly()
	{
		// Up 6 from 4,9 reaches 4,3; a push left and 16 frames do not move the hero onto 3,3, but
		// coming up from 3,4 does.
		string output = Run(Unlocked(), StartStage(2), Walk("up", 6), Push("left"), Do("wait 16", "look"), Walk("down", 1), Walk("left", 1), Walk("up", 1), Do("look"));
		string[] looks = Looks(output);
		Assert.Contains("hero at 4,3", looks[0]);
		Assert.Contains("hero at 3,3", looks[1]);
	}

	[Fact]
	public void StageEighteenTurnsTheLightUpAndDown()
	{
		// The light at the start, at 2,5 after up 4 and left 2, and at 6,5 after right 4.
		string output = Run(Unlocked(), StartStage(18), Do("look"), Walk("up", 4), Walk("left", 2), Do("look"), Walk("right", 4), Do("look"));
		string[] looks = Looks(output);
		Assert.Contains("light 0.4 0.4 0.4", looks[0]);
		Assert.Contains("light 1 1 1", looks[1]);
		Assert.Contains("light 0.4 0.4 0.4", looks[2]);
	}
}

/*
 * Walks stage 7 into area 1, waits on until the game-over scene is up, taps to restart, and checks
 * that the hero is back on area 0's tile 4,9 with the clock at 30.0 and can still walk.
 */
using Xunit;
using static Game;

/// <summary>A restart after the hero has left area 0 builds the stage from area 0 again.</summary>
public class AreaRestartTest
{
	[Fact]
	public void RestartAfterAnAreaChangeStartsInAreaZero()
	{
		// Wait 1800 is 30 seconds at 60 frames a second.
		string output = Run(Unlocked(), StartStage(7), Walk("up", 8), Walk("right", 4), Do("look", "wait 1800", "look", "wait 30", "tap backdrop", "wait 90", "look"),
			Walk("up", 1), Do("look"));
		string[] looks = Looks(output);
		Assert.Contains("stage 7 area 1", looks[0]);
		Assert.Contains("hero at 8,9", looks[0]);
		Assert.Contains("GameOverScene", looks[1].Split('\n')[0]);
		Assert.Contains("stage 7 area 0", looks[2]);
		Assert.Contains("hero at 4,9", looks[2]);
		Assert.Contains("clock 30.0 blue", looks[2]);
		Assert.Contains("hero at 4,8", looks[3]);
		Assert.DoesNotContain("exception", output);
	}
}

using Xunit;
using static Game;

/// <summary>Hero event actions that startAction does not list play on the hero action prefab.</summary>
public class HeroActionTest
{
	[Fact]
	public void HeroActionsMoveTheHeroAndHandControlBack()
	{
		string output = Run(NewSave(), StartStage(1), Walk("up", 5), Walk("left", 2), Do("look", "wait 59", "look", "wait 6", "look"),
			Walk("down", 2), Walk("right", 2), Do("wait 59", "look"), Walk("up", 1), Do("look"));
		string[] looks = Looks(output);
		Assert.Contains("hero_front: picture, hidden", looks[0]);
		Assert.Contains("heroActionChild: picture, clip heroAction1_2", looks[0]);
		Assert.Contains("gameStatus 1", looks[0]);
		Assert.DoesNotContain("hidden", looks[1]);
		Assert.DoesNotContain("heroActionChild", looks[1]);
		// 2 right and 2 up of (2,5), drawn above its own tile: row 3 sorts from 30, plus x 4, plus 2.
		Assert.Contains("hero at 4,3 order 36", looks[1]);
		Assert.Contains("gameStatus 0", looks[1]);
		Assert.NotEqual(Line(looks[1], "clock"), Line(looks[2], "clock"));
		Assert.Contains("hero at 7,4 order 49", looks[3]);
		Assert.Contains("hero at 7,3", looks[4]);
	}
}

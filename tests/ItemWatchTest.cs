using System.Text.RegularExpressions;
using Xunit;
using static Game;

/// <summary>Equipping an item opens its close-up, which answers taps by the item's watch_no.</summary>
public class ItemWatchTest
{
	static string[] GetStageNineItems()
	{
		return Do(StartStage(9), Push("left"), Do("tap check"), Walk("left", 1), Push("left"), Do("tap check"),
			Walk("right", 1), Push("right"), Do("tap check"), Walk("right", 1), Push("right"), Do("tap check"));
	}

	[Fact]
	public void CloseUpAnswersTapsByWatchNumber()
	{
		string output = Run(Unlocked(), GetStageNineItems(),
			Do("tap item1", "tap itemSprite", "look", "tap item3", "look", "tap close", "wait 1", "look"),
			Do("tap item3", "tap itemSprite", "look", "tap itemSprite", "look", "tap close"),
			Do("tap item2", "tap itemSprite", "look", "tap itemSprite", "wait 59", "look", "tap itemSprite", "look", "tap close"),
			Do("tap item4", "wait 1", "look"));
		string[] looks = Looks(output);
		// watch_no 0: the picture, and taps on it do nothing; the bar is ignored while it is open.
		Assert.Contains("itemSprite: sprite itemWatch31, touch", looks[0]);
		Assert.Contains("commandKey: collider off", looks[0]);
		Assert.Contains("itemSprite: sprite itemWatch31, touch", looks[1]);
		Assert.DoesNotContain("ItemWatchScene1", looks[2].Split('\n')[0]);
		Assert.Contains("commandKey: touch", looks[2]);
		Assert.Contains("itemWaku: picture", looks[2]);
		// watch_no 1: each tap swaps the two pictures with SE 1.
		Assert.Contains("itemSprite: sprite itemWatch32_1, touch", looks[3]);
		Assert.Contains("itemSprite: sprite itemWatch32, touch", looks[4]);
		Assert.Equal(2, Regex.Matches(output, "sound: e_se1\n").Count);
		// Stage 9's item 1: the sub-animation, again only after its clip has ended.
		Assert.Contains("watch12_sub1(Clone): picture, clip watch12Action1", looks[5]);
		Assert.DoesNotContain("watch12_sub1", looks[6]);
		Assert.Contains("watch12_sub1(Clone): picture, clip watch12Action1", looks[7]);
		Assert.Equal(2, Regex.Matches(output, "sound: e_se34\n").Count);
		// watch_no 99 only equips.
		Assert.Equal(3, Regex.Matches(output, "scene: ItemWatchScene1").Count);
		Assert.Contains("itemWaku: picture", looks[8]);
		Assert.Contains("commandKey: touch", looks[8]);
	}
}

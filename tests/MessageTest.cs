using System.Linq;
using Xunit;
using static Game;

/// <summary>Message events: the lines from SpeakTextList typed out, then the tile's event.</summary>
public class MessageTest
{
	[Fact]
	public void MessageTypesOutLineByLineThenItsEventRuns()
	{
		string output = Run(NewSave(), StartStage(1), Walk("up", 1), Walk("right", 3), Push("up"),
			Do("tap check", "wait 4", "look", "wait 2", "look", "tap backdrop", "wait 80", "look", "tap backdrop", "wait 1", "look", "wait 100", "look", "tap backdrop", "wait 1", "look", "wait 100", "tap backdrop", "wait 1", "look"),
			Walk("up", 1), Do("look"),
			Walk("down", 1), Walk("left", 6), Walk("up", 1), Push("up"), Do("tap check", "wait 100", "look", "tap backdrop", "wait 1", "look"), Walk("up", 1), Do("look"));
		string[] looks = Looks(output);
		Assert.Contains("mesText: text \"Th\"", looks[0]);
		Assert.Contains("commandKey: collider off", looks[0]);
		Assert.Contains("mesText: text \"The\"", looks[1]);
		Assert.Contains("mesText: text \"The phone rings in the empty station.\"", looks[2]);
		Assert.Contains("mesText: text \"N\"", looks[3]);
		Assert.Contains("mesText: text \"Nobody is there to answer it.\"", looks[4]);
		Assert.Contains("mesText: text \"T\"", looks[5]);
		Assert.DoesNotContain("MessageScene", looks[6].Split('\n')[0]);
		Assert.Contains("sound: e_se19", output);
		Assert.Contains("commandKey: touch", looks[6]);
		// Its after made the message tile floor, its change list opened the wall beside it.
		Assert.Equal("1 0 0 0 0 0 0 0 0 1", Row(looks[6], 8));
		Assert.Contains("hero at 7,8", looks[7]);

		// A status-9 lock tried without its item shows message 2 and changes nothing.
		Assert.Contains("sound: e_se2", output);
		Assert.Contains("mesText: text \"The gate is locked. A key would open it.\"", looks[8]);
		Assert.Contains("commandKey: touch", looks[9]);
		Assert.Equal("1 17 0 0 0 0 0 0 0 1", Row(looks[9], 7));
		Assert.Contains("hero at 1,8", looks[10]);
	}
}

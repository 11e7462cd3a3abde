/*
 * Writes stage flags into a fresh save folder through one EventSaveDataManager, then reads them
 * back with a second one, as the next start would.
 */
using System;
using System.IO;
using Xunit;

/// <summary>Saving progress through PlayerPrefs and LitJson, in this process.</summary>
[Collection("in process")]
public class SaveTest
{
	[Fact]
	public void ClearedAndShownStagesAreReadBackByTheNextStart()
	{
		Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", Path.Combine(Path.GetTempPath(), "save-" + Guid.NewGuid()));
		EventSaveDataManager first = new EventSaveDataManager();
		first.initData();
		Assert.Equal(1, first.getStageFlag(1));
		Assert.Equal(0, first.getStageFlag(4));
		first.modStageClearFlag(3);
		first.modStageAppearFlag(4);
		first.saveData();

		EventSaveDataManager next = new EventSaveDataManager();
		next.initData();
		Assert.Equal(2, next.getStageFlag(3));
		Assert.Equal(1, next.getStageFlag(4));
		// Going by the asserts, 0 is hidden, 1 shown and 2 cleared, and marking a cleared stage
		// shown leaves it at 2.
		next.modStageAppearFlag(3);
		Assert.Equal(2, next.getStageFlag(3));
	}
}

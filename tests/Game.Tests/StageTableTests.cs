using Xunit;

/// A stage's tables load from Resources under the suffix that CST.GetSuffix gives.
public class StageTableTests : World
{
	[Fact]
	public void StageResetSetsThePartsOfItsOwnTable()
	{
		StageData stage = new StageData();
		stage.Init(3);

		Assert.True(stage.PartsArray[13]);	// listed in BGPartsList_2a only
		Assert.False(stage.PartsArray[12]);	// BGPartsList_1b's part
		Assert.True(stage.PartsArray[1]);
		Assert.False(stage.PartsArray[3]);	// listed as hidden
	}
}

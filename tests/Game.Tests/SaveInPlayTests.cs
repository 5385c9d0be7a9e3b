/*
 * Turns the static save flag on, changes life and then pauses, quits or closes a panel.
 * LifeAfterRestart resets the player and reads the life that a fresh main scene loads. Since each
 * step uses a different value, the value read back shows which event wrote the save.
 */
using Xunit;

/// In play: pausing, quitting and closing the option or status panel write the save.
public class SaveInPlayTests : World
{
	static SaveLoadData100.CCountData Count() { return SingletonMonoBehaviour<GameData>.Instance.GetSaveLoadData().GetCountData(); }

	int LifeAfterRestart()
	{
		Player.Reset();
		Player.Start("MainScene");
		Player.Wait(3);
		return Count().GetLife();
	}

	[Fact]
	public void PauseQuitAndPanelClosesWriteTheSaveThatTheNextStartLoads()
	{
		GameData.m_SaveDataFg = true;
		Assert.Equal(GameParameter.m_LifeMax, LifeAfterRestart());

		Count().SetLife(12);
		Player.Pause();
		Assert.Equal(12, LifeAfterRestart());

		Count().SetLife(11);
		Player.Quit();
		Assert.Equal(11, LifeAfterRestart());

		foreach (var (panel, life) in new[] { ("Option", 5), ("Status", 3) })
		{
			Assert.True(Player.Click("SubUIPac/MainCanvas/" + panel + "Bt"));
			Count().SetLife(life);
			Assert.True(Player.Click("SubUIPac/MainCanvas/" + panel + "Panel/CloseBt"));
			Assert.Equal(life, LifeAfterRestart());
		}
	}
}

/*
 * Drives the escape game through the EscapeWorld helpers. Stage state is changed directly on
 * GameManager's StageData, then Clear and Save are called and the result is read back from Saved,
 * Loaded or the live objects. The tests cover opening the next stage, turning placed flags into
 * secret items, raising HPMax, resetting a cleared stage, the key count that opens stage 7, the
 * elapsed time worked out on load, and starting from an unparsable or future-dated save.
 */
using System;
using UnityEngine;
using Xunit;
using P = StageData.ProgressTypes;

/// Stage clear and the save (SaveDataManager).
public class StageClearTests : EscapeWorld
{
	[Fact]
	public void ClearingAStageOpensTheNextRecordsItsSecretsAndResetsIt()
	{
		StartEscape();
		StageData stage = GameManager.Stages()[1];
		stage.Progress = P.Unlock;
		stage.FlagArray[100] = stage.FlagArray[101] = true;	// key 2 and level-up item 1 are placed there
		stage.ItemArray[4] = true;
		stage.PartsArray[3] = true;
		// Clear comes before Save so that the stored state holds the cleared stage and the secret
		// items taken from its flags.
		stage.Clear();
		GameManager.Save();

		GameState saved = Saved;
		Assert.Equal(P.Clear, saved.StageArray[1].Progress);
		Assert.Equal(P.Unlock, saved.StageArray[2].Progress);
		Assert.True(saved.SecretItem.KeyItemArray[2]);
		Assert.True(saved.SecretItem.LevelUpItemArray[1]);
		// HPMax starts at 15 (see the other test) and every human gets 20 after this clear.
		Assert.All(saved.HumanArray, h => Assert.Equal(20, h.HPMax));
		// Clearing resets the stage's own flags, items and parts instead of keeping what the
		// player reached.
		Assert.False(saved.StageArray[1].FlagArray[100] || saved.StageArray[1].ItemArray[4]);
		Assert.False(saved.StageArray[1].PartsArray[3]);	// hidden by BGPartsList_1a
		// Current over maximum: HP stays 15 while the maximum rises to 20.
		Assert.Contains("StaminaText: 15/20", Player.Screen());
	}

	[Fact]
	public void LastStageShowsTheExtraAndFiveKeysOpenIt()
	{
		StartEscape();
		StageData[] stages = GameManager.Stages();
		// Stage 2 is already Clear, and clearing stage 1 leaves it Clear rather than setting it
		// back to Unlock.
		stages[2].Progress = P.Clear;
		stages[1].Clear();
		Assert.Equal(P.Clear, stages[2].Progress);
		// No flags were set, so clearing grants no key, and HPMax stays at 15.
		Assert.False(GameManager.SecretItem().KeyItemArray[2]);	// its flag was not set
		Assert.Equal(15, GameManager.Humans()[0].HPMax);

		stages[6].Clear();
		// Clearing stage 6 on its own does not open stage 7, because stage 7 depends on the keys.
		Assert.Equal(P.Lock, stages[7].Progress);

		bool[] keys = GameManager.SecretItem().KeyItemArray;
		// Four keys (0, 1, 5, 6) are not enough. A fifth key (3) followed by another Clear opens
		// stage 7, so the count is checked when a stage is cleared, not when a key is set.
		keys[0] = keys[1] = keys[5] = keys[6] = true;
		stages[0].Clear();
		Assert.Equal(P.Lock, stages[7].Progress);
		keys[3] = true;
		stages[0].Clear();
		Assert.Equal(P.Unlock, stages[7].Progress);
	}

	[Fact]
	public void SavedGameComesBackWithTheTimeSinceItWasSaved()
	{
		StartEscape(s =>
		{
			s.StageArray[3].Progress = P.Clear;
			// SavedTime is in ticks, 100 s in the past. ElapsedTime is in seconds, and the range
			// 100 to 101 allows for the time the start takes.
			s.SavedTime = DateTime.Now.Ticks - 100 * TimeSpan.TicksPerSecond;
		});
		Assert.Equal(P.Clear, GameManager.Stages()[3].Progress);
		Assert.InRange(Loaded.ElapsedTime, 100, 101);
		// After the start, the stored SavedTime lies within the last second.
		Assert.InRange(Saved.SavedTime, DateTime.Now.Ticks - TimeSpan.TicksPerSecond, DateTime.Now.Ticks);
	}

	[Fact]
	public void UnreadableOrLaterSavesAndResetAreHandled()
	{
		// A save that is not valid JSON gives a new game, in which stage 0 is Unlock.
		PlayerPrefs.SetString(SaveDataManager.SaveKey, "{not json");
		StartEscape();
		Assert.Equal(P.Unlock, GameManager.Stages()[0].Progress);

		SaveDataManager data = Get<SaveDataManager>("GameManager");
		data.savedata.SavedTime = DateTime.Now.Ticks + 100 * TimeSpan.TicksPerSecond;
		// A SavedTime in the future gives an elapsed time of 0, not a negative one.
		Assert.Equal(0, data.GetElapsedTime());

		GameManager.Stages()[1].Progress = P.Clear;
		// Reset locks the live stage and also rewrites the stored save.
		data.Reset();
		Assert.Equal(P.Lock, GameManager.Stages()[1].Progress);
		Assert.Equal(P.Lock, Saved.StageArray[1].Progress);
	}
}

/*
 * Starts the main scene and calls GameData's public methods directly: the first game flag, play
 * counters, ad timers and update events. The debug day and minute offsets are static and shift the
 * clock that GetNowDayTime reports. StartMain clears them before each test, and the timer test
 * clears them again in finally.
 */
using System;
using UnityEngine;
using Xunit;

/// GameData's other public calls.
public class GameDataCallTests : World
{
	GameData StartMain()
	{
		GameData.m_debug_add_day = 0;
		GameData.m_debug_add_minute = 0;
		Player.Start("MainScene");
		Player.Wait(3);
		return SingletonMonoBehaviour<GameData>.Instance;
	}

	[Fact]
	public void FirstGameFlagAndPlayCountsFollowStartsAndContinues()
	{
		GameData gd = StartMain();
		Assert.True(gd.GetFirstGameFg());
		Assert.False(gd.GetFirstGameFg());

		gd.GamePlayStartNotice();
		// The notice right after DoConitnue does not count, so three notices with one continue
		// between give a play count of 1, and the next gives 2.
		gd.DoConitnue();
		gd.GamePlayStartNotice();
		Assert.Equal(1UL, gd.GetSaveLoadData().GetCountData().m_GamePlayCount);
		gd.GamePlayStartNotice();
		Assert.Equal(2UL, gd.GetSaveLoadData().GetCountData().m_GamePlayCount);
		Assert.Equal(2UL, gd.m_PlayCnt);
	}

	[Fact]
	public void AdTimersRunTwoHoursOnTheClockWithItsDebugOffsets()
	{
		GameData gd = StartMain();
		SaveLoadData100.CEventData ev = gd.GetSaveLoadData().GetEventData();
		Assert.False(gd.GetAccountingUseCondition(0));
		Assert.True(gd.IsBuyAccountingItem(0));

		ev.m_MovieAdTime00 = GameData.GetNowDayTime();
		Assert.True(gd.GetAccountingUseCondition(0));
		Assert.False(gd.IsBuyAccountingItem(0));
		Assert.False(gd.GetAccountingUseCondition(1));
		try
		{
			// With the ad time set to now, the condition still holds at 119 minutes and has ended
			// at 121, so the window is two hours.
			GameData.m_debug_add_minute = 119;
			Assert.True(gd.GetAccountingUseCondition(0));
			GameData.m_debug_add_minute = 121;
			Assert.False(gd.GetAccountingUseCondition(0));
			GameData.m_debug_add_minute = 0;
			GameData.m_debug_add_day = 1;
			Assert.Equal(24, Math.Round((GameData.GetNowDayTime() - DateTime.Now).TotalHours, 2));
		}
		finally { GameData.m_debug_add_day = 0; GameData.m_debug_add_minute = 0; }
	}

	[Fact]
	public void GameUpdateOpensTheUrlAndStampsTheSnsFeed()
	{
		GameData gd = StartMain();
		gd.GameUpdate(new CGameUpdateEventData(GameUpdateType.URL, 0, 0, "https://example.com/"));
		Assert.Equal(new[] { "https://example.com/" }, Application.OpenedURLs);

		gd.GameUpdate(new CGameUpdateEventData(GameUpdateType.SNS_FEED));
		Assert.InRange((DateTime.Now - gd.GetSaveLoadData().GetEventData().m_LastSNSFeedTime).TotalSeconds, 0, 1);
	}
}

/*
 * Runs the main scene through the Player harness and checks the debug overlay: its status text and
 * its clock-shift, effect, fade and save-delete buttons. It also checks that OnDebug toggles the
 * overlay only while GameData.m_DebugFg is set. The last test checks that GameData.OnEvent in the
 * game scene and DebugLogError write to standard error under the level filter and the debug flag.
 * These settings are static, so the constructor resets them and each test restores what it changes
 * in finally blocks.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

/// The DebugDraw overlay, OnDebug, GameSceneManager.OnEvent and DebugLog's level filter.
public class DebugOverlayTests : World
{
	/// <summary>
	/// xUnit builds a new instance for each test, so every test starts with no added minutes, debug
	/// mode on and overlay drawing on.
	/// </summary>
	public DebugOverlayTests()
	{
		GameData.m_debug_add_minute = 0;
		GameData.m_DebugFg = true;
		GameData.m_DebugDrawFg = true;
	}

	/// <summary>
	/// Measures how far GameData.GetNowDayTime runs ahead of the real clock, in hours rounded to
	/// two places, so the brief gap between the two clock reads does not spoil an exact comparison.
	/// </summary>
	static double HoursAhead() { return Math.Round((GameData.GetNowDayTime() - DateTime.Now).TotalHours, 2); }

	[Fact]
	public void OverlayShowsItsFiguresAndItsButtonsWork()
	{
		GameData.m_SaveDataFg = true;
		Player.Start("MainScene");
		Player.Wait(3);
		string screen = Player.Screen();
		// The expected figures are the harness's fixed screen (640 x 1136 at 326 dpi) and frame
		// rate, followed by today's date in yyyy/MM/dd form.
		Assert.Contains("ScreenSize[w-h-dpi] 640 - 1136 - 326.0\n30.0 fps 0.03 dtime " + DateTime.Now.ToString("yyyy/MM/dd"), screen);
		Assert.Contains("WifiorLAN\nIsPause False", screen);

		try
		{
			// Shifts add up: +4H reads 4, and +24H on top of it reads 28. The offset is cleared in
			// finally, so a failed assertion cannot leave the clock shifted for later tests.
			Player.Gui("+4H");
			Assert.Equal(4, HoursAhead());
			Player.Gui("+24H");
			Assert.Equal(28, HoursAhead());
		}
		finally { GameData.m_debug_add_minute = 0; }

		// This button is checked by the EF_CONLINE effect object it places under
		// SCREEN2D/SystemEffect.
		Player.Gui("テスト");
		Assert.NotNull(Runner.Find("SCREEN2D/SystemEffect/EF_CONLINE"));

		// The fade is running right after the button is pressed and is over once 12 seconds have
		// passed.
		Player.Gui("FadeOut");
		Assert.True(SingletonMonoBehaviour<FadeManager>.Instance.IsFade());
		Player.Wait(12);
		Assert.False(SingletonMonoBehaviour<FadeManager>.Instance.IsFade());

		// Save Delete empties the save and starts the main scene again
		GameData gd = SingletonMonoBehaviour<GameData>.Instance;
		// A life value of 12 is saved first, so the reset is visible: after Save Delete, life is
		// back to GameParameter.m_LifeMax. One frame is enough for the restart to replace the
		// GameData singleton.
		gd.GetSaveLoadData().GetCountData().SetLife(12);
		gd.SaveData();
		Player.Gui("Save Delete");
		Player.Frame();
		Assert.NotSame(gd, SingletonMonoBehaviour<GameData>.Instance);
		Assert.False(File.Exists(Path.Combine(DataPath, "savedata", "savedata.dat")));
		Assert.Equal(GameParameter.m_LifeMax, SingletonMonoBehaviour<GameData>.Instance.GetSaveLoadData().GetCountData().GetLife());
	}

	[Fact]
	public void OnDebugTogglesTheOverlayOnlyInDebug()
	{
		Player.Start("MainScene");
		SceneManagerBase smb = SingletonMonoBehaviour<GameData>.Instance.GetMaiSceneManager();
		// The overlay starts drawn, because the constructor sets m_DebugDrawFg. The first OnDebug
		// hides it and the second shows it again.
		smb.OnDebug(0);
		Player.Frame();
		Assert.DoesNotContain("gui button: FadeOut", Player.Screen());
		smb.OnDebug(0);
		Player.Frame();
		Assert.Contains("gui button: FadeOut", Player.Screen());

		// With debug mode off, OnDebug leaves the overlay as it was, so it stays shown.
		GameData.m_DebugFg = false;
		smb.OnDebug(0);
		Player.Frame();
		Assert.Contains("gui button: FadeOut", Player.Screen());
	}

	[Fact]
	public void GameSceneTakesGEventsAndDebugLogFiltersByLevel()
	{
		Player.Start("MainScene");
		Player.Wait(3);
		GameData gd = SingletonMonoBehaviour<GameData>.Instance;
		gd.ChageScneFromID(GameScreenType.TITLE, GameScreenType.GAME);
		Player.Wait(4);
		// Standard error is captured in a StringWriter and restored in finally. The whole test
		// expects one OnEvent line in total, then "shown". "hidden" is left out because m_DebugFg
		// is off by then, even though the level is NULL.
		TextWriter stderr = Console.Error;
		var log = new StringWriter();
		Console.SetError(log);
		try
		{
			gd.OnEvent(new GEvent((int)GEvent.Types.GameBO_ChangeStatus, 1));
			gd.OnEvent(new GEvent((int)GEvent.Types.GameBO_ChangeScore, 1));
			GameData.m_DebugMassageLevel = GameData.DebugTag.NULL;
			gd.OnEvent(new GEvent((int)GEvent.Types.GameBO_ChangeStatus, 2));
			GameData.DebugLogError("shown");
			GameData.m_DebugFg = false;
			GameData.DebugLogError("hidden");
		}
		finally
		{
			Console.SetError(stderr);
			// The level is static, so it is put back to Max for the tests that follow.
			GameData.m_DebugMassageLevel = GameData.DebugTag.Max;
		}
		Assert.Equal("OnEvent GEvent\nError: shown\n", log.ToString());
	}
}

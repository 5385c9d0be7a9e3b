/*
 * Tests stamina, which is the HP of the stage's human, along with its timed recovery, the header's
 * hint window, the stamina and CM windows, and the ad utility. Each test clicks header paths
 * through Player and reads the rendered screen text. Recovery is driven by moving
 * Loaded.Common.LastRecoveryTime back and running a frame. Ad results are scripted by setting
 * AdfurikunMovieRewardUtility.s_NextStatus before the call that shows a movie.
 */
using System;
using UnityEngine;
using Xunit;
using Status = AdfurikunMovieRewardUtility.ADF_MovieStatus;

/// Stamina, the hint window, the CM window and ads.
public class StaminaTests : EscapeWorld
{
	/// <summary>
	/// Path prefix of the hint window's objects inside the header.
	/// </summary>
	const string Hint = "Header/HintWindow/";

	[Fact]
	public void StaminaIsSpentAndComesBackOverTime()
	{
		StartEscape();
		// UsePoint returns false and spends nothing when points are short: 15 - 10 = 5, and 6 > 5
		// fails, so the text stays 5/15.
		Assert.True(GameManager.UsePoint(10));
		Assert.False(GameManager.UsePoint(6));
		Assert.Contains("Header/Buttons/StaminaText: 5/15", Player.Screen());

		// Two intervals plus 5 s recover two points (5 -> 7) for HumanArray[2], the human that
		// pays on stage 0.
		Loaded.Common.LastRecoveryTime -= (2 * CST.RecoveryInterval + 5) * TimeSpan.TicksPerSecond;
		Player.Frame();
		Assert.Equal(7, Saved.HumanArray[2].HP);
		Player.Click("Header/Buttons/Stamina");
		string screen = Player.Screen();
		Assert.Contains("Header/Buttons/StaminaText: 7/15", screen);
		// The stamina window's Time text gives the time left until full, for the 15 - 7 = 8
		// missing points.
		Assert.Contains("Header/StaminaWindow/Window/Time: スタミナ切れ！\\n（全回復まで8分）", screen);

		Loaded.Common.LastRecoveryTime -= 55 * TimeSpan.TicksPerSecond;	// with the 5 s left over, a third interval
		Player.Frame();
		Assert.Equal(8, Saved.HumanArray[2].HP);
	}

	[Fact]
	public void StageCharacterPaysAndRecoveryStopsAtTheMaximum()
	{
		// With CurrentStageID 1 the cost comes from HumanArray[0], as the 12 shows.
		StartEscape(s => s.Common.CurrentStageID = 1);
		Assert.True(GameManager.UsePoint(3));
		Assert.Equal(new[] { 12, 15, 15 }, Array.ConvertAll(GameManager.Humans(), h => h.HP));

		// A hundred intervals would overshoot, so recovery stops at each human's maximum and
		// GetStaminaMaxTime falls to 0.
		Loaded.Common.LastRecoveryTime -= 100 * CST.RecoveryInterval * TimeSpan.TicksPerSecond;
		Player.Frame();
		Assert.Equal(new[] { 15, 15, 15 }, Array.ConvertAll(GameManager.Humans(), h => h.HP));
		Assert.Equal(0, GameManager.GetStaminaMaxTime());
	}

	[Fact]
	public void HintButtonShowsTheHintForItsPointsAndOKClosesIt()
	{
		StartEscape();
		Player.Wait(0.3f);
		Player.Click("Header/Buttons/Hint");
		string screen = Player.Screen();
		// Screen text shows newlines as \n, so the expected message is escaped the same way.
		Assert.Contains(Hint + "Balloon/Message: " + CST.HintBeforeMessage.Replace("\n", "\\n"), screen);
		// While the hint window is open, the header shows Help in place of Hint.
		Assert.Contains("button: Header/Buttons/Help", screen);
		Assert.DoesNotContain("button: Header/Buttons/Hint", screen);
		Assert.Contains("played: SE_02", screen);

		Player.Click(Hint + "HintButton");
		screen = Player.Screen();
		// The first hint costs CST.HintPoint(0), plays SE_06 and swaps HintButton for OKButton.
		Assert.Contains("StaminaText: " + (15 - CST.HintPoint(0)) + "/15", screen);
		Assert.Contains(Hint + "Balloon/Message: ヒント1", screen);
		Assert.Contains("button: " + Hint + "OKButton", screen);
		Assert.DoesNotContain("button: " + Hint + "HintButton", screen);
		Assert.Contains("played: SE_06", screen);

		Player.Click(Hint + "OKButton");
		// After OK and a short wait the window is gone and the header shows Hint again.
		Player.Wait(0.3f);
		screen = Player.Screen();
		Assert.DoesNotContain(Hint, screen);
		Assert.Contains("button: Header/Buttons/Hint", screen);
		Assert.DoesNotContain("button: Header/Buttons/Help", screen);
	}

	[Fact]
	public void HintFollowsTheLastHintReachedAndShortPointsOpenTheCM()
	{
		// HintArray[2] marks the third hint as reached, and HP 3 is below that hint's cost.
		StartEscape(s => { s.StageArray[0].HintArray[2] = true; s.HumanArray[2].HP = 3; });
		Player.Wait(0.3f);
		HintCtrl hint = Get<HeaderCtrl>("Header").hintPanel;
		Player.Click("Header/Buttons/Hint");
		Assert.Equal(new[] { true, false, true }, Array.ConvertAll(hint.CharaArea, c => c.gameObject.activeSelf));	// both characters

		// With too few points the hint button opens the stamina window with Stamina0Message,
		// charges nothing and leaves Hint in the header.
		Player.Click(Hint + "HintButton");
		string screen = Player.Screen();
		Assert.Contains("Header/StaminaWindow/Window/Message: " + CST.Stamina0Message, screen);
		Assert.Contains("StaminaText: 3/15", screen);
		Assert.Contains("button: Header/Buttons/Hint", screen);

		Player.Click("Header/Buttons/Hint");
		Assert.DoesNotContain("button: Header/Buttons/Help", Player.Screen());	// a stamina window keeps the header
		// Once HP is refilled, the same button shows the third hint.
		GameManager.Humans()[2].HP = 15;
		Player.Click(Hint + "HintButton");
		Assert.Contains(Hint + "Balloon/Message: ヒント3", Player.Screen());

		// BGID -1 hides the background, and the message is still set.
		hint.SetHintData(new CutInData { BGID = -1, Message = "い" });
		Assert.False(hint.BG.gameObject.activeSelf);
		Assert.Contains(Hint + "Balloon/Message: い", Player.Screen());
	}

	[Fact]
	public void StaminaButtonsCMFindsNoAdAndSaysSo()
	{
		StartEscape();
		Player.Click("Header/Buttons/Stamina");
		Assert.Contains("Header/StaminaWindow/Window/Message: " + CST.Stamina0Message, Player.Screen());
		// No ad status is scripted, so CM reports CMNGMessage in a dialog.
		Player.Click("Header/StaminaWindow/Window/CM");
		Assert.Contains("Dialog/DialogPanel/Message: " + CST.CMNGMessage.Replace("\n", "\\n"), Player.Screen());
		Player.Click("Dialog/DialogPanel/OK");
		Player.Click("Header/StaminaWindow/Window/Close");
		Assert.DoesNotContain("Dialog", Player.Screen());
		Assert.DoesNotContain("StaminaWindow", Player.Screen());
	}

	[Fact]
	public void ClearWindowAndTheAdsOtherAnswers()
	{
		StartEscape();
		// Window 3 is the clear-recovery window, and the frame lets it draw.
		Get<HeaderCtrl>("Header").OpenWindow(3);
		Player.Frame();
		string screen = Player.Screen();
		Assert.Contains("Header/StaminaClearWindow/WindowClear/Message: " + CST.ClearRecoveryMessage, screen);
		Assert.Contains("Header/StaminaClearWindow/WindowClear/Time: （全回復まで0分）", screen);

		// With REWARD_COMPLETE_POINT scripted, pressing CM closes the window and no CM object is
		// left on screen.
		AdfurikunMovieRewardUtility.s_NextStatus = Status.REWARD_COMPLETE_POINT;
		Player.Click("Header/StaminaClearWindow/WindowClear/CM");
		Assert.DoesNotContain("CM", Player.Screen());

		AdfuriCtrl ad = Get<AdfuriCtrl>("AdfuriCtrl");
		// ShowMovie ending in PLAY_CLOSE puts a landscape screen back to Portrait, and PLAY_ERROR
		// opens a dialog.
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		AdfurikunMovieRewardUtility.s_NextStatus = Status.PLAY_CLOSE;
		ad.ShowMovie();
		Assert.Equal(ScreenOrientation.Portrait, Screen.orientation);
		AdfurikunMovieRewardUtility.s_NextStatus = Status.PLAY_ERROR;
		ad.ShowMovie();
		Assert.Contains("Dialog/DialogPanel/Message", Player.Screen());
	}
}

/*
 * Drives the episode scene from two entry points. Entered from the title with series 1 and stage
 * 0, it shows the chapter label, plays music and an interstitial ad, then NextBt leads to the
 * game. Entered from the game as the ending, it shows no ad; the CM panel's play button shows a
 * video ad, then OK leads to the title.
 */
using UnityEngine;
using Xunit;

/// The episode screen, entered from the title and, as the ending, from the game.
public class EpisodeTests : World
{
	const string Panel = "EventEpisodeCanvas/EventEpPanel/", CM = "EventEpisodeCanvas/PointCMPanel/";
	const string Ad = "SubUIPac/MainCanvas/FullScreenAdPanel/";

	/// <summary>
	/// Read on each use, because a scene change can replace the singleton.
	/// </summary>
	static GameData Data { get { return SingletonMonoBehaviour<GameData>.Instance; } }

	[Fact]
	public void FromTheTitleShowsTheChapterAndAdThenGoesToTheGame()
	{
		Player.Start("MainScene");
		Player.Wait(3);
		Player.Click("TitleCanvas/StartSelectPanel/Bt00");
		Player.Wait(1);
		Player.Click("TitleCanvas/StageSelectPanel/IPBt1");
		Player.Wait(1);
		Player.Click("TitleCanvas/StageSelectPanel/StageBt0");
		Player.Wait(3);
		string screen = Player.Screen();
		Assert.Contains(Panel + "Label: 第1章", screen);
		Assert.Contains("playing: BGM_01 ", screen);
		Assert.Contains(Ad + "Label: インタースティシャル広告", screen);
		// Series 1 was chosen, so only its image is present.
		Assert.True(Runner.Find(Panel + "IpImage01") != null && Runner.Find(Panel + "IpImage00") == null);

		Assert.True(Player.Click(Ad + "CloseBt"));
		Player.Wait(1);
		Assert.True(Player.Click(Panel + "NextBt"));
		// NextBt requests the game scene and stops the music.
		Assert.Equal(GameScreenType.GAME, Data.GetCSceneTransferData().m_ToSceneType);
		Assert.DoesNotContain("playing:", Player.Screen());
	}

	[Fact]
	public void EndingFromTheGameOffersTheCMThenLeavesForTheTitle()
	{
		Player.Start("MainScene");
		Player.Wait(3);
		Data.ChageScneFromID(GameScreenType.GAME, GameScreenType.EVENT_EP_ED);
		Player.Wait(3);
		string screen = Player.Screen();
		Assert.Contains(Panel + "Txt00: なんじゃそりゃー！", screen);
		Assert.DoesNotContain(Ad, screen);

		Assert.True(Player.Click(Panel + "NextBt"));
		Player.Wait(1);
		// After the ad plays, the CM panel shows its OK button in place of the play button.
		Assert.True(Player.Click(CM + "PlayCMBtn"));
		Player.Wait(1);
		screen = Player.Screen();
		Assert.Contains(Ad + "Label: 動画広告", screen);
		Assert.Contains("button: " + CM + "OKBtn", screen);
		Assert.DoesNotContain(CM + "PlayCMBtn", screen);

		Player.Click(Ad + "CloseBt");
		Player.Wait(1);
		Assert.True(Player.Click(CM + "OKBtn"));
		Player.Wait(3);
		Assert.Equal(GameScreenType.TITLE, Data.GetCSceneTransferData().m_ToSceneType);
		Assert.NotNull(Runner.Find("TitleCanvas"));
	}
}

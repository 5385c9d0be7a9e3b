/*
 * Starts the escape game's title scene, with no save or with one prepared through StartEscape, and
 * clicks through the title and the episode select panel. The checks read the stage progress list,
 * the saved common data, panel and animator states, sprite names and the screen dump. In that
 * dump, button lines mark what can be clicked and played lines mark sounds.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using P = StageData.ProgressTypes;

/// Start, title taps and episode buttons.
public class EscapeTitleTests : EscapeWorld
{
	const string Start = "Title/TitlePanel/StartRoot/StartButton";

	[Fact]
	public void FirstStartMakesANewGameAndOpensTheTitleWithItsMusic()
	{
		StartEscape();
		// With no save, a new game has eight stages: the first unlocked, six locked and the last
		// unknown.
		Assert.Equal(new[] { P.Unlock, P.Lock, P.Lock, P.Lock, P.Lock, P.Lock, P.Lock, P.Unknown }, GameManager.Stages().Select(s => s.Progress));
		Assert.Contains("playing: BGM_03", Player.Screen());
		TitleManager title = Get<TitleManager>("Title");
		Assert.True(title.TitlePanel.activeSelf);
		// The start root is inactive right after start and reaches its Open state within 0.3
		// seconds, when the start button becomes clickable.
		Assert.False(title.StartRoot.gameObject.activeSelf);

		Player.Wait(0.3f);
		Assert.Equal("Open", title.StartRoot.currentState);
		Assert.Contains("button: " + Start, Player.Screen());
	}

	[Fact]
	public void SelectionModeShowsThePanelWithoutReplayingTheStartRoot()
	{
		StartEscape();
		Player.Wait(0.3f);
		TitleManager title = Get<TitleManager>("Title");
		title.StartRoot.Play("Stay");
		title.TitleOpen(1);
		title.TitleStart();
		Player.Wait(0.3f);
		Assert.True(title.EPSelectPanel.activeSelf);
		Assert.Equal("Stay", title.StartRoot.currentState);
		Assert.Equal(new[] { true, false, false }, title.StartButton.Select(b => b.activeSelf));

		title.TitleOpen(0);
		title.TitleStart(false, true);
		Player.Wait(0.3f);
		Assert.False(title.EPSelectPanel.activeSelf || title.StartRoot.gameObject.activeSelf || title.TitlePanel.activeSelf);
	}

	[Fact]
	public void StartOpensTheEpisodePanelAndTitleClosesIt()
	{
		StartEscape();
		Player.Wait(0.3f);
		// The bare Screen call discards earlier output, so the played line checked after the click
		// comes from the click.
		Player.Screen();
		string log = Log(() => Player.Click(Start));
		string screen = Player.Screen();
		Assert.Contains("button: Title/EPSelectPanel/EP0", screen);
		Assert.Contains("played: SE_02", screen);
		Assert.DoesNotContain("playing: BGM_03", screen);
		Assert.DoesNotContain("Dialog", screen);
		Assert.Contains("GA: GameStart", log);

		log = Log(() => { Player.Click("Title/EPSelectPanel/TitleButton"); Player.Wait(0.3f); });
		Assert.Contains("interstitial", log);
		Assert.False(Get<TitleManager>("Title").EPSelectPanel.activeSelf);
		Assert.Contains("played: SE_02", Player.Screen());

		Player.Click("Title/TitlePanel/StartRoot/PrivacyPolicyButton");
		Assert.Equal(new[] { "http://www.publisher.example/privacy_policy" }, Application.OpenedURLs);
	}

	[Fact]
	public void ExtraDialogShowsOnceForTheLockedAndOnceForTheOpenedExtraStage()
	{
		StartEscape(s => s.StageArray[7].Progress = P.Lock);
		Player.Wait(0.3f);
		Player.Click(Start);
		// The screen dump shows line breaks as a backslash and n, so the expected message is
		// escaped the same way.
		Assert.Contains("Dialog/DialogPanel/Message: " + CST.ExtraLockMessage.Replace("\n", "\\n"), Player.Screen());
		Player.Click("Dialog/DialogPanel/OK");
		Player.Click(Start);
		// Once OK is pressed the locked-stage dialog does not come back, and the first IsExtraShow
		// entry is saved as true; unlocking stage 7 then brings the other dialog.
		Assert.Null(Runner.Find("Dialog/DialogPanel"));
		Assert.True(Saved.Common.IsExtraShow[0]);

		GameManager.Stages()[7].Progress = P.Unlock;
		Player.Click(Start);
		Assert.Contains("Dialog/DialogPanel/Message: " + CST.ExtraUnLockMessage, Player.Screen());
	}

	[Fact]
	public void EpisodeButtonsFollowTheirStagesProgress()
	{
		StartEscape(s =>
		{
			s.StageArray[1].Progress = P.Clear;
			s.StageArray[7].Progress = P.Lock;
			s.SecretItem.KeyItemArray[0] = s.SecretItem.KeyItemArray[3] = true;
		});
		Player.Wait(0.3f);
		Player.Click(Start);
		string screen = Player.Screen();
		// Each sprite name follows its stage: the unlocked first, the cleared second and the
		// locked third give the names below, and the locked episode gets no button line.
		Assert.Equal("Btn_0_1", Get<Image>("Title/EPSelectPanel/EP0").sprite.name);
		Assert.Equal("Btn_1a_2", Get<Image>("Title/EPSelectPanel/EP1").sprite.name);
		Assert.Equal("Btn_1b_0", Get<Image>("Title/EPSelectPanel/EP2").sprite.name);
		Assert.Contains("button: Title/EPSelectPanel/EP1", screen);
		Assert.DoesNotContain("button: Title/EPSelectPanel/EP2", screen);
		Assert.DoesNotContain("button: Title/EPSelectPanel/EP7", screen);
		// Two true entries in KeyItemArray give two of five; setting all seven below still shows
		// five of five.
		Assert.Contains("Title/EPSelectPanel/SecretKeyNum: ２/５", screen);

		for (int i = 0; i < 7; i++) GameManager.SecretItem().KeyItemArray[i] = true;
		GameManager.Stages()[2].Progress = P.Unlock;
		Player.Frame();
		screen = Player.Screen();
		Assert.Equal("Btn_1b_1", Get<Image>("Title/EPSelectPanel/EP2").sprite.name);
		Assert.Contains("button: Title/EPSelectPanel/EP2", screen);
		Assert.Contains("SecretKeyNum: ５/５", screen);

		GameManager.Stages()[7].Progress = P.Unknown;
		Player.Frame();
		// An unknown last stage hides its button image and the key count.
		Assert.False(Get<Image>("Title/EPSelectPanel/EP7").enabled);
		Assert.DoesNotContain("SecretKeyNum", Player.Screen());
	}
}

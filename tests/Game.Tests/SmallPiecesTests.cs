/*
 * Starts the escape scene and checks small screen parts one by one: the life up window, the cover
 * fade, the flash, the tap ripple, help announcements, and the P key and pause.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// The small pieces of the escape game's screen.
public class SmallPiecesTests : EscapeWorld
{
	[Fact]
	public void ItemWindowOpensBusyThenClosesOnTap()
	{
		StartEscape();
		LifeUpItemWindow.ShowWindow();
		Player.Frame();
		Assert.Equal(LifeUpItemWindow.States.Busy, Get<LifeUpItemWindow>("LifeUpItemWindow").State);
		Player.Click("LifeUpItemWindow/Window");
		// The first click comes while the window is busy and is ignored; after half a second a
		// click closes it.
		Assert.NotNull(Runner.Find("LifeUpItemWindow/Window"));
		Player.Wait(0.5f);
		Player.Click("LifeUpItemWindow/Window");
		Assert.Null(Runner.Find("LifeUpItemWindow/Window"));
		Assert.Equal("Close", Get<Animator>("LifeUpItemWindow").currentState);
	}

	[Fact]
	public void CoverFadesInAndOutAndReportsItsState()
	{
		StartEscape();
		CoverCtrl cover = Get<OverlayManager>("Overlay").Cover;
		// 99 is no state a fade reports, so reading 0 after the wait shows the callback ran.
		int reported = 99;
		CoverCtrl.OnFade report = s => reported = s;
		Assert.True(cover.Fade(true, report));
		Assert.True(cover.LoadingObj.activeSelf);
		Player.Wait(0.5f);
		Assert.Equal(0, reported);	// Stay
		Assert.Equal(1, cover.FadeImage.color.a);

		Assert.True(cover.Fade(false, report));
		// A fade asked for while another runs is refused and its callback never runs, so reported
		// ends at -1, not 42.
		Assert.False(cover.Fade(true, s => reported = 42));
		Player.Wait(0.5f);
		Assert.Equal(-1, reported);	// None, told to the running fade's caller
		Assert.Equal(0, cover.FadeImage.color.a);
		Assert.False(cover.FadeImage.raycastTarget || cover.LoadingObj.activeSelf);
	}

	[Fact]
	public void FlashEndsItself()
	{
		StartEscape();
		OverlayManager overlay = Get<OverlayManager>("Overlay");
		overlay.StartFlash();
		overlay.StartFlash();
		// Each StartFlash adds its own child, and both remove themselves within 0.3 seconds.
		Assert.Equal(2, overlay.EffectRect.childCount);
		Player.Wait(0.3f);
		Assert.Equal(0, overlay.EffectRect.childCount);
	}

	[Fact]
	public void RippleGrowsAndFadesWhereTheTapEnds()
	{
		StartEscape();
		TapEffect tap = Get<TapEffect>("TapEffectCanvas/TapEffect");
		Player.Frame();
		Assert.False(tap.Body.enabled);
		Player.Touch(100, 200);
		Player.Release(100, 200);
		Assert.True(tap.Body.enabled);
		// The ripple sits at the release point at a small scale and is hidden after half a second.
		Assert.Equal(new Vector3(100, 200, 0), tap.Body.transform.position);
		Assert.InRange(tap.transform.localScale.x, 0.01f, 0.2f);
		Player.Wait(0.5f);
		Assert.False(tap.Body.enabled);
	}

	[Fact]
	public void ClosingTheItemViewAnnouncesTheHelpsOnce()
	{
		StartEscape(s => { s.StageArray[0].ItemArray[1] = true; s.StageArray[0].ItemArray[2] = true; });
		DisplayManager dm = Get<DisplayManager>("Stage");
		dm.ItemViewDisp(true);
		dm.ItemViewDisp(false);
		Player.Wait(0.3f);
		Assert.NotNull(Runner.Find("Help/Help1"));
		Assert.Null(Runner.Find("Help/Help2"));
		Player.Click("Help/Help1/Close");

		GameManager.Stage().ItemArray[3] = true;
		dm.ItemViewDisp(true);
		dm.ItemViewDisp(false);
		Player.Wait(0.3f);
		Assert.Null(Runner.Find("Help/Help1"));
		Assert.NotNull(Runner.Find("Help/Help2"));
		// Items 1 and 2 bring Help1, and item 3 later brings only Help2; the shown flags end up
		// saved.
		Assert.Equal(new[] { false, true, true }, Saved.Common.IsHelpShow);
	}

	[Fact]
	public void PKeySavesAScreenshotAndPauseEndsTheSession()
	{
		StartEscape();
		Player.Key("P");
		Assert.Single(Directory.GetFiles(DataPath, "picture*.png"));

		Assert.Contains("IGAWorks: endSession", Log(Player.Pause));
		Assert.Contains("IGAWorks: startSession", Log(Player.Resume));
	}
}

/*
 * Starts the escape game through EscapeWorld, opens the debug panel with DebugOnOff and reads its
 * five control labels. The tests check that the panel opens only in the episode phase and closes
 * when that phase ends. They also cover paging through each list five entries at a time with
 * wrap-around, flag toggling, and HP clamped between 0 and 15. Finally, the recovery, open-all and
 * delete buttons must change the game state.
 */
using System;
using Xunit;
using P = StageData.ProgressTypes;

/// The debug panel, in the episode phase only.
public class DebugPanelTests : EscapeWorld
{
	const string D = "DebugCanvas/";

	/// <summary>
	/// Gives the five control labels as "entry:On" or "entry:Off", or an empty string past the end
	/// of the current list.
	/// </summary>
	string[] Controls() { return Array.ConvertAll(Get<DebugPanel>("DebugCanvas").ctrltxsts, t => t.text); }

	[Fact]
	public void DebugPanelOpensInTheEpisodeAndTogglesFlags()
	{
		StartEscape(Episode);
		Player.Click("DebugOnOff");
		Assert.Contains(D + "StageText: ステージ番号:0", Player.Screen());
		Assert.Equal(new[] { "0:Off", "1:Off", "2:Off", "3:Off", "4:Off" }, Controls());

		Player.Click(D + "Next");
		// Next moves to the second page (entries 5 to 9), so Ctrl1 stands for flag 6.
		Player.Click(D + "Ctrl1");
		Player.Frame();
		Assert.True(GameManager.Stage().FlagArray[6]);
		Assert.Equal("6:On", Controls()[1]);
		Assert.Contains("Flg006:成立", Player.Screen());

		// Changing the type starts again at page one, so the first control reads entry 0.
		Player.Click(D + "Type");
		Assert.Equal("0:Off", Controls()[0]);
		Assert.Contains(D + "Type/TypeName: 表示物", Player.Screen());

		// HP starts at 15 and cannot go above it, so one step up and one down leave 14.
		Player.Click(D + "HpUp");
		Player.Click(D + "HpDown");
		Assert.Contains(D + "HumanText: HumanHP:14/15", Player.Screen());

		Player.Click("DebugOnOff");
		Assert.DoesNotContain(D, Player.Screen());
	}

	[Fact]
	public void DebugPanelStaysShutOutsideTheEpisodeAndPagesWrap()
	{
		StartEscape();
		Player.Click("DebugOnOff");
		Assert.DoesNotContain(D, Player.Screen());

		Loaded.Common.Phase = CommonData.PhaseState.Epsode;
		Player.Click("DebugOnOff");
		// Four Type clicks reach a list of seven entries. Its second page holds only 5 and 6 and
		// hides Ctrl2 onward, and the next Next wraps back to page one.
		for (int i = 0; i < 4; i++) Player.Click(D + "Type");
		Assert.Contains(D + "Type/TypeName: 最後の鍵", Player.Screen());
		Player.Click(D + "Next");
		Assert.Equal(new[] { "5:Off", "6:Off", "", "", "" }, Controls());
		Assert.DoesNotContain("button: " + D + "Ctrl2", Player.Screen());
		Player.Click(D + "Next");
		Player.Frame();
		Assert.Equal("0:Off", Controls()[0]);

		// Leaving the episode phase closes an open panel on the next frame.
		Loaded.Common.Phase = CommonData.PhaseState.Title;
		Player.Frame();
		Assert.DoesNotContain(D, Player.Screen());
	}

	[Fact]
	public void DebugButtonsClampHPRecoverOpenAndDelete()
	{
		StartEscape(s => { Episode(s); s.StageArray[2].Progress = P.Clear; });
		Player.Click("DebugOnOff");
		// Sixteen steps down from 15 stop at 0 rather than going negative.
		for (int i = 0; i < 16; i++) Player.Click(D + "HpDown");
		Assert.Equal(0, GameManager.Humans()[0].HP);
		Player.Click(D + "Recovery");
		Assert.Equal(15, GameManager.Humans()[0].HP);

		Player.Click(D + "AllOpen");
		// AllOpen unlocks every chapter but leaves chapter 2, set to Clear above, as cleared.
		Assert.Contains("ProgressText: 0章:解放\\n1章:解放\\n2章:クリア\\n3章:解放", Player.Screen());

		// DataDelete also closes the panel, and the saved progress goes back to Lock.
		Player.Click(D + "DataDelete");
		Assert.DoesNotContain(D, Player.Screen());
		Assert.Equal(P.Lock, Saved.StageArray[1].Progress);
	}
}

/*
 * Boots MainScene, moves GameData from the title to the game scene, then starts effects through
 * SceneManagerBase and UICtrl and times them with Player.Wait. Rising text effects are found as
 * clones under the ValueEffect object of the UI canvas. OnGUI effects are found in the GUI.Drawn
 * records by texture name.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// The rising text effects (ValueTextCtrl) and UICtrl's effects drawn in OnGUI.
public class TextEffectTests : World
{
	const string Parent = "UIPac/MainCanvas/ValueEffect";

	/// <summary>
	/// 3 s to boot, then 4 s for the change to the game scene.
	/// </summary>
	GameData StartGame()
	{
		Player.Start("MainScene");
		Player.Wait(3);
		SingletonMonoBehaviour<GameData>.Instance.ChageScneFromID(GameScreenType.TITLE, GameScreenType.GAME);
		Player.Wait(4);
		return SingletonMonoBehaviour<GameData>.Instance;
	}

	/// <summary>
	/// Returns null when the texture was not drawn, and SingleOrDefault throws if it was drawn more
	/// than once.
	/// </summary>
	static GUIDraw Drawn(string texture) { return GUI.Drawn.SingleOrDefault(d => d.Text == texture); }

	[Fact]
	public void ValueEffectRisesFadesAndIsRemovedAfterFiveSeconds()
	{
		StartGame().GetGameSceneManager().SetValueEffect(1234567, false);
		// The value is shown with a plus sign and thousands separators.
		Assert.Contains(Parent + "/ValueTextEffect(Clone): +1,234,567", Player.Screen());
		Transform fx = Runner.Find(Parent).transform.GetChild(0);

		Player.Wait(2.5f);
		// Halfway through its five seconds the text has risen about 100 and its alpha is about
		// 0.5.
		Assert.InRange(fx.localPosition.y, 95f, 105f);
		Assert.InRange(fx.GetComponent<Text>().color.a, 0.45f, 0.55f);
		Player.Wait(2.6f);
		// Unity's == treats a destroyed object as null.
		Assert.True(fx == null);
	}

	[Fact]
	public void SecondLookAndMessagesLastTenSecondsAndMessagesAreYellow()
	{
		SceneManagerBase smb = StartGame().GetGameSceneManager();
		// Look 1 uses the ValueTextEffect2 prefab. It and the yellow message both last ten
		// seconds, so both are still there at 9.5 s and gone by 10.1 s.
		smb.SetValueEffect(5, true, 1);
		smb.SetMassageEffect("やった", true);
		Transform value = Runner.Find(Parent + "/ValueTextEffect2(Clone)").transform;
		Transform msg = Runner.Find(Parent + "/ValueTextEffect(Clone)").transform;
		Assert.Equal(new Color(1, 0.8666667f, 0.03921569f, 1), msg.GetComponent<Text>().color);
		Assert.InRange(msg.localPosition.x, -100f, 100f);

		Player.Wait(9.5f);
		Assert.Contains(Parent + "/ValueTextEffect2(Clone): +5", Player.Screen());
		Assert.Contains(Parent + "/ValueTextEffect(Clone): やった", Player.Screen());
		Player.Wait(0.6f);
		Assert.True(value == null && msg == null);
	}

	[Fact]
	public void LineAndMessageEffectsAreDrawnForTheirTime()
	{
		UICtrl ui = StartGame().GetUICtrl();
		ui.StartLineEffect(0);
		ui.StartMassageEffect(1);
		Player.Frame();
		// Line effect 0 is drawn at scale 3 and is gone by 0.75 s. Message 1 is at half alpha at
		// 5.5 s and gone by 6.1 s.
		Assert.Equal(new Vector2(3, 3), Drawn("line_effect").Scale);
		Assert.InRange(Drawn("line_effect").Color.a, 0.9f, 1f);
		Player.Wait(0.75f);
		Assert.Null(Drawn("line_effect"));
		Player.Wait(4.75f);
		Assert.InRange(Drawn("massage01").Color.a, 0.45f, 0.55f);
		Player.Wait(0.6f);
		Assert.Null(Drawn("massage01"));
	}

	[Fact]
	public void ShortLineAtAPointAndMessageHiddenAtOnceAndDrawnInPause()
	{
		GameData gd = StartGame();
		UICtrl ui = gd.GetUICtrl();
		ui.StartLineEffect(new Vector2(0.25f, 0.5f));
		Player.Frame();
		Rect r = Drawn("line_effect").Position;
		// The point is given as fractions of the screen: 0.25 × 640 = 160 and 0.5 × 1136 = 568.
		Assert.Equal(new Vector2(160, 568), r.center);
		ui.StartLineEffect(2);
		Player.Wait(0.2f);
		// Line effect 2 is already over after 0.2 s.
		Assert.Null(Drawn("line_effect"));

		ui.StartMassageEffect(0);
		// While paused, the running message is still drawn but the new line effect is not.
		gd.SetPause(true);
		ui.StartLineEffect(1);
		Player.Frame();
		Assert.NotNull(Drawn("massage00"));
		Assert.Null(Drawn("line_effect"));
		// -1 hides the message on the next frame.
		ui.StartMassageEffect(-1);
		Player.Frame();
		Assert.Null(Drawn("massage00"));
	}
}

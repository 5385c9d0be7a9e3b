using UnityEngine;
using Xunit;

/// Mouse input through InputCtrl, the touch effect unit and the line effect.
public class TouchEffectTests : GamePlay
{
	InputCtrl StartMain()
	{
		Player.Start("MainScene");
		Player.Wait(3);
		return SingletonMonoBehaviour<GameData>.Instance.GetInputCtrl();
	}

	[Fact]
	public void TapInTheGameShowsTheTouchEffectWhichFadesAndRemovesItself()
	{
		// room 3 shows the camera item, whose name is also the game camera's
		EnterGame();
		Tap("Room00/ToRoom03", 1);
		Player.Touch(320, 500);
		Player.Release(320, 500);
		Player.Frame();
		GameObject eff = Runner.Find("SCREEN2D/SystemEffect/EF_TOUCH_POINT");
		SpriteRenderer sr = eff.GetComponent<SpriteRenderer>();

		Player.Wait(0.2f);
		Assert.Equal("goal_point_eff", sr.sprite.name);
		Assert.InRange(sr.color.a, 0.1f, 0.9f);
		Assert.True(eff.transform.localScale.x > 0.25f);
		Player.Wait(0.5f);
		Assert.True(eff == null);
	}

	[Fact]
	public void MouseInputBecomesTouchTouchUpDoubleTapAndSwipe()
	{
		InputCtrl input = StartMain();
		Player.Touch(100, 100);
		Assert.Equal(InputCtrl.TouchStatus.TOUCH, input.GetTouchStatus());
		Player.Frame();
		Assert.Equal(InputCtrl.TouchStatus.NULL, input.GetTouchStatus());
		Player.Release(100, 100);
		Assert.Equal(InputCtrl.TouchStatus.TOUCHUP, input.GetTouchStatus());
		Assert.Equal(new Vector2(100, 100), input.GetToutchPos());

		// a second touch within 0.3 s is a double tap, and its release is no tap
		Player.Touch(100, 100);
		Assert.Equal(InputCtrl.TouchStatus.DOUBLETAP, input.GetTouchStatus());
		Player.Release(100, 100);
		Assert.Equal(InputCtrl.TouchStatus.NULL, input.GetTouchStatus());

		// a drag of more than 15 is a swipe; its move is the last position minus the new one
		Player.Wait(0.5f);
		Player.Touch(100, 100);
		Player.Move(100, 80);
		Assert.Equal(InputCtrl.TouchStatus.SWAIP, input.GetTouchStatus());
		Assert.Equal(new Vector2(0, 20), input.GetMoveVec());
		Player.Release(100, 80);
		Assert.Equal(InputCtrl.TouchStatus.NULL, input.GetTouchStatus());

		// a slow drag is a swipe too once it is more than 15 from where it began
		Player.Wait(0.5f);
		Player.Touch(100, 100);
		Player.Move(100, 90);
		Player.Move(100, 80);
		Assert.Equal(new Vector2(0, 10), input.GetMoveVec());
		Player.Release(100, 80);
		Assert.Equal(InputCtrl.TouchStatus.NULL, input.GetTouchStatus());

		// a touch held past 0.3 s and released is a tap again
		Player.Wait(0.5f);
		Player.Touch(100, 100);
		Player.Wait(0.5f);
		Player.Release(100, 100);
		Assert.Equal(InputCtrl.TouchStatus.TOUCHUP, input.GetTouchStatus());
	}

	[Fact]
	public void LineEffectIsACreatedUnitThatKeepsPlaying()
	{
		StartMain();
		SingletonMonoBehaviour<GameData>.Instance.StartLineEffect(Vector3.zero);
		Player.Wait(2);
		GameObject eff = Runner.Find("SCREEN2D/SystemEffect/EF_CONLINE");
		Assert.Equal("line_effect", eff.GetComponent<SpriteRenderer>().sprite.name);
		Assert.True(eff.GetComponent<UnitEffectCtrl>().DoAnime());
	}
}

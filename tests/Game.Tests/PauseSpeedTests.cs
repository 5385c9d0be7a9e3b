/*
 * Checks GameData's pause and triple speed from the main scene. The touch effect that a tap spawns
 * serves as a unit whose updates the pause must stop. Pause only takes hold in the game scene, and
 * leaving that scene ends it.
 */
using UnityEngine;
using Xunit;

/// SetPause (AnimCharaCtrl's pause and resume of the started units) and SetGameSpeed3X.
public class PauseSpeedTests : World
{
	GameData StartMain()
	{
		Player.Start("MainScene");
		Player.Wait(3);
		return SingletonMonoBehaviour<GameData>.Instance;
	}

	/// <summary>
	/// Taps a fixed point, waits two frames for the effect to spawn and returns it.
	/// </summary>
	GameObject Tap()
	{
		Player.Touch(320, 568);
		Player.Release(320, 568);
		Player.Frame();
		Player.Frame();
		return Runner.Find("SCREEN2D/SystemEffect/EF_TOUCH_POINT");
	}

	[Fact]
	public void PauseInTheGameSceneHoldsTheUnitsUntilResumed()
	{
		GameData gd = StartMain();
		gd.ChageScneFromID(GameScreenType.TITLE, GameScreenType.GAME);
		Player.Wait(4);
		GameObject eff = Tap();
		SpriteRenderer sr = eff.GetComponent<SpriteRenderer>();

		gd.SetPause(true);
		float alpha = sr.color.a;
		Assert.False(eff.GetComponent<UnitEffectCtrl>().enabled);
		Tap();
		// A tap during pause spawns no second effect.
		Assert.Equal(1, Runner.Find("SCREEN2D/SystemEffect").transform.childCount);
		Player.Wait(1);
		Assert.Equal(alpha, sr.color.a);

		gd.SetPause(false);
		Assert.True(eff.GetComponent<UnitEffectCtrl>().enabled);
		Player.Wait(1);
		// After resuming, the effect ends within a second and is destroyed, and Unity's overloaded
		// == makes it equal null.
		Assert.True(eff == null);
	}

	[Fact]
	public void SpeedSetsTheTimeScaleButNotInPauseAndPauseOnlyInTheGameScene()
	{
		GameData gd = StartMain();
		gd.SetPause(true);
		Assert.False(gd.IsPause());

		gd.ChageScneFromID(GameScreenType.TITLE, GameScreenType.GAME);
		Player.Wait(4);
		gd.SetGameSpeed3X(true);
		Assert.Equal(3f, Time.timeScale);
		gd.SetPause(true);
		gd.SetGameSpeed3X(false);
		// Speed changes are ignored during pause, so the flag stays on and the time scale is 3
		// again after resuming.
		Assert.True(gd.GetGameSpeed3X());
		gd.SetPause(false);
		Assert.Equal(3f, Time.timeScale);
		gd.SetGameSpeed3X(false);
		Assert.Equal(1f, Time.timeScale);

		gd.SetPause(true);
		gd.ChageScneFromID(GameScreenType.GAME, GameScreenType.TITLE);
		Player.Wait(4);
		Assert.False(gd.IsPause());	// leaving the game ends its pause
		Assert.True(gd.IsButtonOperation());
	}
}

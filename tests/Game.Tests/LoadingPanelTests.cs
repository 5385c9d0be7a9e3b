/*
 * Builds the loading panel from its prefab under the main scene manager and drives its character
 * animation and percent text directly.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// The loading panel (LoadingAnimeCtrl) made from its prefab by CreatePrefab.
public class LoadingPanelTests : World
{
	[Fact]
	public void StartAnimeMovesTheCharacterUntilFormatAnimeAndTheTextShowsThePercent()
	{
		Player.Start("MainScene");
		SceneManagerBase smb = SingletonMonoBehaviour<GameData>.Instance.GetMaiSceneManager();
		GameObject panel = smb.CreatePrefab(GameParameter.GetUnitPrefabPath(PREFABTYPE.LOADINGANIME), smb.gameObject, "LoadingPanel");
		LoadingAnimeCtrl ctrl = panel.GetComponent<LoadingAnimeCtrl>();
		Transform chara = panel.transform.Find("LoadCharacter");
		Text num = panel.transform.Find("NumText").GetComponent<Text>();
		Assert.False(panel.activeSelf);

		panel.SetActive(true);
		ctrl.StartAnime();
		Player.Wait(1.25f);
		float x = chara.localPosition.x;
		// After 1.25 seconds of StartAnime the character's x lies between -60 and -40, and after
		// FormatAnime it stays there.
		Assert.InRange(x, -60f, -40f);
		ctrl.FormatAnime();
		Player.Wait(1);
		Assert.Equal(x, chara.localPosition.x);

		// the percent text starts off and keeps "0%" until it is shown
		ctrl.SetProgressNum(0.5f);
		Assert.Equal("0%", num.text);
		num.enabled = true;
		// Once enabled, 0.42 shows as 42% while 0.9 already shows as 100%.
		ctrl.SetProgressNum(0.42f);
		Assert.Equal("42%", num.text);
		ctrl.SetProgressNum(0.9f);
		Assert.Equal("100%", num.text);
	}
}

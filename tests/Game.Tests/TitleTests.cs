/*
 * Boots MainScene into the title, then presses the start and stage panel buttons or calls
 * OnButtonEvent directly, and waits for the scene change. The results are read from the loaded
 * scene names, GameData's scene transfer data, the FadeManager and the title canvas instance.
 */
using System.Linq;
using UnityEngine.SceneManagement;
using Xunit;

/// Boot into the title, the title's buttons and the scene change they start.
public class TitleTests : World
{
	const string StartPanel = "TitleCanvas/StartSelectPanel/", StagePanel = "TitleCanvas/StageSelectPanel/";

	static CSceneTransferData Transfer { get { return SingletonMonoBehaviour<GameData>.Instance.GetCSceneTransferData(); } }
	static TitleCanvasCtrl Title { get { return Runner.Find("TitleCanvas").GetComponent<TitleCanvasCtrl>(); } }
	/// <summary>
	/// Names of all loaded scenes, in load order.
	/// </summary>
	static string[] Scenes { get { return SceneManager.GetAllScenes().Select(s => s.name).ToArray(); } }

	void Boot()
	{
		Player.Start("MainScene");
		Player.Wait(3);
	}

	[Fact]
	public void BootShowsTheStartPanelWithTheTitleMusic()
	{
		Boot();
		string screen = Player.Screen();
		Assert.Contains("button: " + StartPanel + "Bt00", screen);
		Assert.Contains("playing: Title ", screen);
		Assert.True(Runner.Visible(Title));
	}

	[Fact]
	public void StageButtonGoesToTheEpisodeOfThatSeriesAndStage()
	{
		Boot();
		Assert.True(Player.Click(StartPanel + "Bt00"));
		Player.Wait(1);
		Assert.True(Player.Click(StagePanel + "IPBt1"));
		Player.Wait(1);
		Assert.True(Player.Click(StagePanel + "StageBt3"));
		Player.Wait(3);
		// The stage button loads EventEpisodeScene beside MainScene and records the series (IP 1)
		// and the stage (3).
		Assert.Equal(new[] { "MainScene", "EventEpisodeScene" }, Scenes);
		Assert.Equal(GameScreenType.EVENT_EP, Transfer.m_ToSceneType);
		Assert.Equal(1, Transfer.m_IPNo);
		Assert.Equal(3, Transfer.m_StageNo);
	}

	[Fact]
	public void LoadGoesToTheGameScene()
	{
		Boot();
		// The start panel keeps its load button (102) disabled, so only the code can press it.
		Title.OnButtonEvent(102);
		Player.Wait(3);
		Assert.Equal(GameScreenType.GAME_LOAD, Transfer.m_ToSceneType);
		Assert.Contains("GameScene", Scenes);
	}

	[Fact]
	public void StartButtonAndUnknownIdReloadTheTitle()
	{
		Boot();
		TitleCanvasCtrl first = Title;
		Assert.True(Player.Click(StartPanel + "StartBt"));
		Player.Wait(3);
		TitleCanvasCtrl second = Title;
		// StartBt destroys the title canvas and loads a new one, and an unknown id does the same.
		Assert.True(first == null && second != null);
		second.OnButtonEvent(999);
		Player.Wait(3);
		Assert.True(second == null && Title != null);
		Assert.Equal(new[] { "MainScene", "TitleScene" }, Scenes);
		Assert.Contains("button: " + StartPanel + "Bt00", Player.Screen());
	}

	[Fact]
	public void SceneChangeFadesOutSwapsTheScenesAndFadesIn()
	{
		Boot();
		Player.Click(StartPanel + "Bt00");
		Player.Wait(1);
		Player.Click(StagePanel + "StageBt0");
		Player.Wait(0.4f);
		// At 0.4 s the fade is still running and the scenes are not yet swapped, and 2.5 s later
		// both are done.
		Assert.True(SingletonMonoBehaviour<FadeManager>.Instance.IsFade());
		Assert.Equal(new[] { "MainScene" }, Scenes);
		Player.Wait(2.5f);
		Assert.False(SingletonMonoBehaviour<FadeManager>.Instance.IsFade());
		Assert.Equal(new[] { "MainScene", "EventEpisodeScene" }, Scenes);
		Player.Click("EventEpisodeCanvas/EventEpPanel/NextBt");
		// NextBt sets GAME as the next scene.
		Assert.Equal(GameScreenType.GAME, Transfer.m_ToSceneType);
	}
}

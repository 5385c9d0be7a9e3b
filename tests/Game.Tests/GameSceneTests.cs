/*
 * Gives game screen tests a base of paths and shortcuts: properties reading the game canvas, save,
 * life and active room, plus Tap for spots in the room scroll and Press for buttons on the main
 * canvas. GameSceneTests plays single mechanics from EnterGame: life costs, messages that block
 * taps, item selection and use, going back by button or swipe, and panels that block going back.
 * Life starts at 40, each accepted room tap costs one, a hint costs five and the point panel's ad
 * adds ten.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// The game screen (GameScene) in play: its start, tap spots, rooms and panels.
public abstract class GamePlay : World
{
	/// <summary>
	/// Rooms is the scroll holding every room's tap spots; Msg ends with the dump's label
	/// separator, so Msg plus a text matches the message window's line.
	/// </summary>
	protected const string Canvas = "UIPac/MainCanvas/", Rooms = Canvas + "BGCtrlPanel/Scroll/";
	protected const string Back = Canvas + "BGCtrlPanel/ZoomUIPanel/BackBt", Msg = Canvas + "DisplayManager/MassagePanel/Txt: ";

	protected static GameCanvasCtrl Game { get { return SingletonMonoBehaviour<GameData>.Instance.GetGameGameCanvasCtrl(); } }
	protected static SaveLoadData100 Save { get { return SingletonMonoBehaviour<GameData>.Instance.GetSaveLoadData(); } }
	protected static int Life { get { return Save.GetCountData().GetLife(); } }
	protected static int Room { get { return Game.GetActiveRoomNo(); } }
	/// <summary>
	/// Items of story 0 by id; in these tests 0 is the card, 1 the camera and 3 the DVD.
	/// </summary>
	protected static SaveLoadData100.CItemData Item(int id) { return Save.GetItemData(0, id); }
	protected static GameObject Obj(string path) { return Game.transform.Find(path).gameObject; }
	/// <summary>
	/// Takes the last line starting with "played: " and returns its second word; for "played: SE_04
	/// (volume 0.85)" that is SE_04. Last throws when no such line is on screen.
	/// </summary>
	protected static string LastPlayed(string screen) { return screen.Split('\n').Last(l => l.StartsWith("played: ")).Split(' ')[1]; }

	/// The shortest way in: the scene change that the episode screen's button asks for.
	protected void EnterGame()
	{
		Player.Start("MainScene");
		Player.Wait(3);
		// Skips title and stage select by asking for the title to game change directly; the waits
		// cover boot and the scene transition.
		SingletonMonoBehaviour<GameData>.Instance.ChageScneFromID(GameScreenType.TITLE, GameScreenType.GAME);
		Player.Wait(4);
	}

	/// <summary>
	/// Player.Click returns false when nothing clickable is at the path, so a missing or blocked
	/// spot fails at once.
	/// </summary>
	protected void Tap(string spot, float wait = 0) { Assert.True(Player.Click(Rooms + spot)); Player.Wait(wait); }
	protected void Press(string button, float wait = 0) { Assert.True(Player.Click(Canvas + button)); Player.Wait(wait); }
}

public class GameSceneTests : GamePlay
{
	/// <summary>
	/// Drags at a fixed x from y 500 to 500 minus down; here 100 goes back a room, while 50 and
	/// -100 do not.
	/// </summary>
	void Swipe(float down) { Player.Touch(320, 500); Player.Move(320, 500 - down); Player.Release(320, 500 - down); Player.Wait(1); }

	[Fact]
	public void TheGameStartsInRoom0WithFullLifeAndTheStoryReset()
	{
		Player.Start("MainScene");
		Player.Wait(3);
		// Story state is dirtied before the game starts, so the checks below show that starting
		// from the stage button resets it.
		Save.GetStoryData(0).m_ActiveRoomNo = 5;
		Save.GetStoryData(0).m_FlagArry[1] = 3;
		Item(1).m_GetFg = true;
		Item(8).m_MapViewFg = true;
		Player.Click("TitleCanvas/StartSelectPanel/Bt00");
		Player.Wait(1);
		Player.Click("TitleCanvas/StageSelectPanel/StageBt0");
		Player.Wait(4);
		Player.Click("EventEpisodeCanvas/EventEpPanel/NextBt");
		Player.Wait(4);

		string screen = Player.Screen();
		Assert.Contains(Canvas + "Life: 40 / 40", screen);
		Assert.Contains("button: " + Rooms + "Room00/ToRoom06", screen);
		Assert.DoesNotContain("Room05/", screen);
		Assert.DoesNotContain("BackBt", screen);
		Assert.Equal(0, Room);
		Assert.Equal(0, Save.GetStoryData(0).m_FlagArry[1]);
		Assert.False(Item(1).m_GetFg || Obj("ItemBar/Camera").activeSelf);
		Assert.False(Item(0).m_MapViewFg || Item(8).m_MapViewFg);
		Assert.False(Obj("BGCtrlPanel/Scroll/Room02/Card").activeSelf || Obj("BGCtrlPanel/Scroll/Room05/TVNumber").activeSelf);
		Assert.True(Obj("BGCtrlPanel/Scroll/Room03/Camera").activeSelf);
	}

	[Fact]
	public void TapSpotsRunTheStoryEventsOfTheirRoom()
	{
		EnterGame();
		Tap("Room00/ToRoom02", 1);
		string screen = Player.Screen();
		Assert.Equal(2, Room);
		Assert.Equal(39, Life);
		Assert.Contains("button: " + Rooms + "Room02/Picture", screen);
		Assert.DoesNotContain("Room00", screen);
		Assert.Equal("SE_04", LastPlayed(screen));

		Tap("Room02/Picture", 2.5f);
		Assert.Contains(Msg + "絵がグラグラしていてる。", Player.Screen());
		Assert.Equal(1, Game.GetStoryFlag(1));
		Player.Wait(1);
		Assert.DoesNotContain(Msg, Player.Screen());

		Tap("Room02/ToRoom08", 1);
		Tap("Room08/Cabinet");
		screen = Player.Screen();
		Assert.Contains(Msg + "ＤＶＤゲット！\\n中には何が入ってるんだ？\\n", screen);
		Assert.Equal("SE_06", LastPlayed(screen));
		Assert.True(Item(3).m_GetFg && !Item(3).m_MapViewFg);
		Player.Wait(1);
		Assert.False(Obj("BGCtrlPanel/Scroll/Room08/DVD").activeSelf);
		Assert.Contains("button: " + Canvas + "ItemViewPanel/DVD", Player.Screen());
		// 36 is 40 less four accepted taps: room 2, the picture, room 8 and the cabinet.
		Assert.Equal(36, Life);
	}

	[Fact]
	public void ATapWaitsForTheMessageAndWithoutLifeOpensThePointPanel()
	{
		EnterGame();
		Tap("Room00/ToRoom02", 1);
		Tap("Room02/Picture");
		// This tap comes while the first message is still open, so it runs no event and costs
		// nothing: the flag stays 1 and life 38.
		Tap("Room02/Picture");
		Assert.Equal(1, Game.GetStoryFlag(1));
		Assert.Equal(38, Life);

		Player.Wait(3.5f);
		Save.GetCountData().SetLife(0);
		// With no life a tap runs no event and opens the point panel instead.
		Tap("Room02/Picture", 0.5f);
		Assert.Equal(1, Game.GetStoryFlag(1));
		Assert.Equal(0, Life);
		Assert.Contains("button: " + Canvas + "PointCMPanel/PlayCMBtn", Player.Screen());
	}

	[Fact]
	public void TheEscapeLineStaysThroughTheMoveAndClosesAfterHalfTheTime()
	{
		EnterGame();
		Tap("Room00/ToRoom06", 1);
		Game.SetStoryFlag(99, 1);
		Player.Screen();
		Tap("Room06/Door");
		Assert.Equal(new[] { "SE_08", "SE_04" }, Player.Screen().Split('\n').Where(l => l.StartsWith("played: ")).Select(l => l.Split(' ')[1]));
		Game.DoMassage("あ");	// a line that closes on a move is dropped during one
		Player.Wait(1);
		Assert.Equal(11, Room);
		Assert.Contains(Msg + "よし、脱出だ！", Player.Screen());
		Player.Wait(1);
		Assert.False(Game.m_MassagePanel.IsActive());
	}

	[Fact]
	public void ItemBoxesShowGotItemsSelectOrOpenThemAndCloseOnDelete()
	{
		EnterGame();
		Tap("Room00/ToRoom03", 1);
		Tap("Room03/Camera/Take", 3.5f);
		Assert.True(Obj("ItemBar/Camera").activeSelf);
		Assert.False(Obj("ItemBar/Card").activeSelf);
		Assert.True(Obj("ItemViewPanel/Camera/State0").activeSelf);
		Assert.False(Obj("ItemViewPanel/Card").activeSelf);

		Press("ItemViewPanel/Camera", 3.5f);
		Assert.Equal(1, Item(1).m_Fg);
		// Pressing the camera in the item view sets its m_Fg to 1, shown by State1 replacing
		// State0.
		Assert.True(Obj("ItemViewPanel/Camera/State1").activeSelf && !Obj("ItemViewPanel/Camera/State0").activeSelf);

		Game.DoItemGetEvent(0);
		Player.Wait(0.5f);
		Assert.True(Obj("ItemBar/Card").activeSelf && Obj("ItemViewPanel/Card").activeSelf);
		Press("ItemBar/UnselectBt");
		Press("ItemBar/Camera", 0.5f);
		Assert.True(Obj("ItemViewPanel/Camera").activeSelf && !Obj("ItemViewPanel/Card").activeSelf);
		// Pressing the camera in the bar with nothing selected opens its view without selecting
		// it, while pressing the card selects id 0.
		Assert.Equal(-1, Game.GetSelectItemID());
		Press("ItemBar/Card");
		Assert.Equal(0, Game.GetSelectItemID());

		Press("ItemViewPanel/Camera", 0.5f);
		// Pressing the camera with the card selected uses the card up: m_DeleteFg is set, the card
		// leaves the bar and the camera shows State2.
		Assert.True(Item(0).m_DeleteFg);
		Assert.False(Obj("ItemBar/Card").activeSelf);
		Assert.True(Obj("ItemViewPanel/Camera/State2").activeSelf);
	}

	[Fact]
	public void TheBackButtonAndADownSwipeReturnToTheBackRoom()
	{
		EnterGame();
		Assert.False(Player.Click(Back));
		Swipe(100);
		Assert.Equal(0, Room);
		Tap("Room00/ToRoom02", 1);
		Tap("Room02/ToRoom08", 1);
		Assert.True(Player.Click(Back));
		Player.Wait(1);
		Assert.Equal(2, Room);
		Swipe(50);
		Swipe(-100);
		Assert.Equal(2, Room);
		Swipe(100);
		Assert.Equal(0, Room);
	}

	[Fact]
	public void NoGoingBackWhileTheItemPointOrHintPanelIsOpen()
	{
		EnterGame();
		Tap("Room00/ToRoom02", 1);
		// Each pair is an opener and a closer; while that panel is open neither back nor a swipe
		// leaves room 2, so the Back click's result is not asserted.
		foreach (string[] panel in new[] { new[] { "ItemBt", "ItemViewPanel/CloseBt" }, new[] { "DebugBt9998", "PointCMPanel/ExitCMBtn" }, new[] { "HintBt", "HintPanel/ExitBtn" } })
		{
			Press(panel[0], 0.5f);
			Player.Click(Back);
			Player.Wait(1);
			Swipe(100);
			Assert.Equal(2, Room);
			Press(panel[1], 0.5f);
		}
		Assert.True(Player.Click(Back));
		Player.Wait(1);
		Assert.Equal(0, Room);
	}

	[Fact]
	public void AHintCostsFiveLifeOrOpensThePointPanelWhichAddsTen()
	{
		EnterGame();
		Press("HintBt", 0.5f);
		Press("HintPanel/HintBtn");
		string screen = Player.Screen();
		Assert.Equal(35, Life);
		Assert.Contains("button: " + Canvas + "HintPanel/OKBtn", screen);
		Assert.DoesNotContain("HintPanel/HintBtn", screen);
		Assert.Equal("HintBG1", Game.m_HintPanel.bgImg.sprite.name);
		Assert.Equal("SE_06", LastPlayed(screen));
		Press("HintPanel/OKBtn", 0.5f);
		Assert.False(Game.m_HintPanel.IsActive());

		// With 4 life, less than a hint's five, the hint button stays and the point panel opens;
		// playing its ad gives 4 + 10 = 14.
		Save.GetCountData().SetLife(4);
		Press("HintBt", 0.5f);
		Press("HintPanel/HintBtn", 0.5f);
		Assert.Equal(4, Life);
		Assert.Contains("button: " + Canvas + "HintPanel/HintBtn", Player.Screen());
		Press("PointCMPanel/PlayCMBtn", 0.5f);
		screen = Player.Screen();
		Assert.Equal(14, Life);
		Assert.Contains("SubUIPac/MainCanvas/FullScreenAdPanel/Label: 動画広告", screen);
		Assert.Contains("button: " + Canvas + "PointCMPanel/OKBtn", screen);
		Assert.DoesNotContain("PlayCMBtn", screen);
		Press("PointCMPanel/OKBtn", 0.5f);
		Assert.False(Game.m_PointCMPanel.IsActive());
	}

	[Fact]
	public void TheOtherButtonsOpenAndCloseTheirPanelsAndLeaveForTheTitle()
	{
		EnterGame();
		Image window = Game.m_MassagePanel.GetComponent<Image>();
		window.color = new Color(1, 1, 1, 0.5f);	// a see-through message window keeps its alpha
		Game.m_MassagePanel.IntitWindow(PanelWindowCtrl.OpneAnimeType.Alpha);
		Press("DebugBt9995", 0.5f);
		Assert.Contains(Msg + "テスト台詞\\nあいうえお", Player.Screen());
		Press("DisplayManager/MassagePanel/CloseBt", 0.5f);
		Assert.DoesNotContain(Msg, Player.Screen());
		Press("DebugBt9995", 0.5f);
		Assert.Equal(0.5f, window.color.a);
		Press("DisplayManager/MassagePanel/CloseBt", 0.5f);
		Press("DebugBt9996", 0.5f);
		Assert.True(Game.m_ItemViewPanel.IsDisp());
		Press("DebugBt9998", 0.5f);
		Assert.True(Game.m_PointCMPanel.IsDisp());
		Press("DebugBt9997", 0.5f);
		Assert.True(SingletonMonoBehaviour<GameData>.Instance.GetGameSubUICanvasCtrl().m_NoticePanel.IsDisp());

		Game.SetSelectItemData(1);
		Press("ItemBar/UnselectBt");
		Assert.Equal(-1, Game.GetSelectItemID());

		// The title button leaves the game scene: after four seconds the title canvas exists and
		// UIPac is gone.
		Press("TitleBt", 4);
		Assert.NotNull(Runner.Find("TitleCanvas"));
		Assert.Null(Runner.Find("UIPac"));
	}
}

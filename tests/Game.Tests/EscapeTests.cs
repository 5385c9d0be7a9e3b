/*
 * Plays the escape room through simulated room taps and canvas button presses, then checks the
 * screen dump, story flags, life and the last sound played. One test walks every room in order
 * until the dial lock opens and the exit leads to the ending episode. The other sets the clue
 * items directly to find when the lock accepts a combination. The fixed waits after steps let
 * messages and zoom views finish before the next click.
 */
using UnityEngine;
using Xunit;

/// The escape room of story 000 from room 0 to the ending, and its dial lock.
public class EscapeTests : GamePlay
{
	const string View = "ItemViewPanel/";

	/// <summary>
	/// Each call taps one dial of the lock times times; ten taps bring a dial back to where it
	/// started, as dial 1 shows below.
	/// </summary>
	void Dial(int no, int times) { for (int i = 0; i < times; i++) Tap("Room10/Dial" + no); }

	[Fact]
	public void TheWholeEscapeEndsOnTheEndingEpisode()
	{
		EnterGame();
		Tap("Room00/ToRoom02", 1);
		for (int i = 0; i < 6; i++) Tap("Room02/Picture", 3.5f);
		Tap("Room02/Card/Take", 3.5f);
		Press(View + "CloseBt", 0.5f);
		Press("BGCtrlPanel/ZoomUIPanel/BackBt", 1);

		Tap("Room00/ToRoom03", 1);
		Tap("Room03/Camera/Take", 3.5f);
		Press(View + "Camera", 3.5f);
		Press("ItemBar/Card");
		Press(View + "Camera", 3.5f);
		Press(View + "Camera");
		Assert.Contains(Msg + "え〜と、数字の２？", Player.Screen());
		Player.Wait(3.5f);
		Press(View + "CloseBt", 0.5f);
		Press("BGCtrlPanel/ZoomUIPanel/BackBt", 1);

		Tap("Room00/ToRoom04", 1);
		Tap("Room04/Bookshelf", 3.5f);
		for (int i = 0; i < 4; i++) Press(View + "Book", 3.5f);
		Press(View + "CloseBt", 0.5f);
		Press("BGCtrlPanel/ZoomUIPanel/BackBt", 1);

		Tap("Room00/ToRoom01", 1);
		Tap("Room01/ToRoom07", 1);
		Tap("Room07/Cord", 3.5f);
		Tap("Room07/Outlet", 3.5f);
		Tap("Room07/Cord", 3.5f);
		Press("BGCtrlPanel/ZoomUIPanel/BackBt", 1);
		Press("ItemBar/Money");
		Tap("Room01/Copier", 3.5f);
		Tap("Room01/Copier", 3.5f);
		Press(View + "CloseBt", 0.5f);
		Press("BGCtrlPanel/ZoomUIPanel/BackBt", 1);

		Tap("Room00/ToRoom02", 1);
		Tap("Room02/ToRoom08", 1);
		Tap("Room08/Cabinet", 3.5f);
		Press(View + "CloseBt", 0.5f);
		Press("BGCtrlPanel/ZoomUIPanel/BackBt", 1);
		Press("BGCtrlPanel/ZoomUIPanel/BackBt", 1);
		Tap("Room00/ToRoom05", 1);
		Press("ItemBar/DVD");
		Tap("Room05/TV", 3.5f);
		Tap("Room05/TV", 3.5f);
		Press("BGCtrlPanel/ZoomUIPanel/BackBt", 1);

		Tap("Room00/ToRoom06", 1);
		Tap("Room06/DialLock", 1);
		// Dial 1 is left at 0, dial 2 gets three steps and dial 3 two, giving the combination 0,
		// 3, 2 that the asserts read back.
		Dial(2, 3);
		Dial(3, 2);
		string screen = Player.Screen();
		Assert.Contains(Rooms + "Room10/Dial1Number/0: 0", screen);
		Assert.Contains(Rooms + "Room10/Dial2Number/3: 3", screen);
		Assert.Contains(Rooms + "Room10/Dial3Number/2: 2", screen);
		Assert.Contains(Msg + "よし、鍵が開いたぞ！", screen);
		Assert.Equal(1, Game.GetStoryFlag(99));

		Player.Wait(3.5f);
		Press("BGCtrlPanel/ZoomUIPanel/BackBt", 1);
		Tap("Room06/Door", 2);
		Tap("Room11/Exit");
		screen = Player.Screen();
		Assert.Contains(Msg + "やったー！脱出成功！", screen);
		Assert.Equal("JIN_02", LastPlayed(screen));
		// Reaching 4 from the full 40 matches one life for each of the 29 room taps outside the
		// lock and each of the 7 presses on an item in the item view; dial taps cost nothing.
		Assert.Equal(4, Life);

		Player.Wait(6);
		Assert.Equal(GameScreenType.EVENT_EP_ED, SingletonMonoBehaviour<GameData>.Instance.GetCSceneTransferData().m_ToSceneType);
		Assert.Contains("Txt00: なんじゃそりゃー！", Player.Screen());
	}

	[Fact]
	public void DialsAreFreeWrapPastNineAndOpenOnlyOnceTheCluesAreFound()
	{
		EnterGame();
		Tap("Room00/ToRoom06", 1);
		Tap("Room06/DialLock", 1);
		Dial(2, 3);
		Dial(3, 2);
		Dial(1, 10);
		string screen = Player.Screen();
		// 38 is 40 less the move to room 6 and the tap on the lock, so the fifteen dial taps were
		// free.
		Assert.Equal(38, Life);
		Assert.Equal(0, Game.GetStoryFlag(99));
		Assert.Contains(Rooms + "Room10/Dial1Number/0: 0", screen);
		Assert.Equal("SE_05", LastPlayed(screen));

		// the camera's 2, the copied 0 and the TV's 3
		Item(1).m_Fg = 2;
		Item(6).m_GetFg = true;
		Item(8).m_MapViewFg = true;
		// Nine more steps take dial 3 from 2 to 11, which wraps to 1, so the lock stays shut even
		// with the clues set; one more step brings it back to 2 and opens it.
		Dial(3, 9);
		Assert.Equal(0, Game.GetStoryFlag(99));
		Dial(3, 1);
		Assert.Equal(1, Game.GetStoryFlag(99));
		Assert.Equal("SE_07", LastPlayed(Player.Screen()));
		Dial(1, 1);
		Assert.Equal(0, Game.GetStoryFlag(11));
	}
}

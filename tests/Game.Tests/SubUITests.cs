/*
 * Boots MainScene and drives the sub UI by clicking paths under its main canvas, waiting one
 * second after each press so that panels finish opening or closing. Results are checked on
 * GameSubUICanvasCtrl's panels and blockers, GameData's volumes and flags, the rendered screen,
 * and the files written into the test's data folder. Notices and the full-screen ad are also
 * opened directly through OpenWindow with a type or flag.
 */
using System.IO;
using UnityEngine;
using Xunit;

/// The sub UI's panels and blockers, the sound slider, notices, the accounting panel and the
/// full-screen ad panel.
public class SubUITests : World
{
	const string Sub = "SubUIPac/MainCanvas/";

	/// <summary>
	/// Both properties are looked up on every access, because each test boots a new player.
	/// </summary>
	static GameData Data { get { return SingletonMonoBehaviour<GameData>.Instance; } }
	static GameSubUICanvasCtrl SubUI { get { return Data.GetGameSubUICanvasCtrl(); } }

	void Boot()
	{
		Player.Start("MainScene");
		Player.Wait(3);
	}

	void Press(string path)
	{
		// Click returns false when the path hits nothing, which fails the test.
		Assert.True(Player.Click(Sub + path));
		Player.Wait(1);
	}

	[Fact]
	public void PanelsOpenAndCloseWithTheirBlockers()
	{
		// m_SaveDataFg is set before boot so that closing the options writes savedata.dat under
		// DataPath.
		GameData.m_SaveDataFg = true;
		Boot();
		Press("OptionBt");
		Assert.True(SubUI.m_OptionPanel.IsDisp() && SubUI.m_InputblockPanel.activeSelf);
		Press("StatusBt");
		// While the options are open the input blocker is up, and the Status button does not open
		// its panel.
		Assert.False(SubUI.m_StatusPanel.IsActive());

		string save = Path.Combine(DataPath, "savedata", "savedata.dat");
		Assert.False(File.Exists(save));
		Press("OptionPanel/CloseBt");
		Assert.False(SubUI.m_OptionPanel.IsActive());
		Assert.True(File.Exists(save));
		// Closing the options also brings up the full-screen ad panel.
		Assert.Contains(Sub + "FullScreenAdPanel/Label: インタースティシャル広告", Player.Screen());

		Press("ShopBt");
		// One press on the input blocker closes both the accounting panel and the ad panel and
		// clears m_OpenSubWindowFg.
		Press("InputblockPanel");
		Assert.False(SubUI.m_FullScreenAdPanel.IsActive() || SubUI.m_AccountingPanel.IsActive());
		Assert.False(SubUI.m_InputblockPanel.activeSelf || Data.m_OpenSubWindowFg);

		Press("OptionBt");
		foreach (int i in new[] { 4, 5, 6 }) Press("OptionPanel/URLBt" + i);
		// Each of the three URL buttons opens the same address, recorded in
		// Application.OpenedURLs.
		Assert.Equal(new[] { "http://www.google.co.jp", "http://www.google.co.jp", "http://www.google.co.jp" }, Application.OpenedURLs);
	}

	[Fact]
	public void SoundSliderTurnsSoundOffAndBack()
	{
		Boot();
		Press("OptionBt");
		// Slider 0 mutes both BGM and SE while the title music keeps playing at volume 0. Slider 1
		// sets both to 0.85, not 1.
		Assert.True(Player.Slide(Sub + "OptionPanel/SoundSlider", 0));
		Assert.Equal(0f, Data.GetBGMVolume());
		Assert.Equal(0f, Data.GetSEVolume());
		Assert.Contains("playing: Title (volume 0)", Player.Screen());
		Assert.True(Player.Slide(Sub + "OptionPanel/SoundSlider", 1));
		Assert.Equal(0.85f, Data.GetBGMVolume());
		Assert.Equal(0.85f, Data.GetSEVolume());
	}

	[Fact]
	public void EachNoticeTypeShowsItsTexts()
	{
		// Title and body fragments for each notice type. NULL, CommunicationError and TAP share
		// texts, and SENDEVENTTYPE_NULL shares LOGINBOURNUS_TW's.
		var texts = new (UIWndNoticeEventType type, string title, string body)[]
		{
			(UIWndNoticeEventType.NULL, "通信エラーです", "回線状態"),
			(UIWndNoticeEventType.CommunicationError, "通信エラーです", "回線状態"),
			(UIWndNoticeEventType.TAP, "通信エラーです", "回線状態"),
			(UIWndNoticeEventType.TwFollowError, "Twitter", "フォローできませんでした"),
			(UIWndNoticeEventType.TwPinError, "Twitter", "PIN認証に失敗しました"),
			(UIWndNoticeEventType.TW_LOGIN, "Twitter", "ログイン登録"),
			(UIWndNoticeEventType.TW_SEND, "Twitter", "メッセージの送信"),
			(UIWndNoticeEventType.TW_FORRO, "Twitter", "フォローありがとう"),
			(UIWndNoticeEventType.SLOT, "ボーナス", "ボーナスを"),
			(UIWndNoticeEventType.LELVEUPBOURNUS, "レベルアップボーナス", "プレイヤーレベル"),
			(UIWndNoticeEventType.EXPMAX, "最高の栄誉", "「BJマスター +」"),
			(UIWndNoticeEventType.INSTALLBORNUS, "インストールボーナス", "初回インストール"),
			(UIWndNoticeEventType.SNS_SEND, "シェアボーナス", "シェアボーナスを"),
			(UIWndNoticeEventType.LOGINBOURNUS, "ログインボーナス", "４時間継続"),
			(UIWndNoticeEventType.LOGINBOURNUS_TW, "ログインボーナス", "ツイッター送信"),
			(UIWndNoticeEventType.SENDEVENTTYPE_NULL, "ログインボーナス", "ツイッター送信"),
		};
		Boot();
		NoticePanel notice = SubUI.m_NoticePanel;
		foreach (var t in texts)
		{
			SubUI.OpenWindow(UIWndEventType.NOTICE, true, (int)t.type);
			Player.Wait(1);
			// A notice uses the second input blocker, and closing it must hide both.
			Assert.True(Runner.Visible(notice.m_Txt00) && SubUI.m_InputblockPanel2.activeSelf);
			Assert.Contains(t.title, notice.m_Txt00.text);
			Assert.Contains(t.body, notice.m_Txt01.text);
			Press("NoticePanel/CloseBt");
			Assert.False(notice.IsActive() || SubUI.m_InputblockPanel2.activeSelf);
		}
	}

	[Fact]
	public void AccountingButtonsPlayTheSoundAndZeroGoesToTheTitle()
	{
		Boot();
		Press("ShopBt");
		Player.Screen();
		foreach (string b in new[] { "Bt10", "Bt11", "Bt12" }) Press("AccountingPanel/" + b);
		string screen = Player.Screen();
		// Splitting on a marker gives one more part than its count, so this asserts exactly three
		// SE_02.
		Assert.Equal(3, screen.Split("played: SE_02").Length - 1);
		Assert.True(SubUI.m_AccountingPanel.IsDisp());
		// The title is taken before Bt0 so the check after it can see that this instance was
		// destroyed.
		TitleCanvasCtrl title = Runner.Find("TitleCanvas").GetComponent<TitleCanvasCtrl>();

		Press("AccountingPanel/Bt0");
		Player.Wait(2);
		// Bt0 replaces the title canvas with a new one and records SUBUI as the scene the change
		// came from.
		Assert.True(title == null && Runner.Find("TitleCanvas") != null);
		Assert.Equal(GameScreenType.SUBUI, Data.GetCSceneTransferData().m_FromSceneType);
	}

	[Fact]
	public void AdLabelFollowsItsFlagAndItsCloseSound()
	{
		Boot();
		// AdBt opens the panel with flag 0 and the label tested here, and its close plays SE_10.
		// Flag 1 gives the other label and SE_06.
		Press("AdBt");
		Assert.Contains(Sub + "FullScreenAdPanel/Label: インタースティシャル広告", Player.Screen());
		Press("FullScreenAdPanel/CloseBt");
		Assert.Contains("played: SE_10", Player.Screen());

		SubUI.OpenWindow(UIWndEventType.FULLSCREENAD, true, 1);
		Player.Wait(1);
		Assert.Contains(Sub + "FullScreenAdPanel/Label: 動画広告", Player.Screen());
		Press("FullScreenAdPanel/CloseBt");
		Assert.Contains("played: SE_06", Player.Screen());
	}
}

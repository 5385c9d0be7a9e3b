// Stands in for the Unity scene "MainScene": the main scene manager (the scene framework's start), the UI camera
// and the sub UI canvas ("SubUIPac/MainCanvas") with its buttons, input blockers and seven panels.
using UnityEngine;
using UnityEngine.UI;

public static partial class SceneStandIns
{
	static void MainScene()
	{
		Build.Obj("MainSceneManager", null, typeof(MainSceneManager)).GetComponent<MainSceneManager>().m_TouchEffectFg = true;
		Build.Obj("UICamera", null, typeof(Camera));

		GameObject pac = Build.Obj("SubUIPac");
		GameSubUICanvasCtrl sub = Build.Ui<GameSubUICanvasCtrl>("MainCanvas", pac);
		GameObject canvas = sub.gameObject;

		// Buttons on the canvas: the panel openers and the ids whose cases name no panel.
		sub.m_OptionBt = Build.Button("OptionBt", canvas, () => sub.OnButtonEvent(3)).gameObject;
		sub.m_StatusBt = Build.Button("StatusBt", canvas, () => sub.OnButtonEvent(5)).gameObject;
		sub.m_PresentBt = Build.Button("PresentBt", canvas, () => sub.OnButtonEvent(13)).gameObject;
		sub.m_PresentEffect = Build.Inactive(Build.Ui("PresentEffect", canvas));
		Build.Button("AdBt", canvas, () => sub.OnButtonEvent(1));
		Build.Button("ShopBt", canvas, () => sub.OnButtonEvent(16));
		Build.Button("SlotBt", canvas, () => sub.OnButtonEvent(9));
		Build.Button("SlotCloseBt", canvas, () => sub.OnButtonEvent(10));
		Build.Button("Bt11", canvas, () => sub.OnButtonEvent(11));
		Build.Button("TwSendBt", canvas, () => sub.OnButtonEvent(15));

		// Blockers behind the panels: a tap on them closes what they cover.
		sub.m_InputblockPanel = Build.Button("InputblockPanel", canvas, () => sub.OnButtonEvent(0)).gameObject;
		sub.m_InputblockPanel2 = Build.Button("InputblockPanel2", canvas, () => sub.OnButtonEvent(12)).gameObject;

		GameObject ad = Build.Ui("FullScreenAdPanel", canvas, typeof(FullScreenAdPanel));
		sub.m_FullScreenAdPanel = ad.GetComponent<FullScreenAdPanel>();
		sub.m_FullScreenAdPanel.m_Label = Build.Text("Label", ad);
		Build.Button("CloseBt", ad, () => sub.OnButtonEvent(2));

		GameObject notice = Build.Ui("NoticePanel", canvas, typeof(NoticePanel));
		NoticePanel np = sub.m_NoticePanel = notice.GetComponent<NoticePanel>();
		np.m_Txt00 = Build.Text("Txt00", notice);
		np.m_Txt01 = Build.Text("Txt01", notice);
		np.m_GetChip = Build.Ui("GetChip", notice);
		np.m_ValueTxt = Build.Text("ValueTxt", np.m_GetChip);
		np.m_LevelMax = Build.Ui("LevelMax", notice);
		Build.Button("CloseBt", notice, () => sub.OnButtonEvent(12));
		Build.Button("ReceiveBt", notice, () => sub.OnButtonEvent(14));

		GameObject option = Build.Ui("OptionPanel", canvas, typeof(OptionPanel));
		OptionPanel op = sub.m_OptionPanel = option.GetComponent<OptionPanel>();
		op.m_slider_sound = Build.Ui<Slider>("SoundSlider", option);
		op.m_slider_sound.onValueChanged.AddListener(v => op.OnSliderEvent(0));
		Build.Button("CloseBt", option, () => sub.OnButtonEvent(4));
		Build.Button("TutorialBt", option, () => sub.OnButtonEvent(7));
		for (int i = 0; i <= 6; i++)
		{
			int id = i;
			Build.Button("URLBt" + id, option, () => sub.OnURLButtonEvent(id));
		}

		GameObject status = Build.Ui("StatusPanel", canvas, typeof(StatusPanel));
		sub.m_StatusPanel = status.GetComponent<StatusPanel>();
		Build.Button("CloseBt", status, () => sub.OnButtonEvent(6));

		GameObject input = Build.Ui("TextInputPanel", canvas, typeof(TextInputPanel));
		sub.m_TextInputPanel = input.GetComponent<TextInputPanel>();
		Build.Button("CloseBt", input, () => sub.OnButtonEvent(0));

		GameObject tutorial = Build.Ui("TutorialPanel", canvas, typeof(TutorialPanel));
		sub.m_TutorialPanel = tutorial.GetComponent<TutorialPanel>();
		Build.Button("CloseBt", tutorial, () => sub.OnButtonEvent(8));

		GameObject shop = Build.Ui("AccountingPanel", canvas, typeof(AccountingPanel));
		AccountingPanel ap = sub.m_AccountingPanel = shop.GetComponent<AccountingPanel>();
		foreach (int id in new[] { 0, 10, 11, 12 }) Build.Button("Bt" + id, shop, () => ap.OnButtonEvent(id));
		Build.Button("CloseBt", shop, () => sub.OnButtonEvent(17));
	}
}

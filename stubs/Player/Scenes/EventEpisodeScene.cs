// Stands in for the Unity scene "EventEpisodeScene": the episode scene manager ("SceneManager") and the
// episode canvas with the episode panel (chapter label, story text, series images) and the point CM
// panel, and their buttons.
using UnityEngine;
using UnityEngine.UI;

public static partial class SceneStandIns
{
	static void EventEpisodeScene()
	{
		Build.Obj(GameData.SCENE_OBJECT_NAME, null, typeof(EventEpisodeSceneManager));

		EventEpisodeCanvasCtrl ep = Build.Ui<EventEpisodeCanvasCtrl>("EventEpisodeCanvas", null);
		GameObject canvas = ep.gameObject;

		GameObject epp = Build.Ui("EventEpPanel", canvas, typeof(EventEpPanel));
		EventEpPanel panel = ep.m_EventEpPanel = epp.GetComponent<EventEpPanel>();
		panel.m_Label = Build.Text("Label", epp).gameObject;
		panel.m_Txt00 = Build.Text("Txt00", epp).gameObject;
		panel.m_Fukidashi = Build.Ui("Fukidashi", epp);
		panel.m_IpImage00 = Build.Ui("IpImage00", epp);
		panel.m_IpImage01 = Build.Ui("IpImage01", epp);
		Build.Button("NextBt", epp, () => ep.OnButtonEvent(1));

		GameObject cmp = Build.Ui("PointCMPanel", canvas, typeof(PointCMPanel));
		PointCMPanel cm = ep.m_PointCMPanel = cmp.GetComponent<PointCMPanel>();
		cm.bgImg = cmp.GetComponent<Image>();
		cm.BG = new[] { new Sprite { name = "PointCMBG0" }, new Sprite { name = "PointCMBG1" } };
		cm.pointMessageText = Build.Text("PointMessage", cmp);
		cm.wordMessageText = Build.Text("WordMessage", cmp);
		cm.playCMBtn = Build.Button("PlayCMBtn", cmp, () => ep.OnButtonEvent(201)).gameObject;
		cm.exitCMBtn = Build.Button("ExitCMBtn", cmp, () => ep.OnButtonEvent(202)).gameObject;
		// The episode's switch names no id for OK: it leaves, as cancel does.
		cm.OKBtn = Build.Button("OKBtn", cmp, () => ep.OnButtonEvent(202)).gameObject;
	}
}

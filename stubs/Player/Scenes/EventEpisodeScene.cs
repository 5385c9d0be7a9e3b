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

		// The episode's switch names no id for OK: it leaves, as cancel does.
		ep.m_PointCMPanel = Build.PointCMPanel(canvas, ep.OnButtonEvent, 201, 202, 202);
	}
}

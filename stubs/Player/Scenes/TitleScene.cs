// Stands in for the Unity scene "TitleScene": the title scene manager ("SceneManager") and the title
// canvas with its title, start select, series (IP) select and stage select panels and their buttons.
using UnityEngine;

public static partial class SceneStandIns
{
	static void TitleScene()
	{
		Build.Obj(GameData.SCENE_OBJECT_NAME, null, typeof(TitleSceneManager));

		TitleCanvasCtrl title = Build.Ui<TitleCanvasCtrl>("TitleCanvas", null);
		GameObject canvas = title.gameObject;

		GameObject tp = Build.Ui("TitlePanel", canvas, typeof(TitlePanel));
		title.m_TitlePanel = tp.GetComponent<TitlePanel>();
		Build.Button("Bt1", tp, () => title.OnButtonEvent(1));
		Build.Button("Bt11", tp, () => title.OnButtonEvent(11));

		GameObject sp = Build.Ui("StartSelectPanel", canvas, typeof(StartSelectPanel));
		StartSelectPanel start = title.m_StartSelectPanel = sp.GetComponent<StartSelectPanel>();
		start.m_Bt00 = Build.Button("Bt00", sp, () => title.OnButtonEvent(101)).gameObject;
		start.m_Bt01 = Build.Button("Bt01", sp, () => title.OnButtonEvent(102)).gameObject;
		Build.Button("StartBt", sp, () => title.OnStartButtonEvent(0));

		title.m_IPSelectPanel = Build.Ui("IPSelectPanel", canvas, typeof(IPSelectPanel)).GetComponent<IPSelectPanel>();

		// Nothing opens the series panel, so the series buttons are tabs of the stage panel, which
		// they reopen with the chosen series' image.
		GameObject stp = Build.Ui("StageSelectPanel", canvas, typeof(StageSelectPanel));
		StageSelectPanel stage = title.m_StagePanel = stp.GetComponent<StageSelectPanel>();
		stage.m_IpImage00 = Build.Ui("IpImage00", stp);
		stage.m_IpImage01 = Build.Ui("IpImage01", stp);
		Build.Button("IPBt0", stp, () => title.OnButtonEvent(201));
		Build.Button("IPBt1", stp, () => title.OnButtonEvent(202));
		for (int i = 0; i <= 6; i++)
		{
			int id = 300 + i;
			Build.Button("StageBt" + i, stp, () => title.OnButtonEvent(id));
		}
	}
}

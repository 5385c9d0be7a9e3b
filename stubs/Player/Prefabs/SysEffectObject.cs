// Stands in for the Unity prefab "Prefabs/General/SysEffectObject": the screen effect unit that
// CreateUnit makes for the touch point and the concentration lines (a UnitEffectCtrl drawing its
// pooled sprite through a SpriteRenderer).
using UnityEngine;

public static partial class PrefabStandIns
{
	[Prefab("Prefabs/General/SysEffectObject")]
	static GameObject SysEffectObject()
	{
		GameObject go = Build.Obj("SysEffectObject", null, typeof(SpriteRenderer), typeof(UnitEffectCtrl));
		go.GetComponent<UnitEffectCtrl>().m_SpriteRender = go.GetComponent<SpriteRenderer>();
		return go;
	}
}

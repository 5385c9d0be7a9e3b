// Stands in for the Unity prefab "Field2D/Prefabs/ValueTextEffect": the rising text of
// SetValueEffect and SetMassageEffect (a Text driven by ValueTextCtrl).
using UnityEngine;
using UnityEngine.UI;

public static partial class PrefabStandIns
{
	[Prefab("Field2D/Prefabs/ValueTextEffect")]
	static GameObject ValueTextEffect()
	{
		return Build.Obj("ValueTextEffect", null, typeof(RectTransform), typeof(Text), typeof(ValueTextCtrl));
	}
}

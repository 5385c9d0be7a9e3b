// Stands in for the Unity prefab "Field2D/Prefabs/ValueTextEffect2": the second look of the rising
// value text (SetValueEffect with fg 1), made of the same parts as ValueTextEffect.
using UnityEngine;
using UnityEngine.UI;

public static partial class PrefabStandIns
{
	[Prefab("Field2D/Prefabs/ValueTextEffect2")]
	static GameObject ValueTextEffect2()
	{
		return Build.Obj("ValueTextEffect2", null, typeof(RectTransform), typeof(Text), typeof(ValueTextCtrl));
	}
}

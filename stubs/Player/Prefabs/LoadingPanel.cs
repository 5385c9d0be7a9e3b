// Stands in for the Unity prefab "Field2D/Prefabs/LoadingPanel": the loading screen of
// LoadingAnimeCtrl with the children it finds, "LoadCharacter" and "NumText".
using UnityEngine;
using UnityEngine.UI;

public static partial class PrefabStandIns
{
	[Prefab("Field2D/Prefabs/LoadingPanel")]
	static GameObject LoadingPanel()
	{
		GameObject go = Build.Ui("LoadingPanel", null, typeof(LoadingAnimeCtrl));
		Build.Ui("LoadCharacter", go);
		Build.Text("NumText", go);
		return go;
	}
}

// Stand-ins for the Unity prefabs that the game loads by path (there are no prefab files).
using UnityEngine;

public static partial class PrefabStandIns
{
	public static void Register()
	{
	}
}

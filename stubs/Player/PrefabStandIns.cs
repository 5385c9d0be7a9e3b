// Stand-ins for the Unity prefabs that the game loads by path (there are no prefab files): each
// static method of this class marked [Prefab(path)] builds one, registered under its path.
using System;
using System.Reflection;
using UnityEngine;

[AttributeUsage(AttributeTargets.Method)]
public class PrefabAttribute : Attribute
{
	public readonly string Path;
	public PrefabAttribute(string path) { Path = path; }
}

public static partial class PrefabStandIns
{
	public static void Register()
	{
		foreach (MethodInfo m in typeof(PrefabStandIns).GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
		{
			PrefabAttribute p = m.GetCustomAttribute<PrefabAttribute>();
			if (p != null)
			{
				MethodInfo build = m;
				Resources.RegisterPrefab(p.Path, () => (GameObject)build.Invoke(null, null));
			}
		}
	}
}

// Stand-ins for the Unity scenes (there are no scene files): each static method of this class named
// like a scene ("MainScene", ...) builds the objects that the game's code looks up, binds or is
// started from, and is registered under its name.
using System.Reflection;
using UnityEngine.SceneManagement;

public static partial class SceneStandIns
{
	public static void Register()
	{
		foreach (MethodInfo m in typeof(SceneStandIns).GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
		{
			if (m.Name.EndsWith("Scene") && m.GetParameters().Length == 0)
			{
				MethodInfo build = m;
				SceneManager.RegisterScene(m.Name, () => build.Invoke(null, null));
			}
		}
	}
}

// Stand-ins for the Unity scenes (there are no scene files): one method a scene builds the objects
// that the game's code looks up, binds or is started from.
using UnityEngine.SceneManagement;

public static partial class SceneStandIns
{
	public static void Register()
	{
	}
}

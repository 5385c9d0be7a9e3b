// Stands in for the Unity prefab of OverlayManager.FlashPrefab: a flash image whose animation calls
// FlashEffect.OnEnd when it ends.
using UnityEngine;

public static partial class PrefabStandIns
{
	[Prefab("Prefabs/FlashEffect")]
	static GameObject FlashPrefab()
	{
		GameObject go = Build.Ui("FlashEffect", null, typeof(FlashEffect), typeof(Animator));
		AnimationClip flash = new AnimationClip { name = "Flash", events = new[] { new AnimationEvent { time = 0.25f, functionName = "OnEnd" } } };
		go.GetComponent<Animator>().runtimeAnimatorController = new RuntimeAnimatorController { animationClips = new[] { flash } };
		return go;
	}
}

// Stand-in for the Unity engine's animation assets and their events: AnimationClip (its events),
// AnimationEvent and RuntimeAnimatorController (the clips of an Animator's states). There are no
// curves: a clip only calls its events' functions on the Animator's object when its time comes.
using System.Linq;

namespace UnityEngine
{
	public class AnimationEvent
	{
		public float time;
		public string functionName;
	}

	public class AnimationClip : Object
	{
		public AnimationEvent[] events = new AnimationEvent[0];
	}

	/// Stand-in extra: there are no controller assets, so the scene stand-ins set the clips; a state
	/// plays the clip of its name.
	public class RuntimeAnimatorController : Object
	{
		public AnimationClip[] animationClips = new AnimationClip[0];
	}

	internal static class AnimatorClock
	{
		/// Runs after Update and the coroutines, as Unity's animation step does: an active Animator
		/// that has played nothing starts its default state, then its clip's due events are sent.
		internal static void UpdateAll()
		{
			foreach (GameObject r in Runtime.Roots.ToArray())
				foreach (Animator a in r.GetComponentsInChildren<Animator>())
					Step(a);
		}

		static void Step(Animator a)
		{
			RuntimeAnimatorController c = a.runtimeAnimatorController;
			if (c == null || !a.isActiveAndEnabled) return;
			if (a.currentState == null && c.animationClips.Length > 0) a.Play(c.animationClips[0].name);
			AnimationClip clip = c.animationClips.FirstOrDefault(k => k.name == a.currentState);
			if (clip == null) return;
			a.m_StateTime += Time.deltaTime * a.speed;
			AnimationEvent[] due = clip.events.OrderBy(e => e.time).ToArray();
			int plays = a.m_Plays;
			while (a.m_NextEvent < due.Length && due[a.m_NextEvent].time <= a.m_StateTime + 1e-4f && a.m_Plays == plays && a.isActiveAndEnabled)
				a.gameObject.SendMessage(due[a.m_NextEvent++].functionName);
		}
	}
}

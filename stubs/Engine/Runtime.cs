// Stand-in for the Unity engine's player loop: lifecycle messages found by name (Awake, OnEnable,
// Start, Update, LateUpdate, FixedUpdate, OnGUI, OnDisable, OnDestroy), coroutines, deferred
// Destroy, scene roots and GameObject.Find. The host (stubs/Player) drives it frame by frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Runtime
	{
		internal static List<GameObject> s_Roots = new List<GameObject>();
		static List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
		static List<MonoBehaviour> s_PendingAwake = new List<MonoBehaviour>();
		static List<Coroutine> s_Coroutines = new List<Coroutine>();
		static List<KeyValuePair<Object, float>> s_DestroyQueue = new List<KeyValuePair<Object, float>>();
		static int s_BuildDepth;
		static bool s_BuildingAsset;
		static Stack<bool> s_OuterAsset = new Stack<bool>();	// a prefab loaded while a scene builds
		static int s_Order;
		internal static SceneData s_BuildScene;
		static Dictionary<string, MethodInfo> s_Methods = new Dictionary<string, MethodInfo>();

		/// Every exception thrown by game code in a message or coroutine, as Unity logs them.
		public static List<Exception> Exceptions = new List<Exception>();
		public static int FrameCount { get; private set; }
		/// <summary>
		/// Each step advances time by this fixed amount and sends FixedUpdate exactly once. In
		/// Unity, the frame time varies and FixedUpdate runs on its own timestep, zero or more
		/// times a frame.
		/// </summary>
		public const float FrameTime = 1.0f / 30.0f;

		// ---------------------------------------------------------------- host calls

		/// Forgets every object, scene, coroutine and timer, as a fresh start of the player.
		public static void Reset()
		{
			foreach (GameObject r in s_Roots.ToArray()) MarkDestroyed(r);
			s_Roots.Clear(); s_Behaviours.Clear(); s_PendingAwake.Clear(); s_Coroutines.Clear(); s_DestroyQueue.Clear();
			s_BuildDepth = 0; s_BuildingAsset = false; s_BuildScene = null; s_OuterAsset.Clear();
			SceneManager.ResetScenes();
			Resources.ResetCache();
			PlayerPrefs.Reload();
			Time.ResetTime();
			Input.ResetInput();
			GUI.ResetGui();
			Exceptions.Clear();
			FrameCount = 0;
		}

		/// Runs one frame of 1/30 s.
		public static void Step()
		{
			FrameCount++;
			Time.Advance(FrameTime);
			SceneManager.ProcessLoads();
			RunStarts();
			Broadcast("FixedUpdate");
			Broadcast("Update");
			RunCoroutines();
			AnimatorClock.UpdateAll();
			Broadcast("LateUpdate");
			GUI.BeginFrame();
			foreach (MonoBehaviour mb in s_Behaviours.ToArray())
			{
				if (!Runs(mb)) continue;
				MethodInfo m = FindMethod(mb.GetType(), "OnGUI");
				if (m == null) continue;
				GUI.BeginBehaviour();
				Call(mb, m, null);
			}
			GUI.EndFrame();
			ProcessDestroys();
			Input.EndFrame();
		}

		public static void Run(float seconds)
		{
			int frames = (int)Math.Round(seconds / FrameTime);
			for (int i = 0; i < frames; i++) Step();
		}

		/// Sends a message to every awake behaviour, as the host does for OnApplicationPause/Quit.
		public static void SendToAll(string message, params object[] args)
		{
			foreach (MonoBehaviour mb in s_Behaviours.ToArray())
			{
				if (mb.m_Destroyed || !mb.m_Awoken || !mb.gameObject.activeInHierarchy) continue;
				MethodInfo m = FindMethod(mb.GetType(), message);
				if (m != null) Call(mb, m, m.GetParameters().Length == args.Length ? args : null);
			}
		}

		/// Builds objects as a scene or prefab stand-in does: Awake waits until the build is complete.
		public static void BeginBuild(bool asset = false)
		{
			s_OuterAsset.Push(s_BuildingAsset);
			if (s_BuildDepth == 0 || asset) s_BuildingAsset = asset;
			s_BuildDepth++;
		}
		public static void EndBuild()
		{
			s_BuildingAsset = s_OuterAsset.Pop();
			if (--s_BuildDepth > 0) return;
			s_BuildingAsset = false;
			MonoBehaviour[] pending = s_PendingAwake.ToArray();
			s_PendingAwake.Clear();
			foreach (MonoBehaviour mb in pending)
			{
				if (!mb.m_Destroyed && mb.gameObject.activeInHierarchy) Activate(mb);
			}
		}

		public static IEnumerable<GameObject> Roots { get { return s_Roots.Where(r => !r.m_Destroyed); } }

		// ---------------------------------------------------------------- objects

		internal static void OnCreate(GameObject go)
		{
			go.m_Order = ++s_Order;
			if (s_BuildDepth > 0 && s_BuildingAsset) { go.m_IsAsset = true; return; }
			go.m_Scene = s_BuildScene ?? SceneManager.ActiveSceneData;
			s_Roots.Add(go);
		}

		internal static void OnReparent(Transform t, Transform newParent)
		{
			GameObject go = t.gameObject;
			if (t.m_Parent == null && newParent != null) s_Roots.Remove(go);
			else if (t.m_Parent != null && newParent == null)
			{
				GameObject r = t.root.gameObject;
				go.m_Scene = r.m_Scene; go.m_IsAsset = r.m_IsAsset;
				if (!go.m_IsAsset) s_Roots.Add(go);
			}
		}

		internal static void OnComponentAdded(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb == null) return;
			s_Behaviours.Add(mb);
			if (s_BuildDepth > 0) { s_PendingAwake.Add(mb); return; }
			if (c.gameObject.activeInHierarchy) Activate(mb);
		}

		static void Activate(MonoBehaviour mb)
		{
			if (!mb.m_Awoken)
			{
				mb.m_Awoken = true;
				Message(mb, "Awake");
				if (mb.m_Destroyed || !mb.gameObject.activeInHierarchy) return;
			}
			if (mb.enabled && !mb.m_Live)
			{
				mb.m_Live = true;
				Message(mb, "OnEnable");
				if (!mb.m_Started) mb.m_StartQueued = true;
			}
		}

		static void Deactivate(MonoBehaviour mb)
		{
			if (mb.m_Live)
			{
				mb.m_Live = false;
				Message(mb, "OnDisable");
			}
		}

		internal static void OnActiveChanged(GameObject go, bool wasActive)
		{
			if (s_BuildDepth > 0) return;
			bool now = go.activeInHierarchy;
			if (now == wasActive) return;
			foreach (MonoBehaviour mb in go.GetComponentsInChildren<MonoBehaviour>(true))
			{
				if (mb.m_Destroyed) continue;
				if (now)
				{
					if (mb.gameObject.activeInHierarchy) Activate(mb);
				}
				else
				{
					Deactivate(mb);
					StopCoroutines(mb, c => true);
				}
			}
		}

		internal static void OnEnabledChanged(Behaviour b)
		{
			MonoBehaviour mb = b as MonoBehaviour;
			if (mb == null || !mb.m_Awoken || !mb.gameObject.activeInHierarchy || s_BuildDepth > 0) return;
			if (mb.enabled) Activate(mb);
			else Deactivate(mb);
		}

		static bool Runs(MonoBehaviour mb) { return !mb.m_Destroyed && mb.m_Live && mb.m_Started && mb.enabled && mb.gameObject.activeInHierarchy; }

		static void RunStarts()
		{
			foreach (MonoBehaviour mb in s_Behaviours.ToArray())
			{
				if (!mb.m_StartQueued || mb.m_Destroyed || !mb.m_Live) continue;
				mb.m_StartQueued = false;
				mb.m_Started = true;
				Message(mb, "Start");
			}
		}

		static void Broadcast(string message)
		{
			foreach (MonoBehaviour mb in s_Behaviours.ToArray())
			{
				if (!Runs(mb)) continue;
				MethodInfo m = FindMethod(mb.GetType(), message);
				if (m != null) Call(mb, m, null);
			}
		}

		static void Message(MonoBehaviour mb, string name)
		{
			MethodInfo m = FindMethod(mb.GetType(), name);
			if (m != null && m.GetParameters().Length == 0) Call(mb, m, null);
		}

		/// The method of that name on the most derived type that declares one, any visibility.
		public static MethodInfo FindMethod(Type type, string name)
		{
			string key = type.FullName + "::" + name;
			if (s_Methods.TryGetValue(key, out MethodInfo found)) return found;
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
			{
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
				if (found != null) break;
			}
			s_Methods[key] = found;
			return found;
		}

		public static object Call(object target, MethodInfo m, object[] args)
		{
			try { return m.Invoke(target, args); }
			catch (TargetInvocationException e) { LogException(e.InnerException); }
			return null;
		}

		internal static void LogException(Exception e)
		{
			Exceptions.Add(e);
			Console.Error.WriteLine("Exception: " + e);
		}

		// ---------------------------------------------------------------- destroy

		internal static void QueueDestroy(Object obj, float delay = 0)
		{
			if (ReferenceEquals(obj, null)) return;
			s_DestroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
		}

		static void ProcessDestroys()
		{
			var due = s_DestroyQueue.Where(p => p.Value <= Time.time + 1e-4f).ToList();
			s_DestroyQueue.RemoveAll(p => due.Contains(p));
			foreach (var p in due) DestroyNow(p.Key);
			s_Behaviours.RemoveAll(mb => mb.m_Destroyed);
			s_Roots.RemoveAll(r => r.m_Destroyed);
		}

		internal static void DestroyNow(Object obj)
		{
			if (ReferenceEquals(obj, null) || obj.m_Destroyed) return;
			GameObject go = obj as GameObject;
			if (go != null)
			{
				foreach (MonoBehaviour mb in go.GetComponentsInChildren<MonoBehaviour>(true)) DestroyBehaviour(mb);
				if (go.transform.parent != null) go.transform.parent.m_Children.Remove(go.transform);
				else s_Roots.Remove(go);
				MarkDestroyed(go);
				return;
			}
			Component c = obj as Component;
			if (c != null)
			{
				// Destroying a Transform here destroys its whole GameObject. Unity refuses to
				// destroy a Transform and logs an error instead.
				if (c is Transform) { DestroyNow(c.gameObject); return; }
				if (c is MonoBehaviour m) DestroyBehaviour(m);
				c.m_Destroyed = true;
				c.gameObject.m_Components.Remove(c);
				return;
			}
			obj.m_Destroyed = true;
		}

		static void DestroyBehaviour(MonoBehaviour mb)
		{
			if (mb.m_Destroyed) return;
			Deactivate(mb);
			StopCoroutines(mb, c => true);
			if (mb.m_Awoken) Message(mb, "OnDestroy");
			mb.m_Destroyed = true;
		}

		static void MarkDestroyed(GameObject go)
		{
			foreach (Transform t in go.transform.m_Children.ToArray()) MarkDestroyed(t.gameObject);
			foreach (Component c in go.m_Components) c.m_Destroyed = true;
			go.m_Destroyed = true;
		}

		// ---------------------------------------------------------------- find

		internal static GameObject Find(string name)
		{
			bool rootOnly = name.StartsWith("/");
			string[] parts = name.Trim('/').Split('/');
			foreach (GameObject r in s_Roots.ToArray())
			{
				GameObject f = FindIn(r, parts, rootOnly);
				if (f != null) return f;
			}
			return null;
		}

		static GameObject FindIn(GameObject go, string[] parts, bool rootOnly)
		{
			if (go.m_Destroyed || !go.activeInHierarchy) return null;
			if (Matches(go, parts, rootOnly)) return go;
			foreach (Transform c in go.transform.m_Children.ToArray())
			{
				GameObject f = FindIn(c.gameObject, parts, rootOnly);
				if (f != null) return f;
			}
			return null;
		}

		static bool Matches(GameObject go, string[] parts, bool rootOnly)
		{
			Transform t = go.transform;
			for (int i = parts.Length - 1; i >= 0; i--)
			{
				if (t == null || t.gameObject.name != parts[i]) return false;
				t = t.parent;
			}
			return !rootOnly || t == null;
		}

		// ---------------------------------------------------------------- coroutines

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
		{
			if (routine == null) return null;
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine { m_Owner = owner, m_Root = routine, m_MethodName = name };
			co.m_Stack.Push(routine);
			s_Coroutines.Add(co);
			Advance(co);
			return co;
		}

		internal static void StopCoroutines(MonoBehaviour owner, Func<Coroutine, bool> which)
		{
			foreach (Coroutine co in s_Coroutines.ToArray())
			{
				if (co.m_Owner == (object)owner && which(co)) { co.m_Done = true; s_Coroutines.Remove(co); }
			}
		}

		static void Advance(Coroutine co)
		{
			while (!co.m_Done)
			{
				IEnumerator top = co.m_Stack.Peek();
				bool moved;
				try { moved = top.MoveNext(); }
				catch (Exception e) { LogException(e); Finish(co); return; }
				if (co.m_Done) return;
				if (!moved)
				{
					co.m_Stack.Pop();
					if (co.m_Stack.Count == 0) { Finish(co); return; }
					continue;
				}
				object y = top.Current;
				co.m_ResumeFrame = FrameCount + 1;
				co.m_Wait = null;
				co.m_WaitUntil = 0;
				if (y is WaitForSeconds w) { co.m_WaitUntil = Time.time + w.m_Seconds; return; }
				if (y is Coroutine || y is AsyncOperation) { co.m_Wait = y; return; }
				if (y is IEnumerator nested) { co.m_Stack.Push(nested); continue; }
				// Any other yielded value, WaitForEndOfFrame included, resumes after Update on the
				// next frame. In Unity, WaitForEndOfFrame resumes at the end of the current frame.
				return;
			}
		}

		static void Finish(Coroutine co)
		{
			co.m_Done = true;
			s_Coroutines.Remove(co);
		}

		static void RunCoroutines()
		{
			foreach (Coroutine co in s_Coroutines.ToArray())
			{
				if (co.m_Done) continue;
				if (co.m_Owner.m_Destroyed || !co.m_Owner.gameObject.activeInHierarchy) { Finish(co); continue; }
				if (co.m_ResumeFrame > FrameCount) continue;
				if (co.m_WaitUntil > Time.time + 1e-4f) continue;
				if (co.m_Wait is Coroutine c && !c.m_Done) continue;
				if (co.m_Wait is AsyncOperation op && !op.isDone) continue;
				Advance(co);
			}
		}

		internal static IEnumerator InvokeLater(MonoBehaviour mb, string method, float time)
		{
			yield return new WaitForSeconds(time);
			Message(mb, method);
		}
	}
}

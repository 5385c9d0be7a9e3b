// Stand-in for the Unity engine's UnityEngine.SceneManagement: scenes are built by the scene
// stand-ins that the host registers under their names; loads happen at the start of the next frame.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
		public float progress { get; internal set; }
		public bool allowSceneActivation = true;
		public int priority;
	}
}

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Single = 0, Additive = 1 }

	public struct Scene
	{
		internal SceneData m_Data;
		internal Scene(SceneData data) { m_Data = data; }
		public string name { get { return m_Data == null ? null : m_Data.m_Name; } }
		public bool isLoaded { get { return m_Data != null && m_Data.m_Loaded; } }
		/// <summary>
		/// This is always -1 here. Unity gives the scene's position in the build settings.
		/// </summary>
		public int buildIndex { get { return -1; } }
		public bool IsValid() { return m_Data != null; }
		public GameObject[] GetRootGameObjects()
		{
			SceneData d = m_Data;
			return Runtime.Roots.Where(r => r.m_Scene == d).ToArray();
		}
		public static bool operator ==(Scene a, Scene b) { return a.m_Data == b.m_Data; }
		public static bool operator !=(Scene a, Scene b) { return a.m_Data != b.m_Data; }
		public override bool Equals(object o) { return o is Scene s && s == this; }
		public override int GetHashCode() { return m_Data == null ? 0 : m_Data.GetHashCode(); }
	}

	public static class SceneManager
	{
		static Dictionary<string, Action> s_Builders = new Dictionary<string, Action>();
		static List<SceneData> s_Scenes = new List<SceneData>();
		static SceneData s_Active;
		static List<Tuple<string, LoadSceneMode, AsyncOperation>> s_Pending = new List<Tuple<string, LoadSceneMode, AsyncOperation>>();

		/// Stand-in extra: the host registers the method that builds a scene's objects.
		public static void RegisterScene(string name, Action build) { s_Builders[name] = build; }

		internal static SceneData ActiveSceneData { get { return s_Active; } }
		internal static void ResetScenes() { s_Scenes.Clear(); s_Active = null; s_Pending.Clear(); }

		public static int sceneCount { get { return s_Scenes.Count; } }
		public static Scene[] GetAllScenes() { return s_Scenes.Select(s => new Scene(s)).ToArray(); }
		public static Scene GetSceneAt(int index) { return new Scene(s_Scenes[index]); }
		public static Scene GetActiveScene() { return new Scene(s_Active); }
		public static Scene GetSceneByName(string name) { return new Scene(s_Scenes.FirstOrDefault(s => s.m_Name == name)); }
		public static bool SetActiveScene(Scene scene)
		{
			if (scene.m_Data == null || !s_Scenes.Contains(scene.m_Data)) return false;
			s_Active = scene.m_Data;
			return true;
		}
		public static void MoveGameObjectToScene(GameObject go, Scene scene)
		{
			if (go.transform.parent == null && scene.m_Data != null) go.m_Scene = scene.m_Data;
		}

		public static void LoadScene(string name) { LoadScene(name, LoadSceneMode.Single); }
		public static void LoadScene(string name, LoadSceneMode mode) { Queue(name, mode); }
		public static AsyncOperation LoadSceneAsync(string name) { return LoadSceneAsync(name, LoadSceneMode.Single); }
		public static AsyncOperation LoadSceneAsync(string name, LoadSceneMode mode) { return Queue(name, mode); }

		static AsyncOperation Queue(string name, LoadSceneMode mode)
		{
			if (name == null || !s_Builders.ContainsKey(name))
			{
				Debug.LogError("Scene '" + name + "' couldn't be loaded because it has no scene stand-in.");
				return null;
			}
			AsyncOperation op = new AsyncOperation();
			s_Pending.Add(Tuple.Create(name, mode, op));
			return op;
		}

		/// Loads the scenes asked for during the last frame.
		internal static void ProcessLoads()
		{
			var pending = s_Pending.ToArray();
			s_Pending.Clear();
			foreach (var p in pending)
			{
				if (p.Item2 == LoadSceneMode.Single)
				{
					foreach (SceneData s in s_Scenes.ToArray()) Unload(s);
				}
				SceneData data = new SceneData { m_Name = p.Item1 };
				s_Scenes.Add(data);
				if (s_Active == null) s_Active = data;
				SceneData outer = Runtime.s_BuildScene;
				Runtime.s_BuildScene = data;
				Runtime.BeginBuild();
				try { s_Builders[p.Item1](); }
				finally { Runtime.s_BuildScene = outer; }
				data.m_Loaded = true;
				p.Item3.progress = 1.0f;
				// The load finishes inside this frame's ProcessLoads whatever allowSceneActivation
				// holds. Unity holds the load at progress 0.9 until allowSceneActivation is true.
				p.Item3.isDone = true;
				Runtime.EndBuild();
			}
		}

		public static bool UnloadScene(string name)
		{
			SceneData s = s_Scenes.FirstOrDefault(d => d.m_Name == name);
			if (s == null) return false;
			Unload(s);
			return true;
		}
		public static AsyncOperation UnloadSceneAsync(string name)
		{
			UnloadScene(name);
			// The scene is unloaded at once and the returned operation is already done. In Unity,
			// an asynchronous unload finishes in a later frame.
			return new AsyncOperation { isDone = true, progress = 1 };
		}

		static void Unload(SceneData s)
		{
			foreach (GameObject r in new Scene(s).GetRootGameObjects()) Runtime.DestroyNow(r);
			s.m_Loaded = false;
			s_Scenes.Remove(s);
			if (s_Active == s) s_Active = s_Scenes.FirstOrDefault();
		}
	}
}

namespace UnityEngine
{
	internal class SceneData
	{
		internal string m_Name;
		internal bool m_Loaded;
	}
}

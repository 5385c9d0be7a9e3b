// Stand-in for the Unity engine's Time, Debug, Application, Screen, Input and LayerMask.
// The host advances time and feeds mouse and key input; there is no window, so the screen is a
// fixed 640 x 1136 portrait and OpenURL prints the address.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		/// <summary>
		/// Returns deltaTime unsmoothed, unlike Unity, which smooths it over recent frames.
		/// </summary>
		public static float smoothDeltaTime { get { return deltaTime; } }
		public static float time { get; private set; }
		public static float unscaledTime { get; private set; }
		/// <summary>
		/// Advances only by the time the host passes to Advance, not by the wall clock as in Unity.
		/// </summary>
		public static float realtimeSinceStartup { get; private set; }
		public static float timeScale = 1.0f;
		public static float fixedDeltaTime = 0.02f;
		public static int frameCount { get { return Runtime.FrameCount; } }

		internal static void Advance(float dt)
		{
			unscaledDeltaTime = dt;
			deltaTime = dt * timeScale;
			time += deltaTime;
			unscaledTime += dt;
			realtimeSinceStartup += dt;
		}
		internal static void ResetTime() { deltaTime = unscaledDeltaTime = time = unscaledTime = realtimeSinceStartup = 0; timeScale = 1; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }
		public static void LogWarning(object message) { Console.Error.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
		public static void LogException(Exception e) { Runtime.LogException(e); }
	}

	public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }
	public enum NetworkReachability { NotReachable = 0, ReachableViaCarrierDataNetwork = 1, ReachableViaLocalAreaNetwork = 2 }
	public enum ScreenOrientation { Unknown = 0, Portrait = 1, PortraitUpsideDown = 2, LandscapeLeft = 3, LandscapeRight = 4, AutoRotation = 5 }

	public static class Application
	{
		public static int targetFrameRate = 30;
		public static bool isEditor { get { return false; } }
		public static bool isPlaying { get { return true; } }
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
		public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }
		public static string dataPath { get { return AppContext.BaseDirectory.TrimEnd('/'); } }
		public static string streamingAssetsPath { get { return Path.Combine(dataPath, "StreamingAssets"); } }
		public static string persistentDataPath
		{
			get
			{
				string p = Environment.GetEnvironmentVariable("GAME_DATA_PATH");
				if (string.IsNullOrEmpty(p)) p = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".game-data");
				Directory.CreateDirectory(p);
				return p;
			}
		}
		/// There is no browser: the address is printed on standard output and kept for tests.
		public static List<string> OpenedURLs = new List<string>();
		public static void OpenURL(string url)
		{
			OpenedURLs.Add(url);
			Console.WriteLine("OpenURL: " + url);
		}
		/// There is no renderer: the file written is a blank one-pixel PNG.
		public static void CaptureScreenshot(string filename)
		{
			string path = Path.IsPathRooted(filename) ? filename : Path.Combine(persistentDataPath, filename);
			File.WriteAllBytes(path, Texture2D.BlankPng);
			Debug.Log("CaptureScreenshot: " + path);
		}
	}

	public static class Screen
	{
		public static int width { get; private set; } = 640;
		public static int height { get; private set; } = 1136;
		public static float dpi { get { return 326; } }
		public static bool fullScreen = true;
		public static ScreenOrientation orientation = ScreenOrientation.Portrait;
		public static void SetResolution(int w, int h, bool full) { width = w; height = h; fullScreen = full; }
	}

	public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }
	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
		public int tapCount;
	}

	public enum KeyCode
	{
		None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		UpArrow = 273, DownArrow, RightArrow, LeftArrow,
	}

	public static class Input
	{
		static Vector3 s_MousePosition;
		static bool s_Down, s_Up;
		static HashSet<KeyCode> s_KeysDown = new HashSet<KeyCode>();

		public static Vector3 mousePosition { get { return s_MousePosition; } }
		/// <summary>
		/// Only button 0 is fed by the host, so any other button always gives false, unlike Unity.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && s_Down; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && s_Up; }
		/// <summary>
		/// No touches are ever reported, unlike Unity on a touch screen, so GetTouch throws for any
		/// index.
		/// </summary>
		public static int touchCount { get { return 0; } }
		public static Touch[] touches { get { return new Touch[0]; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool GetKeyDown(KeyCode key) { return s_KeysDown.Contains(key); }
		/// <summary>
		/// A key shows as held only in the frame the host fed it, and GetKeyUp never fires, whereas
		/// Unity's GetKey stays true while the key is held and GetKeyUp reports the release.
		/// </summary>
		public static bool GetKey(KeyCode key) { return s_KeysDown.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return false; }

		/// Host input: a press, a drag and a release of the left mouse button, and a key press.
		public static void HostTouch(float x, float y) { s_MousePosition = new Vector3(x, y, 0); s_Down = true; }
		public static void HostMove(float x, float y) { s_MousePosition = new Vector3(x, y, 0); }
		public static void HostRelease(float x, float y) { s_MousePosition = new Vector3(x, y, 0); s_Up = true; }
		public static void HostKey(KeyCode key) { s_KeysDown.Add(key); }

		internal static void EndFrame() { s_Down = false; s_Up = false; s_KeysDown.Clear(); }
		internal static void ResetInput() { EndFrame(); s_MousePosition = Vector3.zero; }
	}

	public struct LayerMask
	{
		public int value;
		// The project's layer settings: the built-in layers and the game's "effect" layer.
		static readonly string[] s_Layers = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "effect" };
		public static int NameToLayer(string name) { return Array.IndexOf(s_Layers, name); }
		public static string LayerToName(int layer) { return layer >= 0 && layer < s_Layers.Length ? s_Layers[layer] : ""; }
	}
}

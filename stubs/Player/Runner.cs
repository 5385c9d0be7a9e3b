// The host's part (stands in for the Unity player): loads a scene through its stand-in, runs frames
// of 1/30 s and carries out the typed commands; the tests drive the same class.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Runner
{
	static bool s_Registered;
	readonly TextWriter m_Out;

	public Runner(TextWriter output = null)
	{
		m_Out = output ?? Console.Out;
		if (!s_Registered)
		{
			s_Registered = true;
			SceneStandIns.Register();
			PrefabStandIns.Register();
		}
	}

	/// Forgets the world (scenes, objects, time, input) and empties PlayerPrefs' cache, as a new start.
	public void Reset()
	{
		Runtime.Reset();
		Application.OpenedURLs.Clear();
	}

	public void Start(string scene)
	{
		SceneManager.LoadScene(scene);
		Frame();
	}

	public void Frame() { Runtime.Step(); }
	public void Wait(float seconds) { Runtime.Run(seconds); }

	/// Presses the button at that path (as `screen` prints it) when a player could press it now.
	public bool Click(string path)
	{
		Button b = Find(path)?.GetComponent<Button>();
		if (b == null || !Pressable(b)) { Console.Error.WriteLine("cannot press: " + path); return false; }
		b.onClick.Invoke();
		Frame();
		return true;
	}

	public bool Slide(string path, float value)
	{
		Slider s = Find(path)?.GetComponent<Slider>();
		if (s == null || !Pressable(s)) { Console.Error.WriteLine("cannot slide: " + path); return false; }
		s.value = value;
		Frame();
		return true;
	}

	public void Touch(float x, float y) { Input.HostTouch(x, y); Frame(); }
	public void Move(float x, float y) { Input.HostMove(x, y); Frame(); }
	public void Release(float x, float y) { Input.HostRelease(x, y); Frame(); }
	public void Gui(string label) { GUI.HostPress(label); Frame(); }
	public void Key(string name) { Input.HostKey((KeyCode)Enum.Parse(typeof(KeyCode), name, true)); Frame(); }
	public void Pause() { Runtime.SendToAll("OnApplicationPause", true); Frame(); }
	public void Resume() { Runtime.SendToAll("OnApplicationPause", false); Frame(); }
	public void Quit() { Runtime.SendToAll("OnApplicationQuit"); }

	public static GameObject Find(string path)
	{
		return GameObject.Find("/" + path.TrimStart('/')) ?? GameObject.Find(path);
	}

	public static string PathOf(GameObject go)
	{
		var names = new List<string>();
		for (Transform t = go.transform; t != null; t = t.parent) names.Insert(0, t.gameObject.name);
		return string.Join("/", names);
	}

	/// Shown when it and its parents are active and no CanvasGroup above it is transparent.
	public static bool Visible(Component c)
	{
		if (!c.gameObject.activeInHierarchy || (c is Behaviour b && !b.enabled)) return false;
		for (Transform t = c.transform; t != null; t = t.parent)
		{
			CanvasGroup g = t.GetComponent<CanvasGroup>();
			if (g != null && g.alpha <= 0) return false;
		}
		return true;
	}

	public static bool Pressable(Selectable s)
	{
		if (!Visible(s) || !s.interactable) return false;
		for (Transform t = s.transform; t != null; t = t.parent)
		{
			CanvasGroup g = t.GetComponent<CanvasGroup>();
			if (g != null && (!g.interactable || !g.blocksRaycasts)) return false;
		}
		return true;
	}

	static IEnumerable<T> All<T>() where T : Component
	{
		return Runtime.Roots.SelectMany(r => r.GetComponentsInChildren<T>());
	}

	/// The visible texts, the buttons that can be pressed, what OnGUI drew and the sound playing.
	public string Screen()
	{
		var sb = new StringBuilder();
		foreach (Text t in All<Text>())
			if (Visible(t) && !string.IsNullOrEmpty(t.text)) sb.AppendLine(PathOf(t.gameObject) + ": " + t.text.Replace("\n", "\\n"));
		foreach (Selectable s in All<Selectable>())
			if ((s is Button || s is Slider) && Pressable(s)) sb.AppendLine("button: " + PathOf(s.gameObject));
		foreach (GUIDraw d in GUI.Drawn)
			if (d.Text != null && d.Kind != "Texture") sb.AppendLine("gui " + d.Kind.ToLowerInvariant() + ": " + d.Text);
		foreach (AudioSource a in All<AudioSource>())
		{
			if (a.isPlaying) sb.AppendLine("playing: " + a.clip.name + " (volume " + a.volume.ToString("0.##", CultureInfo.InvariantCulture) + ")");
			foreach (AudioClip c in a.OneShots) sb.AppendLine("played: " + c.name + " (volume " + a.volume.ToString("0.##", CultureInfo.InvariantCulture) + ")");
			a.OneShots.Clear();
		}
		return sb.ToString();
	}

	/// Carries out one typed command; false once the player should stop.
	public bool Execute(string line)
	{
		string[] w = line.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return true;
		string arg = w.Length > 1 ? w[1].Trim() : "";
		string[] xy = arg.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (w[0])
		{
			case "screen": m_Out.Write(Screen()); break;
			case "click": Click(arg); break;
			case "slide": { int i = arg.LastIndexOf(' '); Slide(arg.Substring(0, i), Num(arg.Substring(i + 1))); break; }
			case "touch": Touch(Num(xy[0]), Num(xy[1])); break;
			case "move": Move(Num(xy[0]), Num(xy[1])); break;
			case "release": Release(Num(xy[0]), Num(xy[1])); break;
			case "gui": Gui(arg.Trim('"')); break;
			case "key": Key(arg); break;
			case "wait": Wait(Num(arg)); break;
			case "pause": Pause(); break;
			case "resume": Resume(); break;
			case "quit": Quit(); return false;
			default: Console.Error.WriteLine("unknown command: " + w[0]); break;
		}
		return true;
	}

	static float Num(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }
}

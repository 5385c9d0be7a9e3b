// Stand-in for the Unity engine's built-in components: Camera, AudioSource (keeps clip, volume,
// loop and whether it plays; there is no speaker), Animator (keeps the state played and its
// parameters; its clips' events run as in Animation.cs), Renderer, SpriteRenderer, Rigidbody(2D),
// Collider, Canvas, CanvasGroup. There is no renderer or physics: these hold the values the game
// sets and reads.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public bool orthographic = true;
		public float orthographicSize = 5.68f;

		public static Camera main
		{
			get
			{
				foreach (GameObject r in Runtime.Roots)
					foreach (Camera c in r.GetComponentsInChildren<Camera>())
						if (c.enabled) return c;
				return null;
			}
		}

		/// An orthographic view centred on the camera: orthographicSize world units from the centre to the top edge.
		float UnitsPerPixel { get { return orthographicSize * 2 / Screen.height; } }
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x - Screen.width / 2f) * UnitsPerPixel, c.y + (p.y - Screen.height / 2f) * UnitsPerPixel, p.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3((p.x - c.x) / UnitsPerPixel + Screen.width / 2f, (p.y - c.y) / UnitsPerPixel + Screen.height / 2f, p.z - c.z);
		}
		public Vector3 WorldToViewportPoint(Vector3 p)
		{
			Vector3 s = WorldToScreenPoint(p);
			return new Vector3(s.x / Screen.width, s.y / Screen.height, s.z);
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1.0f;
		public bool loop;
		public bool playOnAwake = true;
		[System.NonSerialized] bool m_Playing;
		[System.NonSerialized] float m_Started;
		/// The clips started with PlayOneShot, newest last (stand-in extra: there is no speaker).
		[System.NonSerialized] public List<AudioClip> OneShots = new List<AudioClip>();

		public bool isPlaying
		{
			get
			{
				if (m_Playing && !loop && clip != null && Time.unscaledTime - m_Started > clip.length) m_Playing = false;
				return m_Playing && clip != null;
			}
		}
		public void Play() { m_Playing = true; m_Started = Time.unscaledTime; }
		public void Stop() { m_Playing = false; }
		public void Pause() { m_Playing = false; }
		public void PlayOneShot(AudioClip c) { if (c != null) OneShots.Add(c); }
		public void PlayOneShot(AudioClip c, float volumeScale) { PlayOneShot(c); }
	}

	public class Animator : Behaviour
	{
		[System.NonSerialized] Dictionary<string, bool> m_Bools = new Dictionary<string, bool>();
		[System.NonSerialized] Dictionary<string, float> m_Floats = new Dictionary<string, float>();
		[System.NonSerialized] Dictionary<string, int> m_Ints = new Dictionary<string, int>();
		/// The state last played (stand-in extra for the host and tests).
		public string currentState { get; private set; }
		public float speed = 1.0f;
		/// Its states are the controller's clips by name; the first is the default state.
		public RuntimeAnimatorController runtimeAnimatorController;
		[System.NonSerialized] internal float m_StateTime;
		[System.NonSerialized] internal int m_NextEvent, m_Plays;

		public void Play(string stateName) { currentState = stateName; m_StateTime = 0; m_NextEvent = 0; m_Plays++; }
		public void Play(string stateName, int layer) { Play(stateName); }
		public void Play(string stateName, int layer, float normalizedTime) { Play(stateName); }
		public void SetBool(string name, bool value) { m_Bools[name] = value; }
		public bool GetBool(string name) { return m_Bools.TryGetValue(name, out bool v) && v; }
		public void SetFloat(string name, float value) { m_Floats[name] = value; }
		public float GetFloat(string name) { return m_Floats.TryGetValue(name, out float v) ? v : 0; }
		public void SetInteger(string name, int value) { m_Ints[name] = value; }
		public int GetInteger(string name) { return m_Ints.TryGetValue(name, out int v) ? v : 0; }
		public void SetTrigger(string name) { m_Bools[name] = true; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material sharedMaterial;
		public Material material
		{
			get { if (sharedMaterial != null && !m_Own) { sharedMaterial = new Material(sharedMaterial); m_Own = true; } return sharedMaterial; }
			set { sharedMaterial = value; m_Own = true; }
		}
		[System.NonSerialized] bool m_Own;
		public int sortingOrder;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
		public bool flipX;
	}

	public class MeshRenderer : Renderer { }

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public Vector3 velocity;
		public Vector3 angularVelocity;
		[System.NonSerialized] bool m_Sleeping;
		public bool IsSleeping() { return m_Sleeping; }
		public void Sleep() { m_Sleeping = true; }
		public void WakeUp() { m_Sleeping = false; }
	}

	public class Rigidbody2D : Component
	{
		public bool isKinematic;
		public Vector2 velocity;
		public float angularVelocity;
		[System.NonSerialized] bool m_Sleeping;
		public bool IsSleeping() { return m_Sleeping; }
		public void Sleep() { m_Sleeping = true; }
		public void WakeUp() { m_Sleeping = false; }
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class Canvas : Behaviour
	{
		public int sortingOrder;
		public bool overrideSorting;
	}

	public class CanvasGroup : Component
	{
		public float alpha = 1.0f;
		public bool interactable = true;
		public bool blocksRaycasts = true;
	}
}

using UnityEngine;

/// <summary>
/// Music of the escape game: loads a clip per id from Resources (Sounds/BGM/ + id name) and
/// loops it on its own AudioSource.
/// </summary>
public class BGM : MonoBehaviour
{
	public enum IDs
	{
		BGM_03,
	}

	public const string ClipPath = "Sounds/BGM/";

	public static BGM singleton;

	public bool IsResourcesLoaded;

	private AudioSource m_Source;
	private AudioClip[] m_Clips;

	void Awake ()
	{
		singleton = this;
		IsResourcesLoaded = false;
		m_Source = gameObject.AddComponent<AudioSource> ();
		m_Source.loop = true;
		LoadResources ();
	}

	private void LoadResources ()
	{
		string[] names = System.Enum.GetNames (typeof(IDs));
		m_Clips = new AudioClip[names.Length];
		for (int i = 0; i < names.Length; i++) {
			m_Clips [i] = Resources.Load<AudioClip> (ClipPath + names [i]);
		}
		IsResourcesLoaded = true;
	}

	public static void Play (IDs id)
	{
		singleton.m_Source.clip = singleton.m_Clips [(int)id];
		singleton.m_Source.Play ();
	}

	public static void Stop ()
	{
		singleton.m_Source.Stop ();
	}
}

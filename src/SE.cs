using UnityEngine;

/// <summary>
/// Sound effects of the escape game: loads a clip per id from Resources (Sounds/SE/ + id name)
/// and plays it once on its own AudioSource.
/// </summary>
public class SE : MonoBehaviour
{
	public enum IDs
	{
		SE_02,
		SE_03,
		SE_06,
	}

	public const string ClipPath = "Sounds/SE/";

	public static SE singleton;

	private AudioSource m_Source;
	private AudioClip[] m_Clips;

	void Awake ()
	{
		singleton = this;
		m_Source = gameObject.AddComponent<AudioSource> ();
		string[] names = System.Enum.GetNames (typeof(IDs));
		m_Clips = new AudioClip[names.Length];
		for (int i = 0; i < names.Length; i++) {
			m_Clips [i] = Resources.Load<AudioClip> (ClipPath + names [i]);
		}
	}

	public static void Play (IDs id)
	{
		singleton.m_Source.PlayOneShot (singleton.m_Clips [(int)id]);
	}
}

using UnityEngine;

/// <summary>
/// Sound singleton with one AudioSource for BGM and one for SE. Subclasses map ids to clips through
/// GetBGMClip/GetSEClip; an id without a clip plays nothing.
/// </summary>
public abstract class SoundCtrlBase<T> : SingletonMonoBehaviour<T> where T : MonoBehaviour
{
	// 新規セーブデータの初期音量
	protected static float s_BGMVolumeDefault = 1.0f;
	protected static float s_SEVolumeDefault = 1.0f;

	private AudioSource m_BGMSource;
	private AudioSource m_SESource;

	public static float GetBGMVolumeDefault() { return s_BGMVolumeDefault; }
	public static float GetSEVolumeDefault() { return s_SEVolumeDefault; }

	protected abstract AudioClip GetBGMClip(int type);
	protected abstract AudioClip GetSEClip(int type);

	public override void Awake()
	{
		base.Awake();

		m_BGMSource = gameObject.AddComponent<AudioSource>();
		m_SESource = gameObject.AddComponent<AudioSource>();
	}

	public virtual void SetupData(int type, float bgm_vol, float se_vol)
	{
		SetBGMVolume(bgm_vol);
		SetSEVolume(se_vol);
	}

	public bool PlayBGM(int type, bool roop_fg)
	{
		AudioClip clip = GetBGMClip(type);
		if (clip == null)
		{
			return false;
		}
		m_BGMSource.clip = clip;
		m_BGMSource.loop = roop_fg;
		m_BGMSource.Play();
		return true;
	}

	// BGMは1系統なので種類に関わらず止める
	public void StopBGM(int type)
	{
		m_BGMSource.Stop();
	}

	public bool PlaySE(int type)
	{
		AudioClip clip = GetSEClip(type);
		if (clip == null)
		{
			return false;
		}
		m_SESource.clip = clip;
		m_SESource.PlayOneShot(clip);
		return true;
	}

	public float GetBGMVolume() { return m_BGMSource.volume; }
	public float GetSEVolume() { return m_SESource.volume; }

	public void SetBGMVolume(float vol)
	{
		m_BGMSource.volume = vol;
	}

	public void SetSEVolume(float vol)
	{
		m_SESource.volume = vol;
	}
}

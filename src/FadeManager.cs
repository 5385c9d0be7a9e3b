using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

/// <summary>
/// Full-screen fade drawn in OnGUI. OUT/FADE_OUT covers the screen, IN/FADE_IN uncovers it.
/// IsFade is true while a fade runs or the screen is covered.
/// </summary>
public class FadeManager : SingletonMonoBehaviour<FadeManager>
{
	public enum FadeStatus
	{
		OUT,
		IN,
		FADE_OUT,
		FADE_IN,
	}

	// どちらも黒で覆う
	public enum FadeType
	{
		BLACK,
		TYPE_MONOCHROME_BLACK,
	}

	public AsyncOperation m_async;

	private Texture2D m_FadeTexture;
	private float m_Alpha = 0.0f;
	private float m_TargetAlpha = 0.0f;
	private float m_FadeTime = 0.0f;
	private bool m_RealTimeFg = false;

	public override void Awake()
	{
		base.Awake();
		m_FadeTexture = new Texture2D(1, 1);
	}

	public override void Update()
	{
		base.Update();

		if (m_Alpha == m_TargetAlpha)
		{
			return;
		}
		// realtime_fg のフェードはゲーム速度の影響を受けない
		float step = (m_RealTimeFg ? Time.unscaledDeltaTime : Time.deltaTime) / m_FadeTime;
		if (m_Alpha < m_TargetAlpha)
		{
			m_Alpha = Mathf.Min(m_Alpha + step, m_TargetAlpha);
		}
		else
		{
			m_Alpha = Mathf.Max(m_Alpha - step, m_TargetAlpha);
		}
	}

	void OnGUI()
	{
		if (m_Alpha <= 0.0f)
		{
			return;
		}
		Color bef_color = GUI.color;
		GUI.color = new Color(0.0f, 0.0f, 0.0f, m_Alpha);
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), m_FadeTexture);
		GUI.color = bef_color;
	}

	public void DoFade(FadeStatus status, FadeType type, float time, bool realtime_fg = false)
	{
		if (status == FadeStatus.OUT || status == FadeStatus.FADE_OUT)
		{
			m_TargetAlpha = 1.0f;
		}
		else
		{
			m_TargetAlpha = 0.0f;
		}
		m_FadeTime = time;
		m_RealTimeFg = realtime_fg;
		if (time <= 0.0f)
		{
			m_Alpha = m_TargetAlpha;
		}
	}

	// 覆われている間かフェード中
	public bool IsFade()
	{
		return m_Alpha > 0.0f || m_TargetAlpha > 0.0f;
	}

	// フェードアウト → シーン読み込み → フェードイン
	public AsyncOperation LoadLevelAsync(string scene_name, float interval)
	{
		m_async = null;
		StartCoroutine(LoadLevelIE(scene_name, interval));
		return m_async;
	}

	private IEnumerator LoadLevelIE(string scene_name, float interval)
	{
		DoFade(FadeStatus.OUT, FadeType.BLACK, interval);
		while (m_Alpha < 1.0f)
		{
			yield return null;
		}

		m_async = SceneManager.LoadSceneAsync(scene_name, LoadSceneMode.Additive);
		while (m_async.progress < 0.9f)
		{
			yield return null;
		}

		DoFade(FadeStatus.IN, FadeType.BLACK, interval);
	}
}

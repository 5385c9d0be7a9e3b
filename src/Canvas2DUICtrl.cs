using UnityEngine;

/// <summary>
/// Base of the scene canvases: sort order on the Canvas and one alpha for the whole canvas on its
/// CanvasGroup. DoFade moves that alpha in Update, so a subclass that skips base.Update (pause)
/// holds the fade.
/// </summary>
public class Canvas2DUICtrl : MonoBehaviour
{
	// 小さい順に奥
	public enum SortOder
	{
		BASE_POP = 0,
		TITLE,
		UI_TITLE,
		CANVAS_GAMEUI_SUB_1,
	}

	public enum AnimeType
	{
		FADE = 0,
		FADE_IN,
		IMG_SPRITE_BG,
		OUT,		//覆いを外す：表示される
	}

	public enum FadeStatus
	{
		IN = 0,
		OUT,
		FADE_IN,
		FADE_END,
	}

	public static GameObject m_ActiveCanbas;

	private Canvas m_Canvas;
	private CanvasGroup m_CanvasGroup;

	private bool m_FadeFg = false;
	private float m_FadeTime = 0.0f;
	private float m_FadeSec = 0.0f;
	private float m_FadeStartAlpha = 0.0f;
	private float m_FadeEndAlpha = 0.0f;

	public virtual void Awake()
	{
		m_Canvas = GetComponent<Canvas>();
		if (m_Canvas == null)
		{
			m_Canvas = gameObject.AddComponent<Canvas>();
		}
		m_CanvasGroup = GetComponent<CanvasGroup>();
		if (m_CanvasGroup == null)
		{
			m_CanvasGroup = gameObject.AddComponent<CanvasGroup>();
		}
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		if (m_FadeFg == false)
		{
			return;
		}
		m_FadeTime += Time.deltaTime;
		m_CanvasGroup.alpha = Mathf.Lerp(m_FadeStartAlpha, m_FadeEndAlpha, m_FadeTime / m_FadeSec);
		if (m_FadeTime >= m_FadeSec)
		{
			m_FadeFg = false;
		}
	}

	public virtual void LateUpdate()
	{
	}

	public void SetupCanvasData(bool disp_fg, SortOder sort, float alpha)
	{
		m_Canvas.enabled = disp_fg;
		m_Canvas.sortingOrder = (int)sort;
		CanvasItemAlphaChenge(alpha);
	}

	// 即時に変更（フェード中なら止める）
	public void CanvasItemAlphaChenge(float alpha)
	{
		m_FadeFg = false;
		m_CanvasGroup.alpha = alpha;
	}

	/// <summary>
	/// Fades into view (alpha 1) for every status except OUT; OUT fades out of view (alpha 0)
	/// unless the type is AnimeType.OUT, which takes the cover off and so fades in.
	/// </summary>
	public void DoFade(AnimeType type, FadeStatus status, float time)
	{
		m_FadeEndAlpha = 1.0f;
		if (status == FadeStatus.OUT && type != AnimeType.OUT)
		{
			m_FadeEndAlpha = 0.0f;
		}
		m_FadeStartAlpha = m_CanvasGroup.alpha;
		m_FadeSec = time;
		m_FadeTime = 0.0f;
		m_FadeFg = true;
	}
}

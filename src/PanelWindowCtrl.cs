/*
 * Base for panel windows that open and close with an animation. IntitWindow must run first: it
 * records the current position, scale and Image alpha as the shown pose and works out a hidden
 * pose from the animation type. OpneWindow and CloseWindow share AnimWindow, which turns the
 * object on and starts a coroutine. That coroutine moves between the two poses and sets m_DispFg
 * at the end. Subclasses get the AnimStart and SetAnimState hooks.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class PanelWindowCtrl : MonoBehaviour
{

	/// <summary>
	/// Picks the animation: a fade, a grow from zero scale, or a slide in from one side by the
	/// panel's own size.
	/// </summary>
	public enum OpneAnimeType {
		
		Alpha = 0,
		Scale,
		SlideT,
		SlideB,
		SlideR,
		SlideL,
	};

	public OpneAnimeType m_OpneAnimeType = OpneAnimeType.Alpha;
	public bool m_DispFg;
	/// <summary>
	/// True while an open or close coroutine is running; a new coroutine checks it and does not
	/// start.
	/// </summary>
	public bool m_AnimeFg;

	/// <summary>
	/// Added when the object has none, so the fade also dims child graphics, not only this Image.
	/// </summary>
	private CanvasGroup CanvasGp;
	//表示位置
	private Vector3 DispPos;
	//はんだん用初期位置
	private Vector3 InitPos;
	//表示サイズ
	private Vector3 DispScale;
	//はんだん用初期表示サイズ
	private Vector3 InitScale;
	//表示アルファ値
	private float DispAlpha;
	//はんだん用初期アルファ値
	private float InitAlpha;
	//スピードアップ
	private bool SpeedUpFg;

	public virtual void Awake()
	{

	}
	public virtual void Start()
	{

	}

	public virtual void Update()
	{
	}

	public bool IsDisp()
	{
		return m_DispFg;
	}

	public bool IsAnime()
	{
		return m_AnimeFg;
	}
	public bool IsActive()
	{
		// True while the window is shown or still animating, including a close that has not
		// finished yet.
		return (IsDisp() || IsAnime());
	}

	public void SetSpeedUP(bool fg)
	{
		SpeedUpFg = fg;
	}

	/// <summary>
	/// Reads the RectTransform and Image, so both must exist; without an Image, reading im.color
	/// throws. The current transform becomes the shown pose, so call this while the panel sits
	/// where it should appear.
	/// </summary>
	public void IntitWindow(OpneAnimeType type,bool disp_fg = false)
	{
		m_OpneAnimeType = type;
		CanvasGp = GetComponent<CanvasGroup> ();

		if(CanvasGp == null)
		{
			CanvasGp = this.gameObject.AddComponent<CanvasGroup>();
		}

		RectTransform rt = GetComponent(typeof(RectTransform)) as RectTransform;

		DispPos = rt.localPosition;
		DispScale = rt.localScale;

		Image im = GetComponent(typeof(Image)) as Image;
		DispAlpha = im.color.a;
		// Every type fades from alpha 0, but only the Alpha coroutine uses this value.
		InitAlpha = 0.0f;

		switch(m_OpneAnimeType)
		{
			case OpneAnimeType.Alpha:
				InitPos = DispPos;
				InitScale = DispScale;

				break;
			case OpneAnimeType.Scale:
				InitPos = DispPos;
				InitScale = new Vector3(0.0f,0.0f,0.0f);
				break;
			case OpneAnimeType.SlideT:
				// Starts one panel height above the shown position; with DispPos.y 0 and a height
				// of 600, InitPos.y is 600. The other slides shift by height or width in their own
				// direction.
				InitPos = new Vector3(DispPos.x, DispPos.y + rt.sizeDelta.y , DispPos.z);
				InitScale = DispScale;
				break;

			case OpneAnimeType.SlideB:
				InitPos = new Vector3(DispPos.x, DispPos.y - rt.sizeDelta.y , DispPos.z);
				InitScale = DispScale;
				break;
			case OpneAnimeType.SlideR:
				InitPos = new Vector3(DispPos.x + rt.sizeDelta.x, DispPos.y , DispPos.z);
				InitScale = DispScale;
				break;
			case OpneAnimeType.SlideL:
				InitPos = new Vector3(DispPos.x -rt.sizeDelta.x, DispPos.y , DispPos.z);
				InitScale = DispScale;
				break;
			default:
				break;
		}

		// With disp_fg false the panel is placed at its hidden pose and turned off; with true it
		// is shown at full pose. Neither branch changes alpha.
		if(disp_fg == false)
		{
			m_DispFg = false;
			m_AnimeFg = false;
			rt.localPosition = InitPos;
			rt.localScale = InitScale;
			
			this.gameObject.SetActive(m_DispFg);
		} else {
			m_DispFg = true;
			m_AnimeFg = false;
			rt.localPosition = DispPos;
			rt.localScale = DispScale;
			
			this.gameObject.SetActive(m_DispFg);
		}
	}

	public virtual void OpneWindow(int fg = -1)
	{
		// The base ignores fg; subclasses use it to set up their contents.
		AnimWindow(true);
	}

	public virtual void CloseWindow()
	{
		AnimWindow(false);
	}

	private void AnimWindow(bool op_fg)
	{
		// Opening takes 0.4 seconds and closing 0.2 seconds. With speed-up set, both take 0.2
		// seconds.
		float sec = 0.4f;

		if(SpeedUpFg == true)
		{
			sec = sec / 2.0f;
		} else if(op_fg == false)
		{
			sec = sec / 2.0f;

		}

		// The object is turned on first because Unity cannot start a coroutine on an inactive
		// GameObject.
		this.gameObject.SetActive(true);
		AnimStart();
		if(op_fg == true)
		{
			// This reports the busy state before the coroutine's own m_AnimeFg check, so the state
			// is reported even when that check ends the coroutine at once.
			SetAnimState(ItemViewCtrl.ViewState.BusyDisp);
		} else {
			SetAnimState(ItemViewCtrl.ViewState.BusyClose);
		}
		switch(m_OpneAnimeType)
		{
			case OpneAnimeType.Alpha:
				StartCoroutine(AlphaAnimIE(op_fg, sec));
				break;
			case OpneAnimeType.Scale:
				StartCoroutine(ScaleAnimIE(op_fg, sec));
				break;
			case OpneAnimeType.SlideT:
			case OpneAnimeType.SlideB:
			case OpneAnimeType.SlideR:
			case OpneAnimeType.SlideL:
				StartCoroutine(SlideAnimIE(op_fg,sec));
				break;

			default:
				break;
		}
	}

	public virtual void AnimStart()
	{

	}

	private IEnumerator SlideAnimIE(bool op_fg,float sec)
	{
		
		float startTime = Time.time;
		
		// When another animation is running, this one exits at once without changing the pose or
		// the flags.
		if(m_AnimeFg == true)
		{
			yield break;
		}
		
		m_AnimeFg = true;
		
		float time = 0.0f;
		RectTransform rt = GetComponent (typeof(RectTransform)) as RectTransform;

		if (op_fg == true) {
			// time/sec climbs from 0 to just past 1 (Lerp clamps it). With 0.4 seconds at 60 fps
			// this takes about 24 frames. The loop can stop short of the end, so the exact final
			// pose is set afterwards.
			while (time <= sec) {
				rt.localPosition = Vector3.Lerp (InitPos, DispPos, time / sec);
				time += Time.deltaTime;
				yield return null;
			}
			
			yield return null;
			
			rt.localPosition = DispPos;
			
		} else {
			while (time <= sec) {
				rt.localPosition = Vector3.Lerp (DispPos, InitPos, time / sec);
				time += Time.deltaTime;
				yield return null;
			}
			
			yield return null;
			
			rt.localPosition = InitPos;
			
		}

		yield return null;
		// m_DispFg changes only after the motion ends, so IsDisp stays false for the whole of an
		// open.
		m_DispFg = op_fg;

		if(op_fg == false)
		{
			// Closing turns the object off only after it has reached the hidden pose.
			this.gameObject.SetActive(false);
			SetAnimState(ItemViewCtrl.ViewState.Closed);
		} else {
			SetAnimState(ItemViewCtrl.ViewState.Disp);
		}

		m_AnimeFg = false;
		yield return null;
	}

	private IEnumerator ScaleAnimIE(bool op_fg,float sec)
	{
		
		float startTime = Time.time;
		
		if(m_AnimeFg == true)
		{
			yield break;
		}
		
		m_AnimeFg = true;
		
		float time = 0.0f;
		RectTransform rt = GetComponent (typeof(RectTransform)) as RectTransform;

		if (op_fg == true) 
		{
			Debug.Log("scale:" + DispScale + "," + sec);
			// Lerp from zero scale, or from the shown scale for a Scale window; an Alpha window's
			// two scales are equal, so nothing visibly changes.
			while (time <= sec) {
				rt.localScale = Vector3.Lerp (InitScale, DispScale, time / sec);
				time += Time.deltaTime;
				yield return null;
			}
			
			yield return null;
			
			rt.localScale = DispScale;
			
		} else {
			while (time <= sec) {
				rt.localScale = Vector3.Lerp (DispScale, InitScale, time / sec);
				time += Time.deltaTime;
				yield return null;
			}
			
			yield return null;
			
			rt.localScale = InitScale;
			
		}

		yield return null;
		m_DispFg = op_fg;

		if(op_fg == false)
		{
			this.gameObject.SetActive(false);
			SetAnimState(ItemViewCtrl.ViewState.Closed);
		} else {
			SetAnimState(ItemViewCtrl.ViewState.Disp);
		}

		m_AnimeFg = false;
		yield return null;
	}

	private IEnumerator AlphaAnimIE(bool op_fg,float sec)
	{

		float startTime = Time.time;
		
		if(m_AnimeFg == true)
		{
			yield break;
		}
		
		m_AnimeFg = true;
		
		float time = 0.0f;
		
		Image im = GetComponent (typeof(Image)) as Image;
		Color col = im.color;

		if (op_fg == true) {
			while (time <= sec) {
				// Color is a struct, so the changed copy must be assigned back to the Image. The
				// CanvasGroup gets the same alpha so that children fade with the panel.
				col.a = Mathf.Lerp (InitAlpha, DispAlpha, time / sec);
				if(im) im.color = col;
				if(CanvasGp) CanvasGp.alpha = col.a;
				time += Time.deltaTime;
				yield return null;
			}
			
			yield return null;
			
			col.a = DispAlpha;
			if(im) im.color = col;
			if(CanvasGp) CanvasGp.alpha = col.a;
			
		} else {
			while (time <= sec) {
				col.a = Mathf.Lerp (DispAlpha, InitAlpha, time / sec);
				if(im) im.color = col;
				if(CanvasGp) CanvasGp.alpha = col.a;
				time += Time.deltaTime;
				yield return null;
			}
			
			yield return null;
			
			col.a = InitAlpha;
			if(im) im.color = col;
			if(CanvasGp) CanvasGp.alpha = col.a;
			
		}

		yield return null;
		m_DispFg = op_fg;
		if(op_fg == false)
		{
			// Puts the alpha recorded at init back after closing, so the next fade-in goes up to it
			// again.
			if(im)
			{
				Color set_col = im.color;
				set_col.a = DispAlpha;
				im.color = set_col;
			}
			if(CanvasGp) CanvasGp.alpha = DispAlpha;
			
			this.gameObject.SetActive(false);
			SetAnimState(ItemViewCtrl.ViewState.Closed);
		} else {
			SetAnimState(ItemViewCtrl.ViewState.Disp);
		}

		m_AnimeFg = false;
		yield return null;
	}

	/// <summary>
	/// Hook for subclasses to follow the busy, shown and closed states; the base does nothing.
	/// </summary>
	protected virtual void SetAnimState(ItemViewCtrl.ViewState state)
	{
	}
}

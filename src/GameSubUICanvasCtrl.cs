/*
 * Runs the sub-UI canvas that hosts seven popup panels and the option, status and present buttons.
 * Awake sets each panel's open animation, Start fades the canvas in after a delay, and Update
 * shows input-blocking overlays while any panel is open and publishes that state in
 * GameData.m_OpenSubWindowFg. OpenWindow is the single switch that opens or closes panels by
 * UIWndEventType, and OnButtonEvent and OnURLButtonEvent map button codes onto it. A
 * self-restarting coroutine pulses an effect behind the present button.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;


public class GameSubUICanvasCtrl : Canvas2DUICtrl
{
	public GameObject m_OptionBt;
	public GameObject m_StatusBt;
	public GameObject m_PresentBt;
	public GameObject m_PresentEffect;
	private Vector3 m_OptionVec;
	private Vector3 m_StatusVec;
	private Vector3 m_PresentVec;
	private Vector3 m_PresentEffectVec;

	public GameObject m_InputblockPanel;
	public GameObject m_InputblockPanel2;
	public FullScreenAdPanel m_FullScreenAdPanel;
	public NoticePanel m_NoticePanel;
	public OptionPanel m_OptionPanel;
	public StatusPanel m_StatusPanel;
	public TextInputPanel m_TextInputPanel;
	public TutorialPanel m_TutorialPanel;
	public AccountingPanel m_AccountingPanel;

	private float m_def_fade_time = 0.5f;

	/// <summary>
	/// Set by DispButton; while it is false, DispPresentButton hides the present button whatever fg
	/// it is given.
	/// </summary>
	private bool m_UIBtDispFg = true;

	/// <summary>
	/// True while a PresentboxEffectIE run is in progress, so a second start exits at once instead
	/// of animating the same image twice.
	/// </summary>
	private bool PresentboxEffectFg = false;

	// Use this for initialization
	public override void Awake ()
	{
		base.Awake ();

		SetupCanvasData (true, Canvas2DUICtrl.SortOder.CANVAS_GAMEUI_SUB_1, 0);
		
		m_InputblockPanel.SetActive (false);
		m_InputblockPanel2.SetActive (false);
		
		m_FullScreenAdPanel.IntitWindow (PanelWindowCtrl.OpneAnimeType.SlideT, false);
		m_OptionPanel.IntitWindow (PanelWindowCtrl.OpneAnimeType.SlideR, false);
		m_StatusPanel.IntitWindow (PanelWindowCtrl.OpneAnimeType.SlideR, false);
		m_TextInputPanel.IntitWindow (PanelWindowCtrl.OpneAnimeType.Scale, false);
		m_NoticePanel.IntitWindow (PanelWindowCtrl.OpneAnimeType.Scale, false);

		m_TutorialPanel.IntitWindow (PanelWindowCtrl.OpneAnimeType.SlideT, false);
 
 
		m_AccountingPanel.IntitWindow (PanelWindowCtrl.OpneAnimeType.SlideT, false);



		m_OptionVec = m_OptionBt.transform.localPosition;
		m_StatusVec = m_StatusBt.transform.localPosition;
		m_PresentVec = m_PresentBt.transform.localPosition;
		m_PresentEffectVec = m_PresentEffect.transform.localPosition;

	}
	
	// Use this for initialization
	public override void Start ()
	{
		base.Start ();

		StartCoroutine (StartIE ());
	}
	
	// Update is called once per frame
	public override void Update ()
	{
		// While GameData reports a pause, neither the base update nor the overlay sync runs, so
		// the overlays keep their last state.
		if (SingletonMonoBehaviour<GameData>.Instance.IsPause ()) {
			return; 
		}

		base.Update ();

		// Any open panel sets the shared m_OpenSubWindowFg and shows the first input blocker.
		// OpenWindow reads that flag to refuse the option, status and text-input panels.
		if (m_FullScreenAdPanel.IsActive () || m_NoticePanel.IsActive () || m_OptionPanel.IsActive () ||
			m_StatusPanel.IsActive () || m_TextInputPanel.IsActive () || m_TutorialPanel.IsActive () || m_AccountingPanel.IsActive ()) {
			SingletonMonoBehaviour<GameData>.Instance.m_OpenSubWindowFg = true;
			m_InputblockPanel.SetActive (SingletonMonoBehaviour<GameData>.Instance.m_OpenSubWindowFg);

			// The second blocker shows only for the notice panel, which both the NOTICE and
			// PRESENT events open.
			if (m_NoticePanel.IsActive ()) {
				m_InputblockPanel2.SetActive (true);
			} else {
				m_InputblockPanel2.SetActive (false);
			}
 
		} else {
			// With no panel open, both blockers hide and the shared flag clears.
			SingletonMonoBehaviour<GameData>.Instance.m_OpenSubWindowFg = false;
			m_InputblockPanel.SetActive (SingletonMonoBehaviour<GameData>.Instance.m_OpenSubWindowFg);
			m_InputblockPanel2.SetActive (SingletonMonoBehaviour<GameData>.Instance.m_OpenSubWindowFg);
		}
	}

	public override void LateUpdate ()
	{
		if (SingletonMonoBehaviour<GameData>.Instance.IsPause ()) {
			return;
		}
		base.LateUpdate ();
	}

	private IEnumerator StartIE ()
	{
		float startTime = Time.time;
		
		// The canvas waits one second, then fades in over m_def_fade_time (0.5 s) and is
		// registered as the static active canvas.
		yield return new WaitForSeconds (1f);
		
		
		DoFade (AnimeType.FADE_IN, FadeStatus.FADE_END, m_def_fade_time);

		Canvas2DUICtrl.m_ActiveCanbas = this.gameObject;

		yield return null;

	}

	
	/// <summary>
	/// Works like StartIE with a three-second wait; ReStartCanvas sets item alpha to 0 first, so
	/// the canvas starts hidden.
	/// </summary>
	private IEnumerator ReStartIE ()
	{
		
		float startTime = Time.time;
		
		yield return new WaitForSeconds (3f);
		
		
		DoFade (AnimeType.FADE_IN, FadeStatus.FADE_END, m_def_fade_time);
		
		Canvas2DUICtrl.m_ActiveCanbas = this.gameObject;
		
		yield return null;
		
	}

	private IEnumerator ShareIE ()
	{
		string url_str = string.Empty;
		string tweet = string.Empty;
		string imagePath = string.Empty;

		yield return null;
	}

	


	
	/// <summary>
	/// Pulses the present effect: over about one second, alpha falls from 0.5 to 0 while scale
	/// grows from 1 to 2, so at time 0.5 alpha is 0.25 and scale is 1.5. The coroutine then clears
	/// the guard flag and starts itself again, so the pulse repeats.
	/// </summary>
	private IEnumerator PresentboxEffectIE ()
	{
		if (PresentboxEffectFg) {
			yield break;
		}
		PresentboxEffectFg = true;


		float sec = 1.0f;
		float time = 0;
		float FAlpha = 0.5f;
		float TAlpha = 0.0f;
		Vector3 FScale = new Vector3 (1.0f, 1.0f, 1.0f);
		Vector3 TScale = new Vector3 (2.0f, 2.0f, 1f);
		Image im = m_PresentEffect.GetComponent<Image> ();
		RectTransform rt = m_PresentEffect.GetComponent (typeof(RectTransform)) as RectTransform;

		Color col = im.color;
		col.a = FAlpha;
		im.color = col;
		// A zero scale for the first frame keeps the effect invisible before the lerp starts at
		// full size.
		rt.localScale = new Vector3 (0, 0, 0);

		yield return null;

		// time can pass sec by up to one frame, so the end values are set explicitly after the
		// loop.
		while (time <= sec) {
			col.a = Mathf.Lerp (FAlpha, TAlpha, (time) / sec);
			im.color = col;
			rt.localScale = Vector3.Lerp (FScale, TScale, (time) / sec);
			time += Time.deltaTime;
			yield return null;
		}
		yield return null;

		col.a = TAlpha;
		im.color = col;
		rt.localScale = TScale;

		yield return null;

		PresentboxEffectFg = false;
		StartCoroutine (PresentboxEffectIE ());
	}



	public void LaunchStore ()
	{
	}

	public void ReStartCanvas ()
	{
		CanvasItemAlphaChenge (0);
		StartCoroutine (ReStartIE ());
	}

	public void DispButton (bool fg)
	{
		// Only the option and status buttons follow fg here; the present button reads the stored
		// flag later in DispPresentButton.
		m_UIBtDispFg = fg;
		m_OptionBt.SetActive (m_UIBtDispFg);
		m_StatusBt.SetActive (m_UIBtDispFg);


	}

	public void DispPresentButton (bool fg)
	{
		if (!m_UIBtDispFg) {
			StopCoroutine (PresentboxEffectIE ());
			m_PresentEffect.SetActive (false);
			m_PresentBt.SetActive (false);
			return;
		}
		
		
		// Showing the present button starts the pulse; the guard flag makes a second start exit if
		// a loop is already running.
		if (fg) {
			m_PresentBt.SetActive (true);
			m_PresentEffect.SetActive (true);
			StopCoroutine (PresentboxEffectIE ());
			StartCoroutine (PresentboxEffectIE ());
		} else {
			StopCoroutine (PresentboxEffectIE ());
			m_PresentEffect.SetActive (false);
			m_PresentBt.SetActive (false);
		}
	}

	public bool OpenWindow (UIWndEventType type, bool open_fg, int fg = 0, int pram = 0)
	{

		// ret is never changed, so callers always get true.
		bool ret = true;
		if (open_fg) {
			switch (type) {
			case UIWndEventType.FULLSCREENAD:
				m_FullScreenAdPanel.OpneWindow (fg);
				break;
			case UIWndEventType.OPTION:
				// The option, status and text-input panels open only when no sub-window is open,
				// using the flag that Update sets each frame; the other panels open regardless.
				if (!SingletonMonoBehaviour<GameData>.Instance.m_OpenSubWindowFg) {
					m_OptionPanel.OpneWindow (fg);
				}
		
				
				break;
			case UIWndEventType.SATUS:
				if (!SingletonMonoBehaviour<GameData>.Instance.m_OpenSubWindowFg) {
					m_StatusPanel.OpneWindow (fg);
				}
				break;
			// PRESENT and NOTICE both open the notice panel and pass pram as its second argument.
			case UIWndEventType.PRESENT:
				m_NoticePanel.OpneWindow (fg, pram);
				break;
			case UIWndEventType.TUTORIAL:
				m_TutorialPanel.OpneWindow (fg);
				break;
			case UIWndEventType.TEXT_INPUT:
				if (!SingletonMonoBehaviour<GameData>.Instance.m_OpenSubWindowFg) {
					m_TextInputPanel.OpneWindow (fg);
				}	
				break;
			case UIWndEventType.NOTICE:
				m_NoticePanel.OpneWindow (fg,pram);
				break;
			case UIWndEventType.ACCOUNTING:
				m_AccountingPanel.OpneWindow (fg);
				break;

			

			default:
				break;
			}

		} else {
			switch (type) {
			case UIWndEventType.FULLSCREENAD:
				m_FullScreenAdPanel.CloseWindow ();
				break;
			case UIWndEventType.PRESENT:
				m_NoticePanel.CloseWindow();
				break;
			case UIWndEventType.TUTORIAL:
				m_TutorialPanel.CloseWindow ();
				break;
			// Closing options or status saves data and then opens the full-screen ad panel with
			// fg; status also sends a CHANGE_STATUS update before that.
			case UIWndEventType.OPTION:
				m_OptionPanel.CloseWindow ();
				SingletonMonoBehaviour<GameData>.Instance.SaveData ();

				m_FullScreenAdPanel.OpneWindow (fg);
				break;
			case UIWndEventType.SATUS:
				m_StatusPanel.CloseWindow ();
				SingletonMonoBehaviour<GameData>.Instance.SaveData ();
				
				SingletonMonoBehaviour<GameData>.Instance.GameUpdate (new CGameUpdateEventData (GameUpdateType.CHANGE_STATUS, 0, 0, string.Empty));
				
				m_FullScreenAdPanel.OpneWindow (fg);
				break;
			case UIWndEventType.NOTICE:
				m_NoticePanel.CloseWindow ();
				break;
			case UIWndEventType.TW_SEND:
			case UIWndEventType.TW_FORRO:
				break;
			case UIWndEventType.ACCOUNTING:
				m_AccountingPanel.CloseWindow ();
				break;

			case UIWndEventType.TEXT_INPUT:
				m_TextInputPanel.CloseWindow ();
				break;

			// Any type without its own close case, SLOT included, lands here, closes every panel
			// and then saves.
			case UIWndEventType.CLOSE_ALL_WINDOW:
			default:

				m_FullScreenAdPanel.CloseWindow ();
				m_NoticePanel.CloseWindow ();
				m_OptionPanel.CloseWindow ();
				m_StatusPanel.CloseWindow ();
				m_TextInputPanel.CloseWindow ();
				m_TutorialPanel.CloseWindow ();
				m_AccountingPanel.CloseWindow ();

				SingletonMonoBehaviour<GameData>.Instance.SaveData ();
				
				break;
			}
		}

		return ret;
	}

	// ボタンイベント
	public void OnButtonEvent (int fg)
	{
		
		// Codes 1 to 10 come in open/close pairs, with odd codes opening; 11 does nothing, 12 to
		// 17 are single actions, and 0 or any unknown code closes everything.
		switch (fg) {
		case 1:
			OpenWindow (UIWndEventType.FULLSCREENAD, true);
			break;
		case 2:
			OpenWindow (UIWndEventType.FULLSCREENAD, false);
			break;
		case 3:
			OpenWindow (UIWndEventType.OPTION, true);
			break;
		case 4:
			OpenWindow (UIWndEventType.OPTION, false);
			break;
		case 5:
			OpenWindow (UIWndEventType.SATUS, true);
			break;
		case 6:
			OpenWindow (UIWndEventType.SATUS, false);
			break;
		case 7:
			OpenWindow (UIWndEventType.TUTORIAL, true);
			break;
		case 8:
			OpenWindow (UIWndEventType.TUTORIAL, false);
			break;
		case 9:
			// SLOT has no open case in OpenWindow, so code 9 changes nothing, while code 10
			// reaches the close branch's default and closes every panel.
			OpenWindow (UIWndEventType.SLOT, true);
			break;
		case 10:
			OpenWindow (UIWndEventType.SLOT, false);
			break;
		case 11:
		
		
			break;
		case 12:
			OpenWindow (UIWndEventType.NOTICE, false);
			break;
		case 13:
			OpenWindow (UIWndEventType.PRESENT, true, 1);
			break;
		case 14:
			OpenWindow (UIWndEventType.PRESENT, false, 1);
			break;
		case 15:
			OpenWindow (UIWndEventType.TW_SEND, false);
			break;
		case 16:
			OpenWindow (UIWndEventType.ACCOUNTING, true, 1);
			break;
		case 17:
			OpenWindow (UIWndEventType.ACCOUNTING, false, 1);
			break;
	
		case 0:
		default:
			
			OpenWindow (UIWndEventType.CLOSE_ALL_WINDOW, false);
			
			break;
			
		}
	}
	
	
	// ボタンイベント
	public void OnURLButtonEvent (int fg)
	{
		
		switch (fg) {
		case 0:
			LaunchStore ();
			break;
		case 1:
			// With no network, the notice panel opens with CommunicationError as its fg instead of
			// the requested action.
			if (Application.internetReachability == NetworkReachability.NotReachable) {
				OpenWindow (UIWndEventType.NOTICE, true, (int)UIWndNoticeEventType.CommunicationError);
			} else {
				OpenWindow (UIWndEventType.TW_SEND, true);
			}
			break;
		case 2:
			if (Application.internetReachability == NetworkReachability.NotReachable) {
				OpenWindow (UIWndEventType.NOTICE, true, (int)UIWndNoticeEventType.CommunicationError);
			} else {
				OpenWindow (UIWndEventType.TW_FORRO, true);
			}
			break;
		case 3:
			StartCoroutine (ShareIE ());
			break;
		case 4:
			Application.OpenURL ("http://www.google.co.jp");
			break;
		case 5:
			Application.OpenURL ("http://www.google.co.jp");
			break;
		case 6:
			Application.OpenURL ("http://www.google.co.jp");
			break;

		default:
			
			break;
			
		}
	}

}

/*
 * A timed message popup: opening shows it and its two backgrounds and starts m_Timer, and Update
 * closes it once the timer passes its limit.
 */
using UnityEngine;
using System;


public class MassagePanel : PanelWindowCtrl
{
	public int m_InputFg;

	private string m_Massage;
	public UnityEngine.UI.Text m_Txt;

	/// <summary>
	/// -1 means no countdown is running; OpneWindow sets it to 0 to start one.
	/// </summary>
	public float m_Timer = -1.0f;

	public bool m_MassageFadeCancelFg = true;

	public GameObject MessageBG_SC;
	public GameObject MessageBG_ZM;

	public DisplayManager dispManager;
	private CharaIconCtrl charaIcon;

	// Use this for initialization
	public override void Awake ()
	{
		SetSpeedUP (true);
	}
	
	// Use this for initialization
	public override void Start ()
	{

	}
	
	// Update is called once per frame
	public override void Update ()
	{
		float timing = 3.0f;
		// The limit is 3 s, or 1.5 s when m_MassageFadeCancelFg is false. OpneWindow resets the
		// flag to true, so the short limit applies only if the flag is cleared after opening.
		if (!m_MassageFadeCancelFg) {
			timing = timing / 2.0f;			
		}


		if (m_Timer>=0) {
			m_Timer += Time.smoothDeltaTime;

			if (m_Timer > timing) {
				Debug.Log ("Close");
				CloseWindow ();
				// After closing, the parent DisplayManager shows the zoom icon again, and the
				// timer returns to idle.
				GetComponentInParent<DisplayManager> ().DispZoomIcon (true);
				m_Timer = -1f;
			}
		}

	}
	
	public override void OpneWindow (int fg)
	{
		m_MassageFadeCancelFg = true;
		InitWindowItem (fg);
		base.OpneWindow (fg);
		MessageBG_SC.SetActive (true);
		MessageBG_ZM.SetActive (true);
		m_Timer = 0;
	}
	
	public override void CloseWindow ()
	{
		base.CloseWindow ();
		MessageBG_SC.SetActive (false);
		MessageBG_ZM.SetActive (false);
	}

	private void InitWindowItem (int fg)
	{
		m_InputFg = fg;
	}

	public void SetMassage (string data00, string data01 = null, string data02 = null)
	{
		// Only the first part has '@' turned into line breaks; ("A@B", "C") shows A, B and C on
		// three lines.
		m_Massage = data00.Replace ("@", "\n");
		
		if (data01 != null) {
			m_Massage = m_Massage + "\n" + data01;
		}
		if (data02 != null) {
			m_Massage = m_Massage + "\n" + data02;
		}
		m_Txt.text = m_Massage;
	}
	

}

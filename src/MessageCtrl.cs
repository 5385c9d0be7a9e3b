/*
 * Shows the message window with a character icon and closes it by itself after a timeout. Init
 * must run before OpenWindow because it looks up the animator, icon and text, and it leaves the
 * window hidden. OpenWindow starts Timer at 0; Update adds time each frame and, once the limit
 * passes, closes the window and shows the zoom icon through the parent DisplayManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class MessageCtrl : MonoBehaviour
{
	public Image CharaIcon;
	public Sprite[] IconSprite;
	public GameObject MessageBG_SC;
	public GameObject MessageBG_ZM;

	public Text MessageText;

	public bool FadeCancelFg = true;

	private string m_Massage;


	//クロウズまでの時間
	public float Timer = -1;

	private Animator anim;

	private CharaIconCtrl charaIcon;
	// Use this for initialization
	void Start ()
	{
	
	}

	public void Init ()
	{
		anim = GetComponentInChildren<Animator> ();
		charaIcon = GetComponentInChildren<CharaIconCtrl> ();
		MessageText = GetComponentInChildren<Text> ();
		charaIcon.Init ();
		charaIcon.SetBase (CST.GetStageHuman (GameManager.Stage ().ID), 0);

		anim.gameObject.SetActive (false);
	}

	// Update is called once per frame
	void Update ()
	{
		float fadeTime = 3f;

		if (FadeCancelFg == false) {
			// The limit is 3 seconds, or 1.5 if FadeCancelFg was set false after the window
			// opened, since OpenWindow sets it back to true.
			fadeTime /= 2;
		}

		if (Timer >= 0) {
			Timer += Time.smoothDeltaTime;
			if (Timer > fadeTime) {
				Debug.Log ("Close");
				CloseWindow ();
				GetComponentInParent<DisplayManager> ().DispZoomIcon (true);
				// -1 marks the timer as idle, so Update stops counting until the next OpenWindow.
				Timer = -1;
			}
		}
	}

	public void OpenWindow (int charaID = -1)
	{
		FadeCancelFg = true;
		Timer = 0;
		anim.gameObject.SetActive (true);
		anim.Play ("Open");
		MessageBG_SC.SetActive (true);
		MessageBG_ZM.SetActive (true);
	}

	public void CloseWindow ()
	{
		anim.Play ("Close");
		MessageBG_SC.SetActive (false);
		MessageBG_ZM.SetActive (false);
	}

	public void SetMessage (string message)
	{
		m_Massage = message.Replace ("@", "\n");
		// "$" becomes a full-width digit five.
		m_Massage = m_Massage.Replace ("$", "５"); 
		MessageText.text = m_Massage;
	}

	public void SetCharaBase (int id) 
	{
		charaIcon.SetBase (id, 0);
	} 
	//顔グラを変更する
	public void SetCharaOverLay (int charaID, int faceID)
	{
		charaIcon.SetOverLay (charaID, faceID);
	}

	public void SetData (GimmickEvent ge)
	{
		SetCharaOverLay (ge.CharacterID, ge.FaceID);
	}
}

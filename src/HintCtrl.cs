/*
 * Runs the hint window: a hint button, an exit button and an OK button over a small character
 * scene. Opening resets it to the offer state, and ShowHint spends the stage's hint points,
 * switching to the OK button and the after-hint scene on success or calling
 * GameManager.OpenCMWindow when the spend fails. Scene data is applied as in the event scene, with
 * three character areas taking body and face IDs.
 */
using UnityEngine;
using UnityEngine.UI;

public class HintCtrl : MonoBehaviour
{
	public GameObject hintBtn;

	public GameObject exitBtn;
	public GameObject OKBtn;

	public Text Message;

	private string HintMsg;

	public Text PointText;

	public Image BG;

	public Sprite[] bgSpr;
	public GameObject MsgBaloon;
	public Sprite[] BaloonSpr;
	public Sprite[] HIntBtnSpr;
	public CharacterCtrl[] CharaArea;

	private string DefaultMsg = "私の啓示を受けるか？";
	// Use this for initialization
	void Start ()
	{
	
	}

	// Update is called once per frame
	void Update ()
	{
	
	}

	public void Init ()
	{
		// Replaces any Message set in the inspector with the first Text found among the children;
		// it must run before Reset or SetText.
		Message = GetComponentInChildren<Text> ();
	}

	public void Reset ()
	{
		// The button sprite depends on the stage through CST.HintPointImageID.
		hintBtn.GetComponent<Image> ().sprite = HIntBtnSpr [CST.HintPointImageID (GameManager.Stage ().ID)];
		OKBtn.SetActive (false);
		hintBtn.SetActive (true);
		exitBtn.SetActive (true);

		Message.text = DefaultMsg;
	}

	public void DispWindow (bool fg)
	{
		if (fg) {
			gameObject.SetActive (true);
			Reset ();
			GetComponent<Animator> ().Play ("Open");
	
		} else {
			SE.Play (SE.IDs.SE_03);
			GetComponent<Animator> ().Play ("Close");
			GameManager.HeaderReset ();
		}
	}

	/// <summary>
	/// Same as DispWindow except for the sound played on close.
	/// </summary>
	public void DispWindow_OK (bool fg)
	{
		if (fg) {
			gameObject.SetActive (true);
			Reset ();
			GetComponent<Animator> ().Play ("Open");
		} else {
			SE.Play (SE.IDs.SE_02);
			GetComponent<Animator> ().Play ("Close");
			GameManager.HeaderReset ();
		}
	}


	public void ShowHint ()
	{
		// The point cost comes from CST.HintPoint for the current stage.
		if (GameManager.UsePoint (CST.HintPoint (GameManager.Stage ().ID))) {
			SetOKBtn ();
			SE.Play (SE.IDs.SE_06);
			SetHintData (GameManager.GetCutInData (CutInData.Types.HintAfter));

			// The stage ID is passed to GA.OnTapHint only after a successful spend.
			GA.OnTapHint (GameManager.Stage ().ID);
		} else {
			GameManager.OpenCMWindow ();
		}
	}

	public void SetOKBtn ()
	{
		OKBtn.SetActive (true);
		hintBtn.SetActive (false);
		exitBtn.SetActive (false);
	}

	public void DispOff ()
	{
		gameObject.SetActive (false);
	}

	public void SetHintData (CutInData data)
	{
		SetBG (data.BGID);
		SetBallon (data.BalloonID);
		SetText (data.Message);

		var array = data.ImageIDs;
		for (int i = 0; i < 3; i++) {
			SetCharaBody (i, array [i, 1]);
			// As in the event scene, the face call runs last and decides whether the area is
			// visible.
			SetCharaFace (i, array [i, 0], array [i, 1]);
		}

	}

	public void SetHintData_Test ()
	{
		SetBG (1);
		SetBallon (1);
		SetText ("aaa");
		SetCharaBody (0, -1);
		SetCharaFace (0, -1, -1);
		SetCharaBody (1, -1);
		SetCharaFace (1, -1, -1);
		SetCharaBody (2, 0);
		SetCharaFace (2, 0, 0);
	}

	private void SetText (string str)
	{
		Message.text = str.Replace ("@", "\n");
	}

	public void SetCharaBody (int area, int id)
	{
		CharaArea [area].gameObject.SetActive (id >= 0);
		Debug.Log ("どうたい:" + area + ":" + id);
		CharaArea [area].SetBody (id);
	}

	public void SetCharaFace (int area, int id, int body)
	{
		CharaArea [area].gameObject.SetActive (id >= 0);
		CharaArea [area].SetFace (id, body);
	}

	/// <summary>
	/// A negative id hides the background and keeps its sprite.
	/// </summary>
	public void SetBG (int id)
	{
		BG.gameObject.SetActive (id >= 0);
		if (id >= 0)
			BG.sprite = bgSpr [id];
	}

	public void SetBallon (int id)
	{
		MsgBaloon.GetComponent<Image> ().sprite = BaloonSpr [id];
	}
}

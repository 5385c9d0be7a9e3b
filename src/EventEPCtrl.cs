/*
 * Draws one step of an event scene: background, message balloon, up to three characters and a
 * visual effect. SetData applies an ADVData record in a fixed order: background, text, balloon,
 * character bodies and faces, and the effect last. SetEffect first returns every character
 * animator and both fade layers to "Stay", then plays at most one effect chosen by its ID.
 */
using UnityEngine;
using UnityEngine.UI;

public class EventEPCtrl : MonoBehaviour
{

	public float[] charaPivotX;
	public CharacterCtrl[] CharaArea;

	public Text Message;
	private bool finishInit;

	public GameObject MsgBaloon;

	public Image BG;

	public Sprite[] bgSpr;
	public Sprite[] BaloonSpr;

	public GameObject EventScene;
	public GameObject EventScene_In;
	//暗転用オブジェクト
	public GameObject FadeBG;
	//手前の暗転用オブジェクト
	public GameObject FadeBG_In;
	public Sprite[] FaceBG1;
	public Sprite[] FaceBG2;
	public Image TitleImg;
	public Sprite[] TitleSpr;
	// Use this for initialization
	void Awake ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	}

	public void Init ()
	{
		// The current stage ID is used directly as the index into TitleSpr.
		SetTitle (GameManager.Stage ().ID);
	}

	private void SetTitle (int id)
	{
		TitleImg.sprite = TitleSpr [id];
	}

	public void SetText (string str)
	{
		// An empty string hides both the text and the balloon; "@" marks a line break.
		Message.enabled = (str.Length > 0);
		DispBaloon (str.Length > 0);

		Message.text = str.Replace ("@", "\n");
	}


	public void SetData (ADVData advData)
	{
		SetBG (advData.BGID);
		SetText (advData.Message);
		// Called after SetText, so speaker -1 hides the balloon even when there is message text.
		SetBallon (advData.SpeakerID);

		var array = advData.ImageIDs;
		// ImageIDs holds one row per character area, with the face ID in column 0 and the body ID
		// in column 1.
		for (int i = 0; i < 3; i++) {
			SetCharaBody (i, array [i, 1]);
			// Face runs after body and both toggle the area's active state, so the face ID decides
			// visibility: body 2 with face -1 leaves the area hidden.
			SetCharaFace (i, array [i, 0], array [i, 1]);
		}
		SetEffect (advData.EffectPresenter, advData.EffectID);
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

	public void DispBaloon (bool fg)
	{
		MsgBaloon.SetActive (fg);
	}




	public void SetBG (int id)
	{
		// A negative id hides the background and leaves the old sprite in place.
		BG.gameObject.SetActive (id >= 0);
		if (id >= 0)
			BG.sprite = bgSpr [id];
	}

	public void SetBallon (int id)
	{
		if (id == -1) {
			DispBaloon (false);
			return;
		}

		Debug.Log ("ばるーん" + id);

		MsgBaloon.GetComponent<Image> ().sprite = BaloonSpr [id];
	}


	public void SetEffect (int area, int id)
	{
		Animator anim = null;
		Animator bgAnim = FadeBG.GetComponent<Animator> ();
		Animator bgAnim_In = FadeBG_In.GetComponent<Animator> ();

		if (area != -1) {
			// Effects 0 to 8 play on this animator, so they need an area other than -1.
			anim = CharaArea [area].GetComponentInChildren<Animator> (true);
		} else {
			for (int i = 0; i < CharaArea.Length; i++) {
					
			}
		}
		// Resetting every animator first keeps a new effect from stacking on the one from the
		// previous step.
		for (int i = 0; i < CharaArea.Length; i++) {
			CharaArea [i].GetComponentInChildren<Animator> (true).Play ("Stay");
		}
		bgAnim.Play ("Stay");
		bgAnim_In.Play ("Stay");

		switch (id) {
		case 0:
			anim.Play ("FadeIn");
			break;
		case 1:
			anim.Play ("SlideIn_U");	
			break;
		case 2:
			anim.Play ("SlideIn_R");	
			break;
		case 3:
			anim.Play ("SlideIn_L");	
			break;

		case 4:
			anim.Play ("FadeOut");	
			break;
		case 5:
			anim.Play ("SlideOut_U");
			break;
		case 6:
			anim.Play ("SlideOut_R");
			break;
		case 7:
			anim.Play ("SlideOut_L");
			break;

		case 8:
			anim.Play ("Vibration");
			break;

		//ブラック暗転
		case 9:
			// Effects 9 to 12 fade the back layer FadeBG; 16 to 19 play the same clips on the
			// front layer FadeBG_In.
			bgAnim.Play ("BlackIn");
			break;
		case 10:
			bgAnim.Play ("BlackOut");
			break;
		case 11:
			bgAnim.Play ("WhiteIn");
			break;
		case 12:
			bgAnim.Play ("WhiteOut");
			break;
		
		//振動
		case 13:
			EventScene.GetComponent<Animator> ().Play ("Vibration");
			break;

		case 16: //手前のブラック暗転
			bgAnim_In.Play ("BlackIn");
			break;
		case 17:
			bgAnim_In.Play ("BlackOut");
			break;
		case 18:
			bgAnim_In.Play ("WhiteIn");
			break;
		case 19:
			bgAnim_In.Play ("WhiteOut");
			break;

		case 20:
			EventScene_In.GetComponent<Animator> ().Play ("Vibration_BG");
			break;

		// Effect 100 sets the first character's animator to "Off", after the reset above.
		case 100:
			CharaArea [0].GetComponentInChildren<Animator> (true).Play ("Off");
			break;

		// IDs not listed, such as 14 or 15, only leave the reset to "Stay" above.
		default:
			break;
		}
	}
}

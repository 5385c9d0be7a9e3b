/*
 * A points popup with two layouts: the start layout shows the play and exit buttons over BG[0],
 * and SetOKBtn switches to the OK button over BG[1].
 */
using UnityEngine;


public class PointCMPanel : PanelWindowCtrl
{

	private string[] pointMessage = new string[2]{
		"ポイントがなくなった！\n（回復まで○○分）" ,
		"ポイントが回復した！\n（回復まで○○分）" 
	}; 

	private string[] wordMessage = new string[2]{
		"ＣＭを見ると\n１０ポイント回復するぞ！",
		"１０ポイント回復したぜ！"
	}; 

	public int m_InputFg;

	public UnityEngine.UI.Text	pointMessageText;
	public UnityEngine.UI.Text	wordMessageText;

	public GameObject playCMBtn;
	public GameObject exitCMBtn;
	public GameObject OKBtn;

	public UnityEngine.UI.Image bgImg;
	/// <summary>
	/// Needs at least two sprites, since InitWindow uses index 0 and SetOKBtn uses index 1.
	/// </summary>
	public Sprite[] BG;

	// Use this for initialization
	public override void Awake ()
	{

	}
	
	// Use this for initialization
	public override void Start ()
	{

	}
	
	// Update is called once per frame
	public override void Update ()
	{

	}
	
	public override void OpneWindow (int fg)
	{
		InitWindowItem (fg);
		base.OpneWindow (fg);
		SingletonMonoBehaviour<GameData>.Instance.GetSoundCtrl().PlaySE(GameSEType.HIT);
	}
	
	public override void CloseWindow ()
	{
		base.CloseWindow ();
	}

	private void InitWindowItem (int fg)
	{
		m_InputFg = fg;
	}

	public void InitWindow(){

		Debug.Log ("init");
		bgImg.sprite = BG[0];

		OKBtn.SetActive(false);
		playCMBtn.SetActive(true);
		exitCMBtn.SetActive(true);
	}

	public void SetPointMessage(int finish){

	}

	public void SetWordMessage(int finish){

	}

	public void SetOKBtn(){
		OKBtn.SetActive(true);
		playCMBtn.SetActive(false);
		exitCMBtn.SetActive(false);
		bgImg.sprite = BG[1];
	}

	/// <summary>
	/// Whenever the base calls AnimStart, the panel returns to the start layout, so an earlier
	/// SetOKBtn state is undone.
	/// </summary>
	public override void AnimStart(){
		InitWindow();
	}
}

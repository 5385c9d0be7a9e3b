/*
 * Hint window with two states: InitWindow, run from AnimStart, shows BG[0] with the hint and exit
 * buttons, and PlayHint switches to BG[1] with only the OK button. Awake, Start and Update are
 * overridden with empty bodies.
 */
using UnityEngine;
using UnityEngine.UI;

public class HintPanel : PanelWindowCtrl
{

	
	public int	m_InputFg;

	public GameObject hintBtn;
	public GameObject exitBtn;
	public GameObject OKBtn;
	public Image bgImg;
	public Sprite[] BG;
	

	
	public override void Awake()
	{
		
	}
	
	public override void Start()
	{

	}
	
	public override void Update()
	{

	}

	public void InitWindow(){
		bgImg.sprite = BG[0];
		OKBtn.SetActive(false);
		hintBtn.SetActive(true);
		exitBtn.SetActive(true);
	}
	
	public override void OpneWindow( int fg )
	{		
		InitWindowItem( fg );

		base.OpneWindow( fg );
	}
	
	public override void CloseWindow()
	{
		base.CloseWindow();
	}
	
	void InitWindowItem( int fg ){
		m_InputFg = fg;		
	}

	public void PlayHint(){
		SetOKBtn();
		bgImg.sprite = BG[1];
	}

	public void SetOKBtn(){
		OKBtn.SetActive(true);
		hintBtn.SetActive(false);
		exitBtn.SetActive(false);
	}
	
	public override void AnimStart()
	{
		InitWindow ();
	}
	
}

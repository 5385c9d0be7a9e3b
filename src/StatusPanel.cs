/*
 * Status window that holds references to toggles, sliders and texts set in the Inspector. Opening
 * calls InitWindowItem and then the shared animation. OnButtonEvent plays the hit sound for any
 * fg.
 */
using UnityEngine;
using UnityEngine.UI;

public class StatusPanel : PanelWindowCtrl
{
	public GameObject[] m_toggles_dealer;
	public GameObject[] m_toggles_bg;

	public GameObject[] m_sc_dealer;
	public GameObject[] m_sc_bg;
	
	public ToggleGroup m_toggleGroup_dealer;
	public ToggleGroup m_toggleGroup_bg;

	public Slider m_slider_expbar;
	public Slider m_slider_insurance;
	public Slider m_slider_surrender;

	public Text m_LevelTxt;
	public Text m_ExpTxt;
	public Text m_DeckCntTxt;

	// Use this for initialization
	public override void Awake()
	{
	}

	// Use this for initialization
	public override void Start()
	{
	}
	
	// Update is called once per frame
	public override void Update()
	{
	}
	
	public override void OpneWindow(int fg)
	{
		InitWindowItem();
		base.OpneWindow(fg);
	}

	public override void CloseWindow()
	{
		base.CloseWindow();
	}

	private void InitWindowItem()
	{
	}

	public void ChangeToggleEvent(int fg)
	{

	}
	public void OnButtonEvent(int fg)
	{
		// The sound plays on every button event; fg does not affect it.
		SingletonMonoBehaviour<GameData>.Instance.GetSoundCtrl().PlaySE(GameSEType.HIT);
	}

	public void OnSliderEvent(int fg)
	{
	}




}

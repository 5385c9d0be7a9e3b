/*
 * Title panel that stores the number given to OpneWindow in m_InputFg before the base window
 * opens. Its lifecycle overrides have empty bodies and never call the base versions.
 */
using UnityEngine;
using UnityEngine.UI;

public class TitlePanel : PanelWindowCtrl
{
	//入力された番号
	public int m_InputFg;

	public override void Awake()
	{
	}

	public override void Start()
	{
	}

	public override void Update()
	{
	}

	//ウィンドウを開く
	public override void OpneWindow(int fg)
	{
		InitWindowItem(fg);

		//基底ウィンドウを開く
		base.OpneWindow(fg);
	}

	//ウィンドウを閉じる
	public override void CloseWindow()
	{
		//基底ウィンドウを閉じる
		base.CloseWindow();
	}

	//タイトルアニメ開始
	public void StartAnime()
	{
	}

	//ウィンドウを開く時にアイテムを追加
	private void InitWindowItem(int fg)
	{
		//入力された番号の保持
		m_InputFg = fg;

	}

}

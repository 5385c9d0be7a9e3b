/*
 * Panel window that stores its open value in m_InputFg and disables the second button before
 * playing the shared open animation.
 */
using UnityEngine;
using UnityEngine.UI;

public class StartSelectPanel : PanelWindowCtrl
{
	//選択中
	public int m_InputFg;
	public GameObject m_Bt00;
	public GameObject m_Bt01;
	
	public override void Awake()
	{
	}

	public override void Start()
	{
	}

	public override void Update()
	{
	}

	public override void OpneWindow(int fg)
	{
		InitWindowItem(fg);
		base.OpneWindow(fg);
	}

	public override void CloseWindow()
	{
		base.CloseWindow();
	}

	private void InitWindowItem(int fg)
	{
		m_InputFg = fg;

		// This happens on every open, whatever fg is, and nothing here turns the button back on.
		m_Bt01.GetComponent<Button>().interactable = false;
	}
}

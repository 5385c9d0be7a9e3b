/*
 * Panel window that stores the integer it is opened with in m_InputFg and then plays the shared
 * open animation from PanelWindowCtrl.
 */
using UnityEngine;
using UnityEngine.UI;

public class IPSelectPanel : PanelWindowCtrl
{
	//選択中
	public int m_InputFg;
	public GameObject m_Txt00;
	private float m_speed = 50.0f;
	public float m_firstOffsetY = -4000;

	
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
		// The flag is stored before the base class starts the open animation.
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
	}
}

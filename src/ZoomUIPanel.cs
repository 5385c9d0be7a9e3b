using UnityEngine;


/// <summary>
/// Panel shell that keeps the open flag.
/// </summary>
public class ZoomUIPanel : PanelWindowCtrl
{

	
	public int m_InputFg;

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
	}
	
	public override void CloseWindow ()
	{
		base.CloseWindow ();
	}

	private void InitWindowItem (int fg)
	{
		m_InputFg = fg;
	}
}

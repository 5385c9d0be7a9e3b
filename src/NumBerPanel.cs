/*
 * Shows the one digit object that matches a story flag's value, checking the flag each frame.
 */
using UnityEngine;


public class NumBerPanel : PanelWindowCtrl
{
	private int m_InputFg;
	public int m_FlagID;
	public GameObject[] m_NumberObjects = new GameObject[10];

	private int m_Number = -1;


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
		// m_Number starts at -1, so the first frame always refreshes, and after that the objects
		// change only when the flag does. The flag value indexes m_NumberObjects, so it must be 0
		// to Length-1, which is 0 to 9 by default.
		if (m_Number != SingletonMonoBehaviour<GameData>.Instance.GetGameGameCanvasCtrl ().GetStoryFlag (m_FlagID)) {
			m_Number = SingletonMonoBehaviour<GameData>.Instance.GetGameGameCanvasCtrl ().GetStoryFlag (m_FlagID);
			foreach (GameObject obj in m_NumberObjects) {
				obj.SetActive (false);
			}
			m_NumberObjects [m_Number].SetActive (true);
		}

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

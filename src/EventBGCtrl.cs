/*
 * A single room background driven by BGCtrlPanel. It uses PanelWindowCtrl for its open and close
 * animations and carries its own room ID and the ID of the room it returns to.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class EventBGCtrl : PanelWindowCtrl
{
    private int m_InputFg;
    
    public int m_BGID;//bg
    /// <summary>
    /// A negative value means there is no back room; BGCtrlPanel hides its zoom panel for such
    /// rooms.
    /// </summary>
    public int m_BackBGID;//back bg
    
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
    
    private bool TouchHitTest()
    {
        bool ret = true;
        
        return ret;
    }
    
    public void SetupData(int fg = 0)
	{
	}
}

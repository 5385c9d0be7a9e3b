/*
 * An invisible tap area placed in a room. It builds a story data pack from the current story ID,
 * its room and event numbers and its world position, and runs the event when tapped.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class EventTapCtrl : PanelWindowCtrl
{
    private int m_InputFg;
    
    public CStoryParamaDataPac m_StoryParamaDataPac;
    
    //メニューに設定したい配置座標
    public int m_RoomNo;
    public int m_EventNo;

    /// <summary>
    /// The image stays on the object but is drawn fully transparent.
    /// </summary>
    public override void Awake()
    {
        //GameSceneUICanvasCtrl上のEventButtonのColorを取得
        Color temp = GetComponent<Image>().color;
        //α値を0にし、透明にする
        temp.a = 0.0f;
        //変更を適用
        GetComponent<Image>().color = temp;
    }

    // Use this for initialization
    public override void Start()
    {
        // The pack takes the story ID from the game canvas. InitWindowItem then refreshes the pack
        // through SetupData(-1).
        m_StoryParamaDataPac = new CStoryParamaDataPac(
            SingletonMonoBehaviour<GameData>.Instance.GetGameGameCanvasCtrl().GetStoryID(),
            m_RoomNo,
            m_EventNo,
            gameObject.transform.position);
        InitWindowItem(0);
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
        
        SetupData(-1);
    }
    
    //  アイテム選択ボタン
    public void OnActionEvent(int fg)
    {
        if (!SingletonMonoBehaviour<GameData>.Instance.IsButtonOperation()) return;
        
        // Room 10 skips the life check; in any other room, LifeTest(0) must pass or the tap is
        // dropped.
        if (m_RoomNo != 10)
        {//ニンニクGET
            if (!SingletonMonoBehaviour<GameData>.Instance.GetGameGameCanvasCtrl().LifeTest(0)) return;
        }
        
        
        // Refreshes the position first, so the pack holds where the area is now.
        SetupData(0);
        
        switch (fg)
        {
            // Only fg 1 runs the event.
            case 1:
                m_StoryParamaDataPac.DoEvent();
                break;
                
            default:
                break;
        }
    }
    
    private void SetupData(int fg)
    {
		// The -1 branch is empty, so first-time and later calls do the same work.
		if (fg == -1)//just first
        {
        }
        
        // Copies the current world position each time, then applies it through SetEventTapParam.
        m_StoryParamaDataPac.m_ParamVec = gameObject.transform.position;
        m_StoryParamaDataPac.SetEventTapParam();
    }
}

/*
 * Episode text panel. Opening it reads the image and stage numbers from the scene transfer data,
 * shows one of two images, sets the label and starts BGM_01 looping. StartAnime then places the
 * text far below its rest position and scrolls it up until it stops at y 0.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class EventEpPanel : PanelWindowCtrl
{
    public int m_InputFg;
    
    public GameObject m_Label;
    public GameObject m_Txt00;
    public GameObject m_Fukidashi;
    public GameObject m_IpImage00;
    public GameObject m_IpImage01;
    
    private int m_IP_No;
    private int m_EP_No;
    /// <summary>
    /// Starts true and is cleared when the panel is opened from the game scene.
    /// </summary>
    private bool m_OP_Fg = true;
    private float m_speed = 50f;
    public float m_firstOffsetY = -4000f;
    
    public EventEpPanel()
    {
    }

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
        
        SingletonMonoBehaviour<GameData>.Instance.GetSoundCtrl().PlayBGM(GameBGMType.BGM_01, true);
        Debug.Log("イベント");
    }

    public override void CloseWindow()
    {
        base.CloseWindow();
    }
    
    /// <summary>
    /// m_IP_No 0 shows the first image; any other value shows the second.
    /// </summary>
    private void InitWindowItem(int fg)
    {
        m_InputFg = fg;
        
        int ip_no = SingletonMonoBehaviour<GameData>.Instance.GetCSceneTransferData().m_IPNo;
        m_IP_No = SingletonMonoBehaviour<GameData>.Instance.GetCSceneTransferData().m_IPNo;
        m_EP_No = SingletonMonoBehaviour<GameData>.Instance.GetCSceneTransferData().m_StageNo;
        
        // Arriving from the game scene clears m_OP_Fg.
        if (SingletonMonoBehaviour<GameData>.Instance.GetCSceneTransferData().m_FromSceneType == GameScreenType.GAME)
        {
            m_OP_Fg = false;
        }
        
        if (m_IP_No == 0)
        {
            m_IpImage00.SetActive(true);
            m_IpImage01.SetActive(false);
        }
        else
        {
            m_IpImage00.SetActive(false);
            m_IpImage01.SetActive(true);
        }
        
        m_Label.GetComponent<Text>().text = "第1章";
    }
    
    /// <summary>
    /// Always returns true, so callers always proceed.
    /// </summary>
    public bool NextMassage()
    {
        bool ret = false;
        ret = true;
        return ret;
    }
    
    public void StartAnime()
    {
        RectTransform rt = m_Txt00.GetComponent(typeof(RectTransform)) as RectTransform;
        Vector3 pos_vec = rt.localPosition;
        // With the defaults of -4000 and speed 50, the scroll takes about 80 seconds.
        pos_vec.y = m_firstOffsetY;
        rt.transform.localPosition = pos_vec;
        
        StartCoroutine(MoveIE());
    }
    
    private IEnumerator MoveIE()
    {
        RectTransform rt = m_Txt00.GetComponent(typeof(RectTransform)) as RectTransform;
        Vector3 pos_vec = rt.transform.localPosition;
        
        while (true)
        {
            // smoothDeltaTime keeps the scroll speed steady over uneven frames.
            pos_vec.y += Time.smoothDeltaTime * m_speed;
            // The value is clamped to exactly 0, so the equality test below ends the loop instead
            // of overshooting.
            if (pos_vec.y > 0f)
            {
                pos_vec.y = 0f;
            }
            rt.transform.localPosition = pos_vec;
            
            if (pos_vec.y == 0f) break;
            
            yield return null;
        }
        
        // Holds 10 s after the text arrives, then the coroutine ends.
        yield return new WaitForSeconds(10f);
        yield return null;
    }
}

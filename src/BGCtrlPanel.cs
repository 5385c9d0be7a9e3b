/*
 * Manages the room backgrounds of the game screen: one EventBGCtrl child per room, of which only
 * the active one is shown, plus a zoom panel and a full-screen fade image. ResetBg collects and
 * sorts the rooms and shows the current one. ChangeBG starts a coroutine that either scales a room
 * open from a tapped point or cross-fades back to the parent room, then reports the new room to
 * the game canvas through RoomMoveBG. m_ChengeBGFg stays set for the whole transition, so a second
 * transition can't start and Update ignores swipes. A downward swipe asks the game canvas to go
 * back a room.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;
using System.Collections;
using System.Collections.Generic;

public class BGCtrlPanel : PanelWindowCtrl
{
    /// <summary>
    /// Holds the fg value last passed to OpneWindow.
    /// </summary>
    public int m_InputFg;

    /// <summary>
    /// Room backgrounds sorted by m_BGID. The code indexes this array by room ID, so the room with
    /// ID n is expected at position n.
    /// </summary>
    public EventBGCtrl[] m_EventBGCtrls;

    public enum EffectType
    {
        NULL = 0,
        MOVE_ROOM,
        BACK_ROOM,
        CHANGE_VIEW,
    }
    
    /// <summary>
    /// True while a transition coroutine runs. Each coroutine checks it first, so an overlapping
    /// call returns without doing anything.
    /// </summary>
    private bool m_ChengeBGFg = false;
    /// <summary>
    /// Kind of the running transition, or NULL when idle; read by IsChengeBG.
    /// </summary>
    private EffectType m_EffectType = EffectType.NULL;
    
    public GameObject m_ScrollBG;//scroll bg
    public ScrollRect m_ScrollRect;//scroll rect
    
    public ZoomUIPanel m_ZoomBGUIPanel;
    
    //FADE
    public GameObject m_FadeCanvasObject;
    /// <summary>
    /// Opacity that Update copies onto the fade image every frame: 0 is clear, 1 fully covered.
    /// </summary>
    private float m_fadeAlpha;
    public enum FadeStatus
    {
        NULL = 0,
        IN,
        OUT,
        FILLING
    }
    //The current status of the transition(フェード中かどうか。)
    private FadeStatus m_isFading = FadeStatus.NULL;
    public GameObject zoomIcon;

    /// <summary>
    /// True only for a move or back transition in progress; a CHANGE_VIEW change is not reported.
    /// </summary>
    public bool IsChengeBG()
    {
        if (m_ChengeBGFg && (m_EffectType != EffectType.CHANGE_VIEW)) return true;

        return false;
    }

    // Use this for initialization
    public override void Awake()
    {
    }

    // Use this for initialization
    public override void Start()
    {
        // Starts the scroll view centred horizontally.
        m_ScrollRect.horizontalNormalizedPosition = 0.5f;
    }

    // Update is called once per frame
    public override void Update()
    {
        // The alpha is written before the early return, so fades keep showing while a transition
        // blocks input.
        Color temp = m_FadeCanvasObject.GetComponent<Image>().color;
        temp.a = m_fadeAlpha;
        m_FadeCanvasObject.GetComponent<Image>().color = temp;
        
        // Touch input is ignored while a background change runs.
        if (m_ChengeBGFg) return;
        
        TouchHitTest();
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

    
    //swap
    //IDを比較
    public static int CompareByID(EventBGCtrl x, EventBGCtrl y)
    {
        // Null entries sort before non-null ones, and two nulls count as equal.
        if (x == null && y == null)
        {
            return 0;
        }
        else if (x == null)
        {
            return -1;
        }
        else if (y == null)
        {
            return 1;
        }
        else
        {
            // The result is negative when x has the lower ID; for example, IDs 2 and 5 give -3.
            return x.m_BGID - y.m_BGID;
        }
    }
    
    private void InitWindowItem(int fg)
    {
        m_InputFg = fg;
    }
    
    /// <summary>
    /// fg -1 does first-time setup: the zoom panel gets the alpha animation with speed-up, and the
    /// room list is rebuilt from all children and sorted by ID. Any other value reuses the existing
    /// list.
    /// </summary>
    public void ResetBg(int fg = 0)
    {
        if (fg == -1)
        {
            m_ZoomBGUIPanel.IntitWindow(OpneAnimeType.Alpha, false);
            m_ZoomBGUIPanel.SetSpeedUP(true);
            
            // Passing true includes inactive children, which matters because this method leaves
            // every room but one inactive.
            m_EventBGCtrls = this.GetComponentsInChildren<EventBGCtrl>(true);
            Array.Sort(m_EventBGCtrls, (EventBGCtrl x, EventBGCtrl y) => { return x.m_BGID.CompareTo(y.m_BGID); });
        }
        
        int room_id = SingletonMonoBehaviour<GameData>.Instance.GetGameGameCanvasCtrl().GetActiveRoomNo();
        
        // Only the room whose ID matches the active room number stays active.
        foreach (EventBGCtrl p in m_EventBGCtrls)
        {
            if (p.m_BGID == room_id)//表示する
            {
                p.gameObject.SetActive(true);
            }
            else//非表示にする
            {
                p.gameObject.SetActive(false);
            }
            
        }

        // A negative back ID marks a room with no parent, so the zoom panel is hidden there. For
        // example, m_BackBGID -1 closes the panel and 3 opens it.
        if (m_EventBGCtrls[room_id].m_BackBGID < 0)
        {
            ZoomUIDisp(false);
        }
        else
        {
            ZoomUIDisp(true);
        }
    }
    
    // return button
    public void OnButtonEvent(int fg)
    {
        // Used by the return button and by a downward swipe. It plays SE_09, then leaves the back
        // move to the game canvas controller.
        if (fg == 1)
            SingletonMonoBehaviour<GameData>.Instance.GetSoundCtrl().PlaySE(GameSEType.SE_09);
        else
            SingletonMonoBehaviour<GameData>.Instance.GetSoundCtrl().PlaySE(GameSEType.SE_09);
        
        SingletonMonoBehaviour<GameData>.Instance.GetGameGameCanvasCtrl().DoBackRoomBG(); 
    }
    
    /////////////////////////////////////////////////////
    //test back btn
    /////////////////////////////////////////////////////
    public bool TestBackRoom(int ActiveRoomID)
    {
        // Uses the same negative-back-ID rule as ResetBg; false means the room has nowhere to go
        // back to.
        if (m_EventBGCtrls[ActiveRoomID].m_BackBGID < 0) return false;
        
        return true;
    }
    
    /////////////////////////////////////////////////////
    //chenge bg
    /////////////////////////////////////////////////////
    public void ChangeBG(EffectType EfType, int ActiveRoomID, int ToRoomID = -1)
    {
        // Passes a zero vector as the tap point.
        ChangeBG(EfType, ActiveRoomID,ToRoomID,Vector3.zero);
    }
    /// <summary>
    /// BACK_ROOM ignores ToRoomID, takes the active room's m_BackBGID and cross-fades. MOVE_ROOM
    /// scales the target open from world point PVec. Any other type hides map items at once, with
    /// no animation and without setting the busy flag.
    /// </summary>
    public void ChangeBG(EffectType EfType, int ActiveRoomID, int ToRoomID, Vector3 PVec)
    {

        if (EfType == EffectType.BACK_ROOM)
        {
            ToRoomID = m_EventBGCtrls[ActiveRoomID].m_BackBGID;
            StartCoroutine(ChangeBGAlphaIE(EfType, ActiveRoomID, ToRoomID));
        }
        else if (EfType == EffectType.MOVE_ROOM)
        {
            StartCoroutine(ChangeBGScaleIE(EfType, ActiveRoomID, ToRoomID, PVec));
        }
        else
        {//change view
            SingletonMonoBehaviour<GameData>.Instance.GetGameGameCanvasCtrl().DoMapItemDisp(false);
        }
    }
    
    /// <summary>
    /// true opens the zoom panel and false closes it.
    /// </summary>
    public void ZoomUIDisp(bool fg)
    {
        if (fg)
        {
            m_ZoomBGUIPanel.OpneWindow(0);
        }
        else
        {
            m_ZoomBGUIPanel.CloseWindow();
        }
    }
    
    public void ZoomIconDisp(bool fg)
    {
        zoomIcon.SetActive(fg);
    }
    
    /// <summary>
    /// Ramps m_fadeAlpha from 0 to 1 over 0.25 s and holds for 0.25 s. Behind the cover it swaps
    /// rooms or hides map items, then ramps back to 0.
    /// </summary>
    private IEnumerator ChangeBGIE(EffectType EfType, int ActiveRoomID, int ToRoomID)
    {
        float interval = 0.25f;

        //ローカル座標の更新でえすが、2,3フレーム時間を待たないといけない
        if (m_ChengeBGFg) yield break;
        m_ChengeBGFg = true;
        m_EffectType = EfType;
        
        float time = 0f;
        while (time <= interval)
        {
            // With interval 0.25, time 0.125 gives alpha 0.5. The loop can pass the interval by up
            // to one frame, so the value is set to exactly 1 afterwards.
            m_fadeAlpha = Mathf.Lerp (0f, 1f, time / interval);
            time += Time.deltaTime;
            yield return 0;
        }
        m_fadeAlpha = 1f;
        
        yield return new WaitForSeconds(0.25f);
        
        switch (EfType)
        {
            case EffectType.CHANGE_VIEW:
                SingletonMonoBehaviour<GameData>.Instance.GetGameGameCanvasCtrl().DoMapItemDisp(false);
                break;
        
            case EffectType.MOVE_ROOM:
            case EffectType.BACK_ROOM:
                
                // The old room is hidden while the screen is fully covered, so the swap is never
                // seen.
                m_EventBGCtrls[ActiveRoomID].gameObject.SetActive(false);
                m_EventBGCtrls[ToRoomID].gameObject.SetActive(true);
                m_EventBGCtrls[ToRoomID].SetupData(0);
                
                // RoomMoveBG reports the new room; its return value is the ID used to choose the
                // zoom panel state.
                ActiveRoomID = SingletonMonoBehaviour<GameData>.Instance.GetGameGameCanvasCtrl().RoomMoveBG(ToRoomID);
                
                if (m_EventBGCtrls[ActiveRoomID].m_BackBGID < 0)
                {
                    ZoomUIDisp(false);
                }
                else
                {
                    ZoomUIDisp(true);
                }
                
                break;
                
            default:
                break;
        }
        
        time = 0f;
        while (time <= interval)
        {
            
            m_fadeAlpha = Mathf.Lerp (1f, 0f, time / interval);
            time += Time.deltaTime;
            yield return 0;
        }
        m_fadeAlpha = 0f;
        
        // The flag clears only after the fade back ends.
        m_ChengeBGFg = false;
        m_EffectType = EffectType.NULL;
        
    }
    
    /// <summary>
    /// Scale-open transition for entering a room from a tapped world point.
    /// </summary>
    private IEnumerator ChangeBGScaleIE(EffectType EfType, int ActiveRoomID, int ToRoomID,Vector3 PVec)
    {
        float interval = 0.25f;

        //ローカル座標の更新でえすが、2,3フレーム時間を待たないといけない
        if (m_ChengeBGFg) yield break;
        m_ChengeBGFg = true;
        m_EffectType = EfType;
        
        
        // The target rect is first reset to the centred layout that is restored after the
        // animation, so the offsets below start from known values.
        RectTransform rt = (RectTransform)m_EventBGCtrls[ToRoomID].gameObject.GetComponent(typeof(RectTransform));
        rt.pivot = new Vector2(0.5f, 0.5f);
        rt.anchoredPosition = new Vector2(0.0f,255.0f);
        rt.transform.localPosition = new Vector3(0.0f,332.0f,rt.transform.localPosition.z);
        // Converts the tap point to 0..1 viewport coordinates of the UI camera.
        Vector3 VVec = SingletonMonoBehaviour<GameData>.Instance.GetUICamera().WorldToViewportPoint(PVec);
        
        float value_x = VVec.x;
        float value_y = VVec.y * 0.64646465f;
        
        // The pivot is the origin the open animation scales about; its y is the viewport y scaled
        // by the constant above.
        rt.pivot = new Vector2(value_x, value_y);
        
        // Shifts the rect by the pivot's distance from centre times 1080 in x and 1280 in y. For
        // example, viewport x 0.25 from local x 0 gives 0 - 0.25 * 1080 = -270.
        value_x = rt.transform.localPosition.x - (0.5f - value_x) * 1080f;
        value_y = rt.transform.localPosition.y - (0.5f - value_y) * 1280f;
        rt.transform.localPosition = new Vector3(value_x, value_y, rt.transform.localPosition.z);
        
        {
            m_EventBGCtrls[ToRoomID].IntitWindow(OpneAnimeType.Scale, false);
            m_EventBGCtrls[ToRoomID].OpneWindow(0);
            m_EventBGCtrls[ToRoomID].SetupData();
			
            if (m_EventBGCtrls[ToRoomID].m_BackBGID < 0)
            {
                ZoomUIDisp(false);
            }
            else
            {
                ZoomUIDisp(true);
            }
            
            // Waits one frame at a time until the scale animation ends, then puts the layout back.
            while (m_EventBGCtrls[ToRoomID].IsAnime())
            {
                yield return null;
            }
            
            //fix afer
            rt.pivot = new Vector2(0.5f, 0.5f);
            rt.anchoredPosition = new Vector2(0.0f,255.0f);
            rt.transform.localPosition = new Vector3(0.0f,332.0f,rt.transform.localPosition.z);
            
            // The old room is hidden only after the new one has finished opening.
            m_EventBGCtrls[ActiveRoomID].gameObject.SetActive(false);
            ActiveRoomID = SingletonMonoBehaviour<GameData>.Instance.GetGameGameCanvasCtrl().RoomMoveBG(ToRoomID);
            
            // Input stays blocked for 0.25 s after the visual end.
            yield return new WaitForSeconds(0.25f);
            m_ChengeBGFg = false;
            m_EffectType = EffectType.NULL;
        }
    }
    
    /// <summary>
    /// The new room is activated, and the old room then closes with an alpha animation; the move is
    /// reported once that animation ends.
    /// </summary>
    private IEnumerator ChangeBGAlphaIE(EffectType EfType, int ActiveRoomID, int ToRoomID)
    {
        float interval = 0.25f;

        //ローカル座標の更新でえすが、2,3フレーム時間を待たないといけない
        if (m_ChengeBGFg) yield break;
        m_ChengeBGFg = true;
        m_EffectType = EfType;

        switch (EfType)
        {
            case EffectType.CHANGE_VIEW:
                SingletonMonoBehaviour<GameData>.Instance.GetGameGameCanvasCtrl().DoMapItemDisp(false);
                break;
        
            case EffectType.MOVE_ROOM:
            case EffectType.BACK_ROOM:
                
                // The target is activated and set up before the old room starts closing, so it is
                // already in place as the old one fades.
                m_EventBGCtrls[ToRoomID].gameObject.SetActive(true);
                m_EventBGCtrls[ToRoomID].SetupData();
                
                m_EventBGCtrls[ActiveRoomID].IntitWindow(OpneAnimeType.Alpha, true);
                m_EventBGCtrls[ActiveRoomID].CloseWindow();
                
                if (m_EventBGCtrls[ToRoomID].m_BackBGID < 0)
                {
                    ZoomUIDisp(false);
                }
                else
                {
                    ZoomUIDisp(true);
                }
                while (m_EventBGCtrls[ActiveRoomID].IsAnime())
                {
                    yield return null;
                }
                    
                // Reports the move only after the closing animation has finished.
                ActiveRoomID = SingletonMonoBehaviour<GameData>.Instance.GetGameGameCanvasCtrl().RoomMoveBG(ToRoomID);
                
                break;
                
            default:
                break;
        }
        
        yield return new WaitForSeconds(0.25f);
        m_ChengeBGFg = false;
        m_EffectType = EffectType.NULL;
        
    }
    
    /// <summary>
    /// FadeOut and FadeIn drive the same alpha used by the transitions. m_isFading is OUT while
    /// covering, FILLING once fully covered, IN while clearing and NULL when clear.
    /// </summary>
    private IEnumerator FadeOut(float interval)
    {
        m_isFading = FadeStatus.OUT;
        
        float time = 0f;
        while (time <= interval)
        {
            m_fadeAlpha = Mathf.Lerp (0f, 1f, time / interval);
            time += Time.deltaTime;
            yield return 0;
        }
        
        m_fadeAlpha = 1f;
        m_isFading = FadeStatus.FILLING;
    }
    
    private IEnumerator FadeIn(float interval)
    {
        m_isFading = FadeStatus.IN;

        float time = 0f;
        while (time <= interval)
        {
            m_fadeAlpha = Mathf.Lerp (1f, 0f, time / interval);
            time += Time.deltaTime;
            yield return 0;
        }
        
        m_fadeAlpha = 0f;
        m_isFading = FadeStatus.NULL;
    }
    
    /// <summary>
    /// Returns false only when there is no InputCtrl, and true otherwise. A swipe goes back a room
    /// unless a UI menu is open, the game is paused, a production is running or operation is off.
    /// </summary>
    private bool TouchHitTest()
    {
        bool ret = true;

        InputCtrl input = SingletonMonoBehaviour<GameData>.Instance.GetInputCtrl();

        if (input == null)
            return false;

        if (input.GetTouchStatus() == InputCtrl.TouchStatus.SWAIP)
        {
            
            if (SingletonMonoBehaviour<GameData>.Instance.IsUIMenu()) return ret;
                
            //pase, production check
            if (SingletonMonoBehaviour<GameData>.Instance.IsPause() ||
                SingletonMonoBehaviour<GameData>.Instance.IsProduction() ||
                !SingletonMonoBehaviour<GameData>.Instance.IsOperation()) return ret;
            
            float px = input.GetMoveVec().x;
            float py = input.GetMoveVec().y;
            
            // Only the vertical movement is tested against 75: a y of 80 goes back, a y of 60 does
            // nothing.
            if (py > 75.0f)
            {//下
                OnButtonEvent(0);
            }
        }
        else if (input.GetTouchStatus() == InputCtrl.TouchStatus.TOUCH ||
                 input.GetTouchStatus() == InputCtrl.TouchStatus.TOUCHUP ||
                 input.GetTouchStatus() == InputCtrl.TouchStatus.DOUBLETAP)
        {

        }

        return ret;

    }
}

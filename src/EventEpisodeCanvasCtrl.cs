/*
 * Canvas for the episode scene. Awake sets the canvas order and the panels' open animations. Start
 * finds the scene manager and runs StartIE, which shows a full-screen ad when arriving from the
 * title, waits a second, fades, marks this canvas active and opens the episode panel. The
 * quick-end button then opens the point panel when the episode came from the game, and otherwise
 * changes scene. Codes 201 and 202 handle that panel's OK and Cancel.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;

public class EventEpisodeCanvasCtrl : Canvas2DUICtrl
{
    private EventEpisodeSceneManager m_SceneManager;
    public EventEpPanel m_EventEpPanel;
    public PointCMPanel m_PointCMPanel;
    /// <summary>
    /// Fade length in seconds passed to DoFade.
    /// </summary>
    private float m_def_fade_time = 0.5f;

    public override void Awake()
    {
        base.Awake();
        
        base.SetupCanvasData(true, SortOder.TITLE,0.0f);
        
        // The panels are only configured here, not opened; StartIE opens the episode panel.
        m_EventEpPanel.IntitWindow(PanelWindowCtrl.OpneAnimeType.Alpha,false);
        m_PointCMPanel.IntitWindow(PanelWindowCtrl.OpneAnimeType.SlideB,false);
    }

    // Use this for initialization
    public override void Start()
    {
        base.Start();
        
        m_SceneManager = SingletonMonoBehaviour<GameData>.Instance.GetSceneManagerObject().GetComponent<EventEpisodeSceneManager>();
        StartCoroutine(StartIE());
    }

    // Update is called once per frame
    public override void Update()
    {
        // While paused, the base update is skipped entirely.
        if (SingletonMonoBehaviour<GameData>.Instance.IsPause()) return;
        base.Update();
    }
    
     // Update is called once per frame
    public override void LateUpdate()
    {
        if (SingletonMonoBehaviour<GameData>.Instance.IsPause()) return;
        base.LateUpdate();
        
    }
    
    //canvas fade
    public void ReStartCanvas()
    {
        // Canvas items go fully transparent at once; ReStartIE fades them back after 3 s.
        CanvasItemAlphaChenge(0.0f);
        StartCoroutine(ReStartIE());
    }
    
    private IEnumerator StartIE()
    {
        float start_time = Time.time;
        
        // The ad is shown only when coming from the title screen.
        if (SingletonMonoBehaviour<GameData>.Instance.GetCSceneTransferData().m_FromSceneType == GameScreenType.TITLE)
        {
            SingletonMonoBehaviour<GameData>.Instance.GetGameSubUICanvasCtrl().OpenWindow(UIWndEventType.FULLSCREENAD, true, 0,0);
        }
        
        yield return new WaitForSeconds(1.0f);
        //other fade
        base.DoFade(AnimeType.OUT, FadeStatus.OUT, m_def_fade_time);
        Canvas2DUICtrl.m_ActiveCanbas = this.gameObject;
        
        m_EventEpPanel.OpneWindow(0);
        
        // When the target is EVENT_EP_ED, the scrolling text is replaced with a fixed string.
        if (SingletonMonoBehaviour<GameData>.Instance.GetCSceneTransferData().m_ToSceneType == GameScreenType.EVENT_EP_ED)
        {
            m_EventEpPanel.m_Txt00.GetComponent<Text>().text = "なんじゃそりゃー！\n\n";
        }
        
        yield return null;
        
    }

    private IEnumerator ReStartIE()
    {
        float start_time = Time.time;
        
        yield return new WaitForSeconds(3.0f);
        //other fade
        base.DoFade(AnimeType.OUT, FadeStatus.OUT, m_def_fade_time);
        Canvas2DUICtrl.m_ActiveCanbas = this.gameObject;
        
        yield return null;
        
    }
    
    // クイック終了ボタン
    public void OnButtonEvent(int fg)
    {
        // Does nothing unless GameData allows button operation; the hit sound plays only after
        // this check.
        if (!SingletonMonoBehaviour<GameData>.Instance.IsButtonOperation()) return;
        
        SingletonMonoBehaviour<GameData>.Instance.GetSoundCtrl().PlaySE(GameSEType.HIT);
        
        GameScreenType from_scene_type = GameScreenType.EVENT_EP;

        switch (fg)
        {
            case 1://クイック終了ボタン
                // NextMassage always reports true, so this branch always continues.
                if (m_EventEpPanel.NextMassage())
                {
                   
                    // From the game, it shows the point panel and stops the music; from anywhere
                    // else, it goes on to the game scene.
                    if (SingletonMonoBehaviour<GameData>.Instance.GetCSceneTransferData().m_FromSceneType == GameScreenType.GAME)
                    {//式あげてなかったら
                        m_PointCMPanel.OpneWindow(0);
                        SingletonMonoBehaviour<GameData>.Instance.GetSoundCtrl().StopBGM(0);
                        
                    }
                    else
                    {
                        SingletonMonoBehaviour<GameData>.Instance.ChageScneFromID(from_scene_type, GameScreenType.GAME,-1,-1);
                         SingletonMonoBehaviour<GameData>.Instance.GetSoundCtrl().StopBGM(0);
                    }
                }
                
                break;

           case 201://プレイブスロットOK
                // OK opens the ad window with parameter 1 and updates the panel's button.
                SingletonMonoBehaviour<GameData>.Instance.GetGameSubUICanvasCtrl().OpenWindow(UIWndEventType.FULLSCREENAD,true,1,0);
                m_PointCMPanel.SetOKBtn();
                
                break;
                
            case 202://プレイブスロットCancel
                SingletonMonoBehaviour<GameData>.Instance.ChageScneFromID(from_scene_type, GameScreenType.TITLE,-1,-1);
                
                break;
                
            // Cancel and any unknown code return to the title.
            default:
                SingletonMonoBehaviour<GameData>.Instance.ChageScneFromID(from_scene_type, GameScreenType.TITLE,-1,-1);
                break;
        }
    }
}

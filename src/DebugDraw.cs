/*
 * Draws a debug overlay with IMGUI showing memory use, garbage collection timing, screen size,
 * frame rate, game time, network reachability and pause state, plus a column of test buttons.
 * OnGUI samples, formats and draws everything in one pass. The collection count and total managed
 * memory are read on every call, while the allocation rate is refreshed at most every 0.3 s. The
 * buttons call into GameData, FadeManager and SceneManager to wipe saves, shift the game clock,
 * test resource loading, play an effect or run a fade cycle.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine.SceneManagement;
using UnityEngine.UI;



public class DebugDraw : SingletonMonoBehaviour<DebugDraw>
{
    public GameSceneManager GameManagerData;
    public GameObject  CameraOb = null;     // カメラオブジェクト
    public bool showInEditor;

    /// <summary>
    /// Time of the last detected generation-0 collection, in realtimeSinceStartup seconds.
    /// </summary>
    private float lastCollect = 0;
    private float lastCollectNum = 0;

    private float delta;
    private float lastDeltaTime = 0;

    /// <summary>
    /// Bytes gained by the managed heap over the last sampling window; it keeps its old value when
    /// memory shrank.
    /// </summary>
    private int allocRate;

    private int lastAllocMemory = 0;
    private int allocMem;

    /// <summary>
    /// Heap size sampled in the OnGUI call just before a new collection was noticed.
    /// </summary>
    private int collectAlloc;
    private int peakAlloc;

    /// <summary>
    /// Only 0 shows the memory block; any other value hides it.
    /// </summary>
    public int m_DrawFg = 1;
    static private UIWndNoticeEventType m_noticefg = UIWndNoticeEventType.SENDEVENTTYPE_NULL;

    public bool show = true;
    public bool showFPS = true;
    public bool gui_info=true;
    string valuetext = "10000";

    /// <summary>
    /// Starts far in the past so the first drawn frame samples the allocation rate at once.
    /// </summary>
    float lastAllocSet = -9999;

    public override void Awake()
    {
    }

    public override void Update()
    {
    }

    public override void Start()
    {
        // GUI レンダリング時にも毎フレーム Layoutイベントが発生して重くなる問題の対策機能を無効化する
        base.useGUILayout = false;  
    }

    public void OnGUI()
    {
        //毎フレーム各種の値を更新し最新のものに保つ
        if (!show || (!Application.isPlaying && !showInEditor))
        {
            // Returning here also skips sampling, so the statistics freeze while the overlay is
            // hidden.
            return;
        }

        //現在使用中のメモリ量を取得する

        int collectNum = GC.CollectionCount(0);

        // A changed generation-0 count means at least one collection ran since the last call.
        // Detections at 12.0 s and 15.5 s give a delta shown as 3.50s.
        if (lastCollectNum != collectNum)
        {
            lastCollectNum = collectNum;
            delta = Time.realtimeSinceStartup - lastCollect;
            lastCollect = Time.realtimeSinceStartup;
            lastDeltaTime = Time.deltaTime;
            collectAlloc = allocMem;
        }

        // Passing false reads the heap size without forcing a collection.
        allocMem = (int)GC.GetTotalMemory(false);

        //最大メモリ量を保持
        peakAlloc = allocMem > peakAlloc ? allocMem : peakAlloc;

        //一定間隔で更新
        if (Time.realtimeSinceStartup - lastAllocSet > 0.3F)
        {
            // diff is negative when a collection freed memory, and such windows leave allocRate
            // unchanged.
            int diff = allocMem - lastAllocMemory;
            lastAllocMemory = allocMem;
            lastAllocSet = Time.realtimeSinceStartup;

            if (diff >= 0)
            {
                allocRate = diff;
            }
        }

        StringBuilder text = new StringBuilder();

        if (m_DrawFg == 0)
        {
            text.Append("Currently allocated\t\t\t");
            // Bytes are divided by 1,000,000 and rounded, so 25,400,000 shows as 25mb.
            text.Append((allocMem / 1000000F).ToString("0"));
            text.Append("mb\n");
            text.Append("Peak allocated\t\t\t\t");
            text.Append((peakAlloc / 1000000F).ToString("0"));
            text.Append("mb (last\tcollect ");
            text.Append((collectAlloc / 1000000F).ToString("0"));
            text.Append(" mb)\n");

            text.Append("Allocation rate\t\t\t\t");
            text.Append((allocRate / 1000000F).ToString("0.0"));
            text.Append("mb\n");

            text.Append("Collection frequency\t\t");
            text.Append(delta.ToString("0.00"));
            text.Append("s\n");
        }

        text.Append("ScreenSize[w-h-dpi] ");
        text.Append( Screen.width.ToString()+" - "+Screen.height.ToString()+" - "+Screen.dpi.ToString("0.0") );
        text.Append("\n");

        if (showFPS)
        {
            // Frame rate comes from the last frame only and is not averaged: a deltaTime of 0.016
            // gives 62.5 fps.
            text.Append((1.0f / Time.deltaTime).ToString("0.0")+" fps ");
            text.Append(Time.deltaTime.ToString("0.00")+" dtime ");
        }

        DateTime timenow = GameData.GetNowDayTime();
        text.Append(GameData.GetNowDayTimeStr());

        text.Append(" ");
        switch (Application.internetReachability)
        {
            case NetworkReachability.NotReachable:
                text.Append("通信 NG");
                break;
            case NetworkReachability.ReachableViaCarrierDataNetwork:
                text.Append("SIM");
                break;
            case NetworkReachability.ReachableViaLocalAreaNetwork:
                text.Append("WifiorLAN");
                break;
        }

        text.Append("\n");

        if (GameData.Instance != null)
        {
            text.Append("IsPause " + GameData.Instance.IsPause());
        }

        float guiWidth = 300F;     // GUIことデバックログのサイズ
        float guiHeight = 60F;
        float tab = 5F;
        // The box sits 5 px in from the right edge and the label starts 10 px further in. The
        // label is 1000 wide, so long lines run past the box instead of wrapping.
        GUI.Box(new Rect(Screen.width - guiWidth - 5, tab, guiWidth, guiHeight), string.Empty);
        GUI.Label(new Rect(Screen.width - guiWidth + 5, tab, 1000, guiHeight), text.ToString());

        if (gui_info) {
            float x = 10F;
            float y = 10F;
            float btnWidth = 80F;
            float btnHeight = 40F;
            float space = 5F;

            if (GUI.Button(new Rect(x, y, btnWidth, btnHeight), "Save Delete"))
            {
                // Deletes all save data, stops the out-game music and reloads the main scene.
                SingletonMonoBehaviour<GameData>.Instance.SaveDataDeleteAll();
                SingletonMonoBehaviour<GameData>.Instance.GetSoundCtrl().StopBGM((int)BGMType.BGM_OUTGAME);
                SceneManager.LoadScene(GameData.MAIN_SCENE_FNAME);
            }
            y += btnHeight + space;
            // Advancing twice leaves one empty slot below Save Delete.
            y += btnHeight + space;

            if( GUI.Button(new Rect(x, y, btnWidth, btnHeight), "+4H" ) ) {
                // Adds 4*60 = 240 minutes to GameData's debug time offset.
                GameData.m_debug_add_minute+=4*60;
            }
            y += btnHeight + space;

            if( GUI.Button(new Rect(x, y, btnWidth, btnHeight), "+24H" ) ) {
                GameData.m_debug_add_minute+=24*60;
            }
            y += btnHeight + space;

            if( GUI.Button(new Rect(x, y, btnWidth, btnHeight), "Pテスト" ) ) {
                // Checks only that the cursor effect prefab and one texture load from Resources,
                // and logs each that comes back null; nothing is instantiated.
                GameObject pbj = Resources.Load( GameParameter.GetUnitPrefabPath(PREFABTYPE.EFFECT_CURSOR,true) ) as GameObject;
                if( pbj == null ) {
                    GameData.DebugLog("pbj null "+GameParameter.GetUnitPrefabPath(PREFABTYPE.EFFECT_CURSOR,true), GameData.DebugTag.Tag0);
                }

                Texture tex = Resources.Load("Textures/General/tip_wh") as Texture;
                if( tex == null ) {
                    GameData.DebugLog("tex null Textures/General/tip_wh", GameData.DebugTag.Tag0);
                }
                y += btnHeight + space;
            }
            y += btnHeight + space;
            
            if( GUI.Button(new Rect(x, y, btnWidth, btnHeight), "テスト" ) ) {
                SingletonMonoBehaviour<GameData>.Instance.StartLineEffect(new Vector3(0,0,0));
            }
            y += btnHeight + space;

            if ( GUI.Button(new Rect(x, y, btnWidth, btnHeight), "FadeOut") )
            {
                // Runs as a coroutine so the 10 s hold does not block OnGUI.
                StartCoroutine(FadeInOutTestIE( 1.0f, true ));
            }
        }

    }

    /// <summary>
    /// Fades out, polls each frame until FadeManager reports IsFade, holds 10 s, then fades back in
    /// with the same time and flag. The yield after DoFade lets a frame pass before polling starts.
    /// </summary>
    IEnumerator FadeInOutTestIE( float fade_time, bool fg=false )
    {
        SingletonMonoBehaviour<FadeManager>.Instance.DoFade( FadeManager.FadeStatus.FADE_OUT, FadeManager.FadeType.TYPE_MONOCHROME_BLACK, fade_time, fg );
        yield return null;
        while ( !SingletonMonoBehaviour<FadeManager>.Instance.IsFade() )
        {
            yield return null;
        }

        yield return new WaitForSeconds(10);
        SingletonMonoBehaviour<FadeManager>.Instance.DoFade(FadeManager.FadeStatus.FADE_IN, FadeManager.FadeType.TYPE_MONOCHROME_BLACK, fade_time, fg);
        yield return null;
    }



}

/*
 * Scene manager of the main scene. On start it sets the operation and production wait times and,
 * when it is the only loaded scene, loads the title scene additively on top. It saves game data
 * when the app is paused. On a START update it sets a 2 s operation wait and, 2.5 s later, sends
 * GAME_START through GameData.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class MainSceneManager : SceneManagerBase
{
    private float m_last_time = 0;
    
    // Use this for initialization
    public MainSceneManager()
    {
    }
    
    public override void Awake()
    {
        m_SceneType = SceneManagerType.MAIN;
        base.Awake();
    }

    // Use this for initialization
    public override void Start()
    {
        base.Start();

        SingletonMonoBehaviour<GameData>.Instance.SetOperationWaitTime(1);
        SingletonMonoBehaviour<GameData>.Instance.SetProductionWaitTime(1);
        
        // sceneCount 1 means only this scene is loaded, so the title is added; when more scenes
        // are loaded, nothing is loaded here.
        if (SceneManager.sceneCount == 1)
        {
            SceneManager.LoadSceneAsync(GameData.TITLE_SCENE_FNAME, LoadSceneMode.Additive);
        }
    }

    // Update is called once per frame
    public override void Update()
    {
    
        base.Update();
        
    }
    
     // ポーズを検出
    public override void OnApplicationPause(bool pauseStatus)
    {
        // Base pause handling runs first; data is saved only when pausing, not on resume.
        base.OnApplicationPause(pauseStatus);
        
        // ゲームデータをセーブ
        if (pauseStatus)
        {
            // 停止
            SingletonMonoBehaviour<GameData>.Instance.SaveData();
        }
        else
        {
            // 再起動
        }
    }

    //アプリケーション終了.
    public override void OnApplicationQuit()
    {
        base.OnApplicationQuit();
    }
    
    /// <summary>
    /// Returns the base result unchanged.
    /// </summary>
    public override bool TouchHitTest()
    {
        bool ret = true;
        ret = base.TouchHitTest();
        if (!ret) return ret;
        return ret;
    }

    // プロダクション
    public override void GameProp()
    {
        base.GameProp();
        
        // Nothing more runs while operation is disabled.
        if (!SingletonMonoBehaviour<GameData>.Instance.IsOperation()) return;
        
    }

    // 更新イベント
    public override void GameUpdate(CGameUpdateEventData data)
    {
        switch (data.m_fg)
        {
            case GameUpdateType.NULL:
                break;
            case GameUpdateType.START:
                // The 2 s operation wait starts at the same moment as the 2.5 s delay in
                // StartGameIE.
                SingletonMonoBehaviour<GameData>.Instance.SetOperationWaitTime(2.0f);
                StartCoroutine(StartGameIE());
                break;
            case GameUpdateType.FORMAT:
                break;
            case GameUpdateType.GAME_START:
                break;
            case GameUpdateType.GAME_END:
                break;
                
            default:
                break;
        }
    }
    
    private IEnumerator StartGameIE()
    {
        float start_time = Time.time;

        yield return new WaitForSeconds(2.5f);
        // Sends GAME_START through GameData.GameUpdate with zero numbers, an empty string and
        // null.
        SingletonMonoBehaviour<GameData>.Instance.GameUpdate(new CGameUpdateEventData(GameUpdateType.GAME_START, 0, 0, string.Empty, null));
        yield return null;
        
    }
}

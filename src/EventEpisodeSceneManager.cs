/*
 * Scene manager for the episode scene. It tags itself as EVENT_EP and passes lifecycle and update
 * events to SceneManagerBase, with no extra handling of its own.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class EventEpisodeSceneManager : SceneManagerBase, IGameUpDateEvent
{
    // Use this for initialization
    public EventEpisodeSceneManager()
    {
    }

    public override void Awake()
    {
        // The type is assigned before base.Awake, so it is already set when the base runs.
        m_SceneType = SceneManagerType.EVENT_EP;
        base.Awake();
    }

    // Use this for initialization
    public override void Start()
    {
        base.Start();
    }

    public override void OnApplicationQuit()
    {
        base.OnApplicationQuit();
    }
    
    public override void OnDestroy()
    {
        base.OnDestroy();
    }

    // Update is called once per frame
    public override void Update()
    {
       base.Update();
    }
    
    // 更新イベント
    public override void GameUpdate(CGameUpdateEventData data)
    {
        // The base handles the event first; the switch below does nothing for any type.
        base.GameUpdate(data);
        
        switch (data.m_fg)
        {
            case GameUpdateType.NULL:
                break;
            case GameUpdateType.START:
                break;
            case GameUpdateType.FORMAT:
                break;
                
            default:
                break;
        }
    }
}

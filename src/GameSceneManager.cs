/*
 * Sets up and drives the game scene. Before Start runs its base, the last added scene name is
 * replaced with a per-stage UI scene, then OnEvent is subscribed and wait times are set. A START
 * update sets a two-second operation wait and starts StartGameIE, which posts GAME_START 2.5
 * seconds later. The first GAME_START zeroes the wait and posts FIRSTPLAY_TEST; later ones do
 * nothing. GAME_END changes scenes.
 */
using PlatFormCommon.AppAPI.Data;
using UnityEngine;
using UnityEngine.SceneManagement;
using System;
using System.Collections;

/// <summary>
/// ゲームシーンマネージャー
/// </summary>
public class GameSceneManager : SceneManagerBase
{
	bool m_StartInit;
	float m_last_time = 0;


	public GameSceneManager()
	{
	}

	public override void Awake () 
	{
		// The scene type is set before base.Awake so the base setup sees it.
		m_SceneType = SceneManagerType.GAME;

		base.Awake();
	}

	public override void Start () 
	{
		CSceneTransferData m_Data = SingletonMonoBehaviour<GameData>.Instance.GetCSceneTransferData();
		
		if( GameData.m_AlphaTest == false)
		{
			// Stage numbers are padded to three digits, e.g. stage 7 loads "GameUIScene_007".
			m_AddSceneNames[m_AddSceneNames.Length - 1] = "GameUIScene_" + m_Data.m_StageNo.ToString("D3");
		}
		base.Start();

		SingletonMonoBehaviour<GameData>.Instance.eventdel += this.OnEvent;

		SingletonMonoBehaviour<GameData>.Instance.SetOperationWaitTime(1.0f);
		SingletonMonoBehaviour<GameData>.Instance.SetProductionWaitTime(1.0f);
	
	}


    public override void Update() 
    {
		
			
 		base.Update();

        
    }
	
	/// <summary>
	/// システムからのイベントを受け取る
	/// </summary>
	public override void
	OnApplicationPause(bool pauseStatus)
	{
		base.OnApplicationPause( pauseStatus );

		if( pauseStatus ){
			// Save data is written only when the app is paused, not when it resumes.
			SingletonMonoBehaviour<GameData>.Instance.SaveData();
		}else{


		}
		
	}

	public override void
	OnApplicationQuit()
	{
		base.OnApplicationQuit();
	}
	
	/// <summary>
	/// タッチ判定を行う
	/// </summary>
	public override bool TouchHitTest()
	{

		bool result = true;


		result = base.TouchHitTest();

		if( result == false ){
			return result;
		}


		return result;

	}
	
	/// <summary>
	/// ゲーム進行処理(データ操作など)
	/// </summary>
	public override void
	GameProp()
	{

		base.GameProp();

		if( SingletonMonoBehaviour<GameData>.Instance.IsOperation() == false ){
			return;
		}

	}
    
	public void OnEvent(GEvent ev)
	{
		// OnEvent only logs, and only in debug mode.
		if( GameData.m_DebugFg == false ){
			return;
		}

		switch ((GEvent.Types)ev.Type) {

		default:
			break;
		case GEvent.Types.GameBO_ChangeStatus:
			GameData.DebugLog("OnEvent " + ev.ToString(), GameData.DebugTag.Tag0 );
			
			break;

		case GEvent.Types.GameBO_ChangeScore:
			
			break;
		}
	}

	/// <summary>
	/// ゲーム側制御用デリゲートイベント
	/// </summary>
	public override void
	GameUpdate( CGameUpdateEventData data )
	{

		base.GameUpdate (data);

		switch(data.m_fg){
		
		case GameUpdateType.NULL:
		case GameUpdateType.FORMAT:
		default:
			break;
		case GameUpdateType.START://シーンが始まった
			SingletonMonoBehaviour<GameData>.Instance.SetOperationWaitTime(2.0f);
			StartCoroutine(StartGameIE());
			break;

		case GameUpdateType.GAME_START://ゲームが始まる
			//ゲームスタートを受け取った
			

			//Init　ゲームスタートからの初期化
			if( m_StartInit == false){
				m_StartInit = true;

				SingletonMonoBehaviour<GameData>.Instance.SetOperationWaitTime(0.0f);
				SingletonMonoBehaviour<GameData>.Instance.GameUpdate( new CGameUpdateEventData(GameUpdateType.FIRSTPLAY_TEST, 0,0,string.Empty) );	
			}



			break;

		case GameUpdateType.GAME_END://一定数で遷移

			SceneChange(GameData.GAME_SCENE_FNAME);
			break;
			

		}



		}



	IEnumerator StartGameIE()
	{
		float startTime = Time.time;

		yield return new WaitForSeconds( 2.5f );

		SingletonMonoBehaviour<GameData>.Instance.GameUpdate( new CGameUpdateEventData(GameUpdateType.GAME_START, 0,0,string.Empty) );
		
        yield return null;
    }
}

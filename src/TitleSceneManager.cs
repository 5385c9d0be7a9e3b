/*
 * Scene manager for the title screen. Awake sets its type to TITLE before base.Awake, Start stops
 * any BGM after base.Start, and GameUpdate passes to the base and then ignores every update type.
 */
using UnityEngine;

public class TitleSceneManager : SceneManagerBase
{
	public override void Awake()
	{
		m_SceneType = SceneManagerType.TITLE;

		base.Awake();
	}

	public override void Start()
	{
		base.Start();

		//最初に止める
		SingletonMonoBehaviour<GameData>.Instance.GetSoundCtrl().StopBGM(0);
	}

	public override void OnApplicationQuit()
	{
		//終了処理
		base.OnApplicationQuit();
	}

	public override void OnDestroy()
	{
		//終了処理
		base.OnDestroy();
	}

	public override void Update()
	{
		base.Update();
	}

	public override void GameUpdate(CGameUpdateEventData data)
	{
		base.GameUpdate(data);

		switch (data.m_fg)
		{
		case GameUpdateType.FORMAT:
			break;
		case GameUpdateType.NULL:
			break;
		//スタート
		case GameUpdateType.START:
			break;
		default:
			break;
		}

	}
}

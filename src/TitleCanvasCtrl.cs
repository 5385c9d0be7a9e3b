/*
 * Drives the title screen canvas. Awake sets the canvas sort order, shows the title panel and
 * prepares the mode, IP and stage panels with their slide directions. Start runs an intro
 * coroutine that fades in, marks this canvas active, then starts the title animation, opens the
 * mode panel and starts the BGM. Button handlers first check GameData allows input, play a sound,
 * and then either store IP and stage numbers in the scene transfer data and open the stage panel,
 * or request a scene change from TITLE. Per-frame base updates are skipped while GameData reports
 * a pause.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TitleCanvasCtrl : Canvas2DUICtrl
{
	private TitleSceneManager m_TitleSceneManager;

	//パネル一覧
	public TitlePanel m_TitlePanel;
	public StartSelectPanel m_StartSelectPanel;
	public IPSelectPanel m_IPSelectPanel;
	public StageSelectPanel m_StagePanel;

	//定数
	private float m_def_fade_time = 0.5f;

	public override void Awake()
	{
		base.Awake();
		// The panels are prepared with false here, and the mode panel is opened later by the intro
		// coroutine.
		SetupCanvasData(true, Canvas2DUICtrl.SortOder.UI_TITLE, 0.0f);

		//初期化
		//タイトルパネル表示
		m_TitlePanel.gameObject.SetActive(true);

		//モードパネルの初期化
		m_StartSelectPanel.IntitWindow(PanelWindowCtrl.OpneAnimeType.SlideL, false);

		//IPパネルの初期化
		m_IPSelectPanel.IntitWindow(PanelWindowCtrl.OpneAnimeType.SlideR, false);

		//ステージパネルの初期化
		m_StagePanel.IntitWindow(PanelWindowCtrl.OpneAnimeType.SlideB, false);
	}

	public override void Start()
	{
		// base.Start runs first; the TitleSceneManager is then taken from GameData's scene manager
		// object before the intro begins.
		base.Start();

		//タイトルシーンマネージャー設定
		m_TitleSceneManager = SingletonMonoBehaviour<GameData>.Instance.GetSceneManagerObject().GetComponent<TitleSceneManager>();

		//開始演出
		StartCoroutine(StartIE());
	}

	public override void Update()
	{
		//ポーズ中の場合は動作しない
		if (SingletonMonoBehaviour<GameData>.Instance.IsPause())
		{
			// Returning before base.Update freezes the base per-frame work during a pause;
			// LateUpdate below does the same.
			return;
		}

		base.Update();
	}

	public override void LateUpdate()
	{
		//ポーズ中の場合は動作しない
		if (SingletonMonoBehaviour<GameData>.Instance.IsPause())
		{
			return;
		}

		base.LateUpdate();
	}

	/// <summary>
	/// Item alpha drops to 0 at once, and ReStartIE fades back in only after 3 seconds, so the
	/// canvas stays hidden during that wait.
	/// </summary>
	public void ReStartCanvas()
	{
		//ロード演出
		CanvasItemAlphaChenge(0.0f);
		StartCoroutine(ReStartIE());
	}

	//スタート演出
	private IEnumerator StartIE()
	{
		// Timeline: the fade starts at 1 s and this canvas becomes m_ActiveCanbas then; at 1.5 s
		// the title animation, mode panel and looping BGM_02 start.
		yield return new WaitForSeconds(1.0f);

		//フェードイン
		DoFade(Canvas2DUICtrl.AnimeType.FADE, Canvas2DUICtrl.FadeStatus.FADE_IN, m_def_fade_time);
		Canvas2DUICtrl.m_ActiveCanbas = gameObject;

		yield return new WaitForSeconds(0.5f);

		//タイトルアニメ開始
		if (m_TitlePanel.gameObject.activeSelf)
		{
			// The title animation starts only if the title panel is still active.
			m_TitlePanel.StartAnime();
		}

		//モードパネルを開く
		m_StartSelectPanel.OpneWindow(0);

		//BGM開始
		SingletonMonoBehaviour<GameData>.Instance.GetSoundCtrl().PlayBGM(GameBGMType.BGM_02, true);

		yield return null;
	}

	//ロード演出
	private IEnumerator ReStartIE()
	{
		yield return new WaitForSeconds(3.0f);

		//フェードイン
		DoFade(Canvas2DUICtrl.AnimeType.FADE, Canvas2DUICtrl.FadeStatus.FADE_IN, m_def_fade_time);
		Canvas2DUICtrl.m_ActiveCanbas = gameObject;

		yield return null;
	}

	//スタート選択ボタン
	public void OnStartButtonEvent(int start_fg)
	{
		//ボタン操作可能か
		if (!SingletonMonoBehaviour<GameData>.Instance.IsButtonOperation())
		{
			return;
		}

		GameSEType select_se_type = GameSEType.HIT;
		SingletonMonoBehaviour<GameData>.Instance.GetSoundCtrl().PlaySE(select_se_type);

		// start_fg 0 maps to TITLE and any other value to NULL; either value is passed to the
		// scene change with TITLE as the source.
		GameScreenType next_screen = GameScreenType.NULL;

		//遷移先の指定
		switch (start_fg)
		{
		//ゲームスタート
		case 0:
			next_screen = GameScreenType.TITLE;
			break;
		default:
			next_screen = GameScreenType.NULL;
			break;
		}

		GameScreenType bef_screen = GameScreenType.TITLE;
		//遷移開始
		SingletonMonoBehaviour<GameData>.Instance.ChageScneFromID(bef_screen, next_screen, -1, -1);

	}

	//ボタンイベント
	public void OnButtonEvent(int fg)
	{
		//ボタン操作可能か
		if (!SingletonMonoBehaviour<GameData>.Instance.IsButtonOperation())
		{
			return;
		}

		// Every accepted press plays HIT, and code 101 also stops the BGM before the stage panel
		// opens.
		GameSEType select_se_type = GameSEType.HIT;

		//BGMを止めて決定音を流す
		if (fg == 101)
		{
			SingletonMonoBehaviour<GameData>.Instance.GetSoundCtrl().PlaySE(select_se_type);
			SingletonMonoBehaviour<GameData>.Instance.GetSoundCtrl().StopBGM(0);

		}
		else
		{
			SingletonMonoBehaviour<GameData>.Instance.GetSoundCtrl().PlaySE(select_se_type);
		}

		GameScreenType bef_screen = GameScreenType.TITLE;

		// Codes 1 and 11 get only the sound.
		switch (fg)
		{
		case 1:
		case 11:
			break;

		//最初から：ステージ選択を開く
		case 101:
			// Starting fresh resets both IP and stage to 0, then opens the stage panel with IP 0.
			SingletonMonoBehaviour<GameData>.Instance.GetCSceneTransferData().m_IPNo = 0;
			SingletonMonoBehaviour<GameData>.Instance.GetCSceneTransferData().m_StageNo = 0;
			m_StagePanel.OpneWindow(SingletonMonoBehaviour<GameData>.Instance.GetCSceneTransferData().m_IPNo);
			break;

		//ロード画面へ
		case 102:
			SingletonMonoBehaviour<GameData>.Instance.ChageScneFromID(bef_screen, GameScreenType.GAME_LOAD, -1, -1);
			break;

		//IP選択
		case 201:
			// Codes 201 and 202 store IP 0 or 1 and open the stage panel for it.
			SingletonMonoBehaviour<GameData>.Instance.GetCSceneTransferData().m_IPNo = 0;
			m_StagePanel.OpneWindow(SingletonMonoBehaviour<GameData>.Instance.GetCSceneTransferData().m_IPNo);
			break;

		case 202:
			SingletonMonoBehaviour<GameData>.Instance.GetCSceneTransferData().m_IPNo = 1;
			m_StagePanel.OpneWindow(SingletonMonoBehaviour<GameData>.Instance.GetCSceneTransferData().m_IPNo);
			break;

		//ステージ選択
		case 300:
		case 301:
		case 302:
		case 303:
		case 304:
		case 305:
		case 306:
			// The stage number is fg minus 300, so 304 gives stage 4, which is passed with the
			// stored IP to EVENT_EP.
			SingletonMonoBehaviour<GameData>.Instance.GetCSceneTransferData().m_StageNo = fg - 300;
			SingletonMonoBehaviour<GameData>.Instance.ChageScneFromID(bef_screen, GameScreenType.EVENT_EP, SingletonMonoBehaviour<GameData>.Instance.GetCSceneTransferData().m_IPNo, SingletonMonoBehaviour<GameData>.Instance.GetCSceneTransferData().m_StageNo);
			break;

		default:
			// Any unlisted code returns to TITLE.
			SingletonMonoBehaviour<GameData>.Instance.ChageScneFromID(bef_screen, GameScreenType.TITLE, -1, -1);
			break;
		}

	}
}

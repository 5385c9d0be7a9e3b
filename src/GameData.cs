/*
 * Holds the game's shared state and service lookups in one singleton component: scene transfer
 * data, pause and speed state, operation and production wait timers, and save data access. Other
 * code reaches scene objects through its getters, which mostly find a GameObject by name or path
 * once and cache it until Unity reports it destroyed. SceneInit with INIT must run first: it loads
 * parameters and save data, then applies the saved volumes to SoundCtrl. Scene changes go through
 * ChageScneFromID, which records the from/to screens in the shared CSceneTransferData before
 * asking MainSceneManager to switch scenes.
 */
using UnityEngine;
using System;
using EnhancedUI.EnhancedScroller;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public enum GameScreenType{
	NULL		= -1,
	TITLE		=	0,		//タイトル画面
	EVENT_EP,					//イベントエピソード画面
	EVENT_EP_OP,				//イベントエピソードオープニング
	EVENT_EP_ED,				//イベントエピソードエンディング
	GAME,						//ゲーム画面
	GAME_LOAD,					//ゲーム画面再開
	SUBUI,
};

[System.Serializable]
public class CSceneTransferData
{
	/// <summary>
	/// Filled by ChageScneFromID and read after the scene switch; FormatData resets both screen
	/// types to NULL and both numbers to 0.
	/// </summary>
	public GameScreenType m_FromSceneType;
	public GameScreenType m_ToSceneType;
	public int	m_IPNo;
	public int	m_StageNo;

	public CSceneTransferData(){
		FormatData();
	}

	public void FormatData(){
		m_FromSceneType = GameScreenType.NULL;
		m_ToSceneType = GameScreenType.NULL;
		m_IPNo = 0;
		m_StageNo = 0;
	}
};

public class GEvent {
	public int Type;
	public int ID;

	public GEvent(int type, int id) {
		Type = type;
		ID = id;
	}

	public enum Types {
		Game				= 0,
		/// <summary>
		/// Values are grouped by range: Game at 0, GameBO and its sub-events from 1000, Twitter at
		/// 10000.
		/// </summary>
		GameBO				= 1000,
		GameBO_ChangeStatus	= 1001,
		GameBO_ChangeScore	= 1002,
		Twitter				= 10000,
	};
}

public class GameData : SingletonMonoBehaviour<GameData> {
	//Singleton 固定名称
	public static string SINGLETON_OBJECT_NAME = "SingletonManager";
	public static string MAIN_SCENE_OBJECT_NAME = "MainSceneManager";
	public static string SCENE_OBJECT_NAME = "SceneManager";

	public static string MAIN_SCENE_FNAME 			= "MainScene";
	public static string TITLE_SCENE_FNAME 			= "TitleScene";
	public static string TITLE_UI_SCENE_FNAME 		= "TitleUIScene";
	public static string GAME_SCENE_FNAME 			= "GameScene";
	public static string EVENT_EPN_SCENE_FNAME		= "EventEpisodeScene";

	public static bool m_AlphaTest = true; 
	public static bool m_TestModeFg = true; // true:DIR指定 false:AB
	public static bool m_SaveDataFg = false;
	public static bool m_DebugFg = false;
	/// <summary>
	/// Static initializers run in textual order, so this copies m_DebugFg's value once, at type
	/// initialization; later changes to m_DebugFg do not update it.
	/// </summary>
	public static bool m_DebugDrawFg = m_DebugFg;
	public static DebugTag m_DebugMassageLevel = DebugTag.Max;

	public static bool m_DebugPCFg = false;


	public static int m_FPS = 30;
	public static int m_EditerDebugStageNo = 0;

	public bool m_PauseFg;
	public bool m_InitFg = false;
	private bool m_AppInitFg = false;
	public SceneManagerType m_SceneType = SceneManagerType.INIT;
	public float m_Time = 0.0f;
	public float m_MaxTime = 60.0f;
	public float m_GameSpeed = 1.0f;
	public float m_OpeWaitTime = 0.0f;
	public float m_ProductionTime = 0.0f;

	public string[] m_PraceListData;
	public ulong	m_PlayCnt = 0;//Gamesceneロードの起動回数
	public bool	m_ContinueFg = false;
	public bool m_OpenSubWindowFg = false;

	public CSceneTransferData m_SceneTransferData =new CSceneTransferData();

	private static GameObject m_ValueEffectObject = null;


	/// <summary>
	/// Logs only when m_DebugFg is on and the tag is at or below m_DebugMassageLevel; with the
	/// level at Max, every tag passes.
	/// </summary>
	public static void DebugLog( System.Object message, DebugTag tag) {
		if(m_DebugFg == false)
			return;

		if(m_DebugMassageLevel < tag)
			return;

		Debug.Log(message);
	}

	/// <summary>
	/// The default tag NULL is the lowest value, so an untagged error passes the level check at any
	/// level.
	/// </summary>
	public static void DebugLogError( System.Object message, DebugTag tag=DebugTag.NULL) {
		if(m_DebugFg == false)
			return;

		if(m_DebugMassageLevel < tag)
			return;

		Debug.LogError(message);
	}

	public delegate void OnEventDelegate(GEvent e);
	public OnEventDelegate eventdel;
	/// <summary>
	/// Forwards to every delegate subscribed to eventdel; with no subscriber the event is dropped.
	/// </summary>
	public void OnEvent(GEvent e) {
		if(eventdel != null)
			eventdel(e);
	}

	public enum DebugTag {
		NULL = 0,
		Tag0,
		Tag1,
		Tag2,
		Tag3,
		Max,
	};

	private SaveLoadManager		m_SaveLoadManager = null;
	private GameObject			m_MainSceneManagerObject = null;
	private GameObject			m_SceneManagerObject = null;
	private GameObject			m_SingletonManagerObject = null;
	private GameSceneManager	m_GameSceneManager = null;
	private TitleSceneManager	m_TitleSceneManager = null;
	private GameSubUICanvasCtrl m_GameSubUICanvasCtrl = null;
	private UICtrl				m_UICtrl = null;
	private InputCtrl			m_InputCtrl = null;

	private GameObject			m_FadeCanvasObject = null;
	
	public void SetSaveLoadManager(SaveLoadManager data){ m_SaveLoadManager = data; }

	/// <summary>
	/// Types with no case here, such as INIT, give an empty string.
	/// </summary>
	public static string GetSceneName(SceneManagerType type)
	{
		switch(type)
		{
			case SceneManagerType.MAIN:      return MAIN_SCENE_FNAME;
			case SceneManagerType.TITLE:     return TITLE_SCENE_FNAME;
			case SceneManagerType.GAME:      return GAME_SCENE_FNAME;
			case SceneManagerType.EVENT_EP:  return EVENT_EPN_SCENE_FNAME;
		}

		// その他はinit
		return string.Empty;
	}

	// シーンフライ用の汎用関数-------------------------------------
	public void ChageScneFromID(
		GameScreenType from_scene,
		GameScreenType to_scene,
		int fg00 = -1,
		int fg01 = -1
	){
		// 遷移データ格納-------------------------------			
		GetCSceneTransferData().m_FromSceneType = from_scene;
		// Negative fg00/fg01 keep the stored IPNo/StageNo. For example, ChageScneFromID(TITLE,
		// GAME, 2) sets m_IPNo to 2, keeps m_StageNo and loads "GameScene".
		GetCSceneTransferData().m_ToSceneType = to_scene;
		if(fg00>=0)GetCSceneTransferData().m_IPNo = fg00;
		if(fg01>=0)GetCSceneTransferData().m_StageNo = fg01;

		//--------------------------------------------
		// シーンレイアウト
		string scene_name=string.Empty;
		switch(GetCSceneTransferData().m_ToSceneType ){
		case GameScreenType.TITLE:		scene_name = TITLE_SCENE_FNAME;		break;
		case GameScreenType.EVENT_EP:
		case GameScreenType.EVENT_EP_OP:
		case GameScreenType.EVENT_EP_ED:
										scene_name = EVENT_EPN_SCENE_FNAME;	break;
		case GameScreenType.GAME:
		case GameScreenType.GAME_LOAD:	scene_name = GAME_SCENE_FNAME;		break;
		// NULL and SUBUI leave scene_name empty, and SceneChange is still called with it.
		default:
			break;
		}

		// シーンチェンジ
		GetMaiSceneManager().SceneChange( scene_name );
	}
	//--------------------------------------

	/////////////////////////////　取得関数群
	//シーン遷移時に内容がかわるので毎度GetCameraObject()を呼ぶ
	public GameObject GetMainCameraObject(){
		// Scenes without "Camera" fall back to "UICamera"; null only if neither exists.
		GameObject obj = GameObject.Find("Camera");			//ゲーム時のカメラ
		if(obj == null) obj=GetUICameraObject();			//タイトルのログインシーンではGameはない
		if(obj == null) return null;
		return obj;
	}
	public GameObject GetUICameraObject(){					//タイトルのカメラ
		GameObject obj = GameObject.Find("UICamera");
		if(obj == null) return null;
		return obj;
	}
	public GameObject GetScreenCameraObject(){				//各画面用のカメラ
		GameObject obj = GameObject.Find("CameraScreen");
		if(obj == null) return null;
		return obj;
	}
	public Camera GetMainCamera(){
		GameObject obj=GetMainCameraObject();
		if(obj == null) return null;
		return obj.GetComponent<Camera>();
	}
	public Camera GetUICamera(){
		GameObject obj =GetUICameraObject();
		if(obj == null) return null;
		return obj.GetComponent<Camera>();
	}
	public Camera GetScreenCamera(){
		GameObject obj=GetScreenCameraObject();
		// This falls back through GetMainCamera, so the order is CameraScreen, then Camera, then
		// UICamera.
		if(obj == null) return GetMainCamera();//シーン遷移時や、ログインシーンでは画面ないでは０となる。
		return obj.GetComponent<Camera>();
	}

	//シングルトンオブジェクト
	public GameObject GetSingletonManagerObject(){
		// Unity's == treats a destroyed object as null, so the cache is searched again after its
		// scene unloads.
		if(m_SingletonManagerObject == null) 
			m_SingletonManagerObject =GameObject.Find( SINGLETON_OBJECT_NAME );
		return m_SingletonManagerObject;
	}
	//ゲーム画面
	public GameSceneManager GetGameSceneManager(){ 
		// The component is cached separately from the object, so it is only refetched when the
		// component itself is destroyed or was never found.
		if(m_GameSceneManager == null ){
			GameObject gobj=GetSceneManagerObject();
			if(gobj != null) m_GameSceneManager = gobj.GetComponent< GameSceneManager >();
		}
		return m_GameSceneManager;
	}
	//タイトル画面
	public TitleSceneManager GetTitleSceneManager(){ 
		if(m_TitleSceneManager == null ){
			GameObject gobj=GetSceneManagerObject();
			if(gobj != null) m_TitleSceneManager = gobj.GetComponent< TitleSceneManager >();
		}
		return m_TitleSceneManager;
	}
	//メインシーン
	public GameObject GetMaiSceneManagerObject(){
		if(m_MainSceneManagerObject == null) {
			m_MainSceneManagerObject=GameObject.Find( MAIN_SCENE_OBJECT_NAME );
		}
		return m_MainSceneManagerObject;
	}
	public MainSceneManager GetMaiSceneManager() {
		var go = GetMaiSceneManagerObject ();
		// Unlike the other getters, the component is not cached; it is fetched on every call.
		if( go )
			return go.GetComponent< MainSceneManager > (); 
		else
			return null;
	}
	//インストールシーンＵＩ操作
	public GameObject GetSceneManagerObject(){
		if(m_SceneManagerObject == null) 
			m_SceneManagerObject =GameObject.Find( SCENE_OBJECT_NAME );
		return m_SceneManagerObject;
	}
	//ゲームシーンサブＵＩ操作
	public GameSubUICanvasCtrl GetGameSubUICanvasCtrl(){
		// Expects "SubUIPac/MainCanvas" to exist with a GameSubUICanvasCtrl when first called,
		// because the Find result is used without a null check.
		if(m_GameSubUICanvasCtrl == null) 
			m_GameSubUICanvasCtrl 
				=GameObject.Find( "SubUIPac/MainCanvas" ).GetComponent< GameSubUICanvasCtrl >();
		return m_GameSubUICanvasCtrl;
	}

	public UICtrl GetUICtrl(){
		if(m_UICtrl == null)
			m_UICtrl = GetSceneManagerObject().GetComponent< UICtrl > ();
		return m_UICtrl;
	}

	public InputCtrl GetInputCtrl(){
		if(m_InputCtrl == null)
			m_InputCtrl = GetMaiSceneManagerObject().GetComponent< InputCtrl >();
		return m_InputCtrl;
	}

	//サウンド操作
	public SoundCtrl GetSoundCtrl() { return SoundCtrl.Instance; }
	//トレファク操作
	public PoolTexture GetPoolTexture() { return PoolTexture.Instance; }
	//プレイヤー
	public GameObject GetPlayerObject() {
		return GameObject.Find( "Field2D/Player" );
	}
	//フェードキャンバス
	public GameObject GetFadeCanvasObject(){
		if(m_FadeCanvasObject == null) 
			m_FadeCanvasObject = GameObject.Find( "FadeCanvas" );
		return m_FadeCanvasObject;
	}
	//ゲーム画面
	GameObject				m_GameCanvasObject = null;//毎度の探索を避ける
	public GameObject GetGameCanvasObject(){
		if(m_GameCanvasObject == null) 
			m_GameCanvasObject = GameObject.Find( "UIPac/MainCanvas" );
		return m_GameCanvasObject;
	}
	//ゲーム画面制御関数群
	public GameCanvasCtrl GetGameGameCanvasCtrl() {
		return GetGameCanvasObject().GetComponent< GameCanvasCtrl >(); 
	}
	public GameObject ValueEffectObject() {
		// Static, so the cache is shared across instances and outlives a single GameData.
		if(m_ValueEffectObject == null) 
			m_ValueEffectObject = GameObject.Find( "UIPac/MainCanvas/ValueEffect" );
		return m_ValueEffectObject; 
	}

	////////////ゲーム固有シーンを管理
	public bool GetFirstGameFg( ){
		//１度目のゲーム
		if( GetSaveLoadData().GetCountData().m_AppPlayCount== 0 ) {
			GetSaveLoadData().GetCountData().m_AppPlayCount=1;
			return true;
		}
		return false;
	}

	////////////基本-----------------------
	public override void Awake(){
		base.Awake();
	}

	public override void Start () {
		base.Start();
	}

	// Update is called once per frame
	public override void Update () {
		base.Update();

		//操作待ち時間
		UpdateOpeWaitTime();
		// Both timers count down by the frame's scaled deltaTime and stop at zero.
		UpdateProductionWaitTime();
	}

	public override void OnDestroy() {
		base.OnDestroy();
	}

	public virtual void OnApplicationQuit() {
	}

	public void OnApplicationPause(bool pauseStatus) {
	}

	static public float m_debug_add_day = 0.0f;		//0.0	表示時間を加速
	static public int	m_debug_add_minute = 0;		//0		表示時間を加速
	/// <summary>
	/// Debug offsets shift the clock: m_debug_add_day = 1.5 moves it 36 hours ahead.
	/// </summary>
	static public DateTime GetNowDayTime(){ 		//デバックで入力値を加算して返す
		System.DateTime	now= DateTime.Now;
		if(m_debug_add_day!=0)now = now.AddDays(m_debug_add_day);
		if(m_debug_add_minute!=0)now = now.AddMinutes(m_debug_add_minute);
		return now;
	}
	static public string GetNowDayTimeStr(){ 		//デバックで入力値を加算して返す
		return GetNowDayTime().ToString(GameCommons.GetTimeFormat());
	}
	static public DateTime GetToDay(){ 				//デバックで入力値を加算して返す
		// Starts from midnight, so a nonzero m_debug_add_minute returns a time of day rather than
		// a pure date.
		System.DateTime	now= DateTime.Today;
		if(m_debug_add_day!=0)now = now.AddDays(m_debug_add_day);
		if(m_debug_add_minute!=0)now = now.AddMinutes(m_debug_add_minute);
		return now;
	}

	//全ユニットに呼ばれる処理
	public void GameUpdate(CGameUpdateEventData data) {
		// ExecuteEvents.Execute calls only the target object's own components that implement
		// IGameUpDateEvent, so the scene manager receives the event first and the main scene
		// manager second.
		GameObject sceneman=GetSceneManagerObject();
		if(sceneman != null)	{
			ExecuteEvents.Execute<IGameUpDateEvent>(
			                    sceneman, data, GameUpdateEvents.customEventHandler);
		}
		sceneman=GetMaiSceneManagerObject();
		if(sceneman != null)	{
			ExecuteEvents.Execute<IGameUpDateEvent>(
			 sceneman, data, GameUpdateEvents.customEventHandler);
		}
	}

	public  GameObject CreateUnit(Vector3 vec, UNITKIND kind)			
	{
		GameObject obj = null;
		// Unit creation is delegated to the SceneManagerBase on the main scene manager object;
		// returns null if that object is absent.
		GameObject sceneman=GetMaiSceneManagerObject();
		if(sceneman != null)	{
			obj = sceneman.GetComponent< SceneManagerBase >().CreateUnit(vec,kind);
		}
		return obj;
	}

	public void StartLineEffect(Vector3 inPos) {
		CreateUnit(inPos,UNITKIND.EF_CONLINE);
	}

	///////////////------------------------------------
	public bool IsPause(){	 return m_PauseFg; }
	public void	SetPause(bool fg)	{
		// Pausing is ignored outside the game scene; resuming always runs, so a scene change
		// ends a pause.
		if(fg && m_SceneType!=SceneManagerType.GAME)return;

		m_PauseFg = fg;
		// Pausing leaves Time.timeScale unchanged and stops only the character animations;
		// resuming restores timeScale to the current game speed.
		if(m_PauseFg) {
			AnimCharaCtrl.Pause();
		}else{
			AnimCharaCtrl.Resume();
			Time.timeScale = m_GameSpeed;
		}
	}

	public bool	IsButtonOperation() {
		// Input is accepted only when the game is not paused, no production timer is running, the
		// operation wait is over and no fade is active.
		if(Instance.IsPause())return false;				//ポーズ
		if(Instance.IsProduction())return false;			//演出中
		if(!Instance.IsOperation())return false;			//ちょっとキャラが壊れたり
		if(FadeManager.Instance.IsFade())return false;		//フェードイン＆フェードアウト中
		return true;
	}

	/// <summary>
	/// Example: SetOperationWaitTime(0.5f) at 30 FPS blocks operation for about 15 frames.
	/// </summary>
	public bool IsOperation() { if(m_OpeWaitTime>0)return false; return true; }
	public void	SetOperationWaitTime(float time) { m_OpeWaitTime=time; }
	public void UpdateOpeWaitTime() { if(m_OpeWaitTime>0) { m_OpeWaitTime -= Time.deltaTime; if(m_OpeWaitTime<0) m_OpeWaitTime=0; } }

	public bool IsProduction() { if(m_ProductionTime>0)return true; return false; }
	public void	SetProductionWaitTime(float time) { m_ProductionTime=time; }
	public void UpdateProductionWaitTime() { if(m_ProductionTime>0) { m_ProductionTime -= Time.deltaTime; if(m_ProductionTime<0) m_ProductionTime=0; } }

	public bool	IsUIMenu(){
		return false;
	}

	/// <summary>
	/// Reports true for any speed above 1, not only 3.
	/// </summary>
	public bool	GetGameSpeed3X(){ if(m_GameSpeed>1.0f) return true; return false; }
	public void	SetGameSpeed3X(bool fg){
		// Ignored while paused, so the speed that a resume restores stays the one set before
		// pausing.
		if(IsPause())return;
		if(fg) m_GameSpeed=3.0f;
		else m_GameSpeed=1.0f;
		Time.timeScale = m_GameSpeed;
	}
	
	//テクスチャ着せ替えなどのシーン制御
	//初期化

	public int SceneInit(SceneManagerType scene_fg)	{
		int result_code =0;
	
		//ゲーム始動シーケンサー
		if(scene_fg == SceneManagerType.INIT){
			// Runs once per instance. Data is created and loaded before the sound setup because
			// SetupData reads the saved BGM and SE volumes. GetSaveLoadData needs
			// SetSaveLoadManager to have been called first, even when m_SaveDataFg is false.
			if(!m_InitFg) {
				CreateData(result_code);
				if(m_SaveDataFg)m_SaveLoadManager.InitSaveData();
				LoadData();

				m_InitFg = true;

				//シーン初期化
				SoundCtrl mng = GetSoundCtrl();
				if(mng != null) {
					mng.SetupData( 0, 
					              GetSaveLoadData().GetSystemData().m_BGM_Vol,
					              GetSaveLoadData().GetSystemData().m_SE_Vol
					             );
				}
			}
		}

		// Set before the switch, which reads it.
		m_SceneType = scene_fg;
		switch(m_SceneType) {
			case SceneManagerType.TITLE:
				SetPause( false );
				break;

			case SceneManagerType.GAME:
				SetPause( false );
				break;
		}

		// Nothing changes result_code, so this returns 0.
		return result_code;
	}

	public void SceneEnd()	{
		//シーン解放処理
		SaveData();
	}

	////////////////データ管理-------------------------
	public void SaveData() {
		// Every save, load and delete call is a no-op unless m_SaveDataFg is on.
		if(m_SaveDataFg == false)
			return;
		m_SaveLoadManager.SaveDataAll();
	}

	private void LoadData() {
		if(m_SaveDataFg == false)
			return;

		if(m_SaveLoadManager.LoadDataAll() == false) {
		}
	}

	public void SaveDataDeleteAll() {
		if(m_SaveDataFg == false)
			return;

		m_SaveLoadManager.DeleteDataAll();
		// Reloading after the delete makes the in-memory data match the emptied storage.
		LoadData();
	}

	public SaveLoadData100 GetSaveLoadData() { return m_SaveLoadManager.GetSaveLoadData(); }

	//外部のファイルの設定を使用用の処理-----------
	private void CreateData(int fg) {
		// m_AppInitFg keeps the parameter setup to one run per instance; the argument is not read.
		if(m_AppInitFg == false) {
			m_AppInitFg =true;
			GameParameter.XLSParamSetup();
		}
	}

/////////////////
	public bool	SetDeviceTest(){
		return true;
	}

	public void SetAnalyticsData(int fg,int value){
	}

	public bool GetAccountingUseCondition( int ad_id ) { return !GetSaveLoadData().GetEventData().TestAd( ad_id ); }
	/// <summary>
	/// Being the negation of GetAccountingUseCondition, this returns TestAd(item_id) directly.
	/// </summary>
	public bool IsBuyAccountingItem( int item_id ) { return !GetAccountingUseCondition( item_id ); }

	//ＢＧＭ＿ＳＥ音
	public float GetBGMVolume() {
		return GetSoundCtrl().GetBGMVolume();
	}

	public float GetSEVolume() {
		return GetSoundCtrl().GetSEVolume();
	}

	public void SetBGMVolume( float vol ) {
		// The volume is stored in the system save data as well as applied, so unmuting and the
		// next SceneInit use it.
		GetSaveLoadData().GetSystemData().m_BGM_Vol=vol;
		GetSoundCtrl().SetBGMVolume( vol );
	}

	public void SetSEVolume(float vol) {
		GetSaveLoadData().GetSystemData().m_SE_Vol=vol;
		GetSoundCtrl().SetSEVolume(vol);
	}

	public void SoundOnOff(bool fg ){
		MuteGameSound(!fg);
	}

	//全体ミュート
	public void MuteGameSound(bool fg)	{
		if(fg){
			// Muting zeroes only the live SoundCtrl volumes; the saved values stay, so unmuting
			// restores them.
			GetSoundCtrl().SetBGMVolume(0);
			GetSoundCtrl().SetSEVolume(0);
		}else{
			GetSoundCtrl().SetBGMVolume(GetSaveLoadData().GetSystemData().m_BGM_Vol);
			GetSoundCtrl().SetSEVolume(GetSaveLoadData().GetSystemData().m_SE_Vol);
		}
	}

	public CSceneTransferData GetCSceneTransferData(){
		// Recreated on demand so callers never receive null.
		if( m_SceneTransferData==null)
		 	m_SceneTransferData=new CSceneTransferData();
		return m_SceneTransferData;	
	}

	public void StartScreenEnd()
	{
		SaveData();
	}

	public void GamePreviousSetting()
	{
		if(m_ContinueFg == false)
		{
			switch(m_PlayCnt)
			{
			case 0: 	
				break;
			default:
				if(m_PlayCnt %3==0)
				{
					break;
				}
				else if(m_PlayCnt %4==0)
				{
					break;
				}
				break;
			}
		}
	}

	public void GamePlayStartNotice()
	{
		// A continue, marked by DoConitnue, skips the count increments for one start; the flag is
		// then cleared so the next start counts again.
		if(m_ContinueFg == false)
		{
			GetSaveLoadData().GetCountData().m_GamePlayCount++;
			m_PlayCnt++;
		}

		m_ContinueFg = false;
	}

	public void GetAdvertisementData()
	{
	}
	
	public bool EndAdvertisement(){
		bool result = false;
		return result;
	}

	public void DoConitnue()
	{
		m_ContinueFg = true;
	}

	public void GamePlayEndNotice()
	{

	}
}

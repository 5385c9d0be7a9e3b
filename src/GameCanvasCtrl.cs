/*
 * Runs the play screen's UI canvas and the scripted event steps that act on it. One second after
 * Start, StartIE resets the current story's item save data unless the story is already cleared,
 * collects and sorts the item boxes, sets the map items and fades the background in.
 * CCallEventData entries held in a CStoryParamaDataPac list run in list order through the pack's
 * DoEvent. Each entry calls into the canvas controller through GameData's GetGameGameCanvasCtrl,
 * and those methods write the GameData save data for the current story ID. After each write they
 * refresh the item boxes or map items from those flags.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class GameCanvasCtrl : Canvas2DUICtrl {

	/// <summary>
	/// Passed as the source scene to every ChageScneFromID call in this class.
	/// </summary>
	GameScreenType this_Scene = GameScreenType.GAME ;

	GameSceneManager m_SceneManager;


	[SerializeField] public Text m_ActionPointTxt;
	[SerializeField] public BGCtrlPanel m_BGCtrlPanel;
	[SerializeField] public MassagePanel m_MassagePanel;
	[SerializeField] public ItemViewPanel m_ItemViewPanel;
	[SerializeField] public PointCMPanel m_PointCMPanel;
	[SerializeField] public HintPanel m_HintPanel;
	[SerializeField] public GameObject m_EffectLine;

	bool m_TapWaitFg;
	/// <summary>
	/// Filled and sorted in SetUpGameStart; ReSetItemBoxList walks this array, so it must not run
	/// before StartIE has called SetUpGameStart.
	/// </summary>
	ItemEventTapCtrl[] m_ItemBoxCtrls;
	/// <summary>
	/// Fade length shared by StartIE and ReStartIE.
	/// </summary>
	float m_def_fade_time = 0.5f;

	/// <summary>
	/// Becomes true at the end of StartIE; until then Update skips the action point text.
	/// </summary>
	bool m_GameStartFg;

	int m_StoryID;

	public bool
	GetGameStartFg()
	{
		return m_GameStartFg;
	}


	public int
	GetStoryID()
	{
		return m_StoryID;
	}

	public override void
	Awake ()
	{
		base.Awake ();
	
		SetupCanvasData (true, SortOder.BASE_POP ,0  );

	}

	public override void
	Start ()
	{
		base.Start () ;

		m_EffectLine.SetActive(false);

		m_SceneManager = SingletonMonoBehaviour<GameData>.Instance.GetSceneManagerObject().GetComponent<GameSceneManager>();

		// The bool is the initial visibility (DoMapItemDisp passes the map-view flag in the same
		// slot), so all four panels start hidden, each with its own open animation.
		m_MassagePanel.IntitWindow(PanelWindowCtrl.OpneAnimeType.Alpha, false);
		m_ItemViewPanel.IntitWindow(PanelWindowCtrl.OpneAnimeType.Scale, false);
		m_PointCMPanel.IntitWindow(PanelWindowCtrl.OpneAnimeType.SlideB, false);
		m_HintPanel.IntitWindow(PanelWindowCtrl.OpneAnimeType.SlideT, false);

		StartCoroutine(StartIE());
	}


	public override void
	Update ()
	{
		// Returning before base.Update also stops the base class's per-frame work while paused.
		if( SingletonMonoBehaviour<GameData>.Instance.IsPause() == true ){
			return;
		}

		base.Update() ;


		if( m_GameStartFg == false ){
			return;

		}
		// Shows current and maximum life, e.g. life 7 of 10 is shown as "7 / 10".
		m_ActionPointTxt.text = SingletonMonoBehaviour<GameData>.Instance.GetSaveLoadData().GetCountData().GetLife().ToString() + " / " + SingletonMonoBehaviour<GameData>.Instance.GetSaveLoadData().GetCountData().GetLifeMax().ToString();

	}

	public override void
	LateUpdate ()
	{
		if( SingletonMonoBehaviour<GameData>.Instance.IsPause() == true ){
			return;
		}

		base.LateUpdate() ;
	}

	public void
	ReStartCanvas()
	{
		// Makes canvas items transparent at once; ReStartIE fades the background back in after
		// three seconds but does not rerun SetUpGameStart or touch m_GameStartFg.
		CanvasItemAlphaChenge(0.0f);

		StartCoroutine(ReStartIE());
	}



	IEnumerator
	StartIE()
	{
		yield return new WaitForSeconds (1.0f);
		
		SetUpGameStart();
		DoFade(AnimeType.IMG_SPRITE_BG , FadeStatus.IN , m_def_fade_time);

		m_ActiveCanbas = this.gameObject;
		
		// Set last, so the per-frame life text starts only after setup and the fade have begun.
		m_GameStartFg = true;

		yield return null;

	}

	IEnumerator
	ReStartIE()
	{
		yield return new WaitForSeconds (3.0f);
		
		DoFade(AnimeType.IMG_SPRITE_BG , FadeStatus.IN , m_def_fade_time);

		m_ActiveCanbas = this.gameObject;

		yield return null;

	}

	IEnumerator
	EffectLineIE(float sec)
	{
		// Shows the line, waits one frame, then gives it a new random Z rotation between 0 and 359
		// degrees each frame until sec has passed, then hides it; with sec = 0 the loop never runs
		// and the line is visible for one frame.
		float time = 0.0f;
		
		m_EffectLine.SetActive(true);

		RectTransform rt = m_EffectLine.GetComponent(typeof(RectTransform)) as RectTransform;
		rt.localEulerAngles = Vector3.zero;


		yield return null;

		while( time < sec ){
			
			rt.localEulerAngles = new Vector3( 0.0f,0.0f,Random.Range(0.0f,359.0f) );

			time += Time.deltaTime;
			yield return null;
		}

		m_EffectLine.SetActive(false);

		yield return null;
		
	}


	IEnumerator DoEscapeIE()
	{

		yield return new WaitForSeconds( 4.0f );

		// Runs four seconds after DoEscape; GAME_CLEAR events and button code 9999 both end here.
		SingletonMonoBehaviour<GameData>.Instance.ChageScneFromID( this_Scene, GameScreenType.EVENT_EP_ED, -1, -1);

	}

	public int GetActiveRoomNo()
	{
		// RoomMoveBG writes this value; the BG and map-item methods read it to know the current
		// room.
		return SingletonMonoBehaviour<GameData>.Instance.GetSaveLoadData().GetStoryData(GetStoryID()).m_ActiveRoomNo;
	}

	void
	SetUpGameStart()
	{

		// The last selected story is saved before the cleared check, so it updates even for
		// cleared stories.
		SingletonMonoBehaviour<GameData>.Instance.GetSaveLoadData().GetCountData().m_LastSelectStoryID = GetStoryID();


		//既にクリア済みのストーリーならデータリセットしない。
		if( SingletonMonoBehaviour<GameData>.Instance.GetSaveLoadData().GetStoryData(GetStoryID()).m_EndFg ){
			//ここは任意
		}
		else{
		
			//グローバルデータのリセット
			SingletonMonoBehaviour<GameData>.Instance.GetSaveLoadData().GetStoryData(GetStoryID()).ResetRepeatGame();

			//アイテム個別データのリセット
			for( int i = 0; i < SingletonMonoBehaviour<GameData>.Instance.GetSaveLoadData().GetItemCntMax(); ++i ){
				
				// Only indices 0 and 8 get their map-view flag cleared; 1–7 and 9 do nothing, and
				// any index of 10 or more up to GetItemCntMax()-1 matches no case and is also left
				// as is.
				switch(i){
				case 0:
				case 8:
					//ストーリー
					SingletonMonoBehaviour<GameData>.Instance.GetSaveLoadData().GetItemData(GetStoryID(),i).m_MapViewFg = false;
					break;
				case 1:
				case 2:
				case 3:
				case 4:
				case 5:
				case 6:
				case 7:
				case 9:
					//データ削除のみ
					break;
				}



			}




		}

		//プレハブ化してないアイテムボックス、番号順に整列する
		m_ItemBoxCtrls = GetComponentsInChildren<ItemEventTapCtrl>(true);
		
		// GetComponentsInChildren with true includes inactive boxes, so hidden ones are sorted
		// too; boxes numbered 3, 1, 2 end up as 1, 2, 3.
		System.Array.Sort( m_ItemBoxCtrls, delegate( ItemEventTapCtrl x, ItemEventTapCtrl y ){
			
			return x.m_BoxNo.CompareTo( y.m_BoxNo );
			
		} );



		foreach( ItemEventTapCtrl m_Item in m_ItemBoxCtrls ){
			// Every box starts hidden; ReSetItemBoxList below then opens the ones already
			// obtained.
			m_Item.IntitWindow(PanelWindowCtrl.OpneAnimeType.Scale, false);
		}

		//BG初期化
		m_BGCtrlPanel.ResetBg(-1);
		// The true argument sets map item visibility directly, with no open or close animation.
		DoMapItemDisp(true);

		ReSetItemBoxList();

	}

	public void
	ReSetItemBoxList()
	{

		// Per box: a negative item ID hides it; a deleted item closes it if active; otherwise an
		// obtained item opens it if inactive, and anything else hides it. Deletion is checked
		// first, so an item both obtained and deleted is closed.
		foreach( ItemEventTapCtrl m_Box in m_ItemBoxCtrls ){

			if( m_Box.m_ItemID < 0 ){
				m_Box.gameObject.SetActive(false);
			}
			else{

				if( SingletonMonoBehaviour<GameData>.Instance.GetSaveLoadData().GetItemData(GetStoryID(), m_Box.m_ItemID).m_DeleteFg == true ){

					//非表示設定、アニメ中なら近未来に
					if( m_Box.gameObject.activeSelf == true){
						// Only active boxes are closed, so already hidden boxes are not animated
						// again.
						m_Box.CloseWindow();
					}

				}
				else{

					if( SingletonMonoBehaviour<GameData>.Instance.GetSaveLoadData().GetItemData(GetStoryID(), m_Box.m_ItemID).m_GetFg == true ){

						//表示設定
						if( m_Box.gameObject.activeSelf == false ){
							// Opening only inactive boxes keeps each refresh from restarting the
							// open animation of boxes already shown.
							m_Box.OpneWindow(0);
						}

					}
					else{
						m_Box.gameObject.SetActive(false);
					}


				}
			}

		}

	}


	public void
	OnButtonEvent( int fg )
	{
		// All button codes are ignored while GameData reports that buttons are not operable.
		if( SingletonMonoBehaviour<GameData>.Instance.IsButtonOperation() == false ){
			return;
		}


		switch(fg){

		case 1:

			break;

		case 100://メッセージ閉じる
			m_MassagePanel.CloseWindow();
			break;

		case 101://戻る
			SingletonMonoBehaviour<GameData>.Instance.GetSoundCtrl().PlaySE(GameSEType.HIT);
			SingletonMonoBehaviour<GameData>.Instance.ChageScneFromID( this_Scene, GameScreenType.TITLE, -1, -1);
			break;

		case 102://ヒント表示


			SingletonMonoBehaviour<GameData>.Instance.GetSoundCtrl().PlaySE(GameSEType.HIT);
			// The item view is closed before the hint panel opens, so the two are not shown
			// together.
			m_ItemViewPanel.CloseWindow();
			m_HintPanel.OpneWindow(0);
			break;
		case 103://アイテム表示


			SingletonMonoBehaviour<GameData>.Instance.GetSoundCtrl().PlaySE(GameSEType.HIT);
			m_ItemViewPanel.OpneWindow(0);
			break;

		case 104://アイテム閉じる
			SingletonMonoBehaviour<GameData>.Instance.GetSoundCtrl().PlaySE(GameSEType.CANCEL);
			CloseItemDetail();
			break;


		case 105://ライフ回復
			// AddLife(1) adds 10 points rather than refilling to the maximum.
			AddLife(1);
			SingletonMonoBehaviour<GameData>.Instance.GetGameSubUICanvasCtrl().OpenWindow(UIWndEventType.FULLSCREENAD, true, 1);

			//ライフ不足画面表示ないからOKボタン表記にしてる。
			m_PointCMPanel.SetOKBtn();


			SingletonMonoBehaviour<GameData>.Instance.GetSoundCtrl().PlaySE(GameSEType.SE_02);
			break;
			

		case 106://ヒント画面閉じる
			SingletonMonoBehaviour<GameData>.Instance.GetSoundCtrl().PlaySE(GameSEType.CANCEL);
			m_HintPanel.CloseWindow();

			break;
		case 107:
			SelectItemReSet();
			break;

		case 108://ライフ不足画面閉じる
			SingletonMonoBehaviour<GameData>.Instance.GetSoundCtrl().PlaySE(GameSEType.SE_03);
			m_PointCMPanel.CloseWindow();
			break;
		
		case 109://ヒント演出
			// Costs 5 life points; with life 4 the new count would be -1, so LifeTest opens the
			// point panel instead and the hint does not play.
			if(LifeTest(1))
			{
				SingletonMonoBehaviour<GameData>.Instance.GetSoundCtrl().PlaySE(GameSEType.SE_02);
				SingletonMonoBehaviour<GameData>.Instance.GetSoundCtrl().PlaySE(GameSEType.SE_06);
				m_HintPanel.PlayHint();
			}
			break;

		case 110://ライフ回復
			SingletonMonoBehaviour<GameData>.Instance.GetSoundCtrl().PlaySE(GameSEType.SE_02);
			m_PointCMPanel.CloseWindow();
			break;


		case 9995:

			//モーダル開く
			m_MassagePanel.OpneWindow(0);
			m_MassagePanel.SetMassage( "テスト台詞", "あいうえお" );

			break;

		case 9996:

			m_ItemViewPanel.OpneWindow(0);
			break;

		case 9997:
			
			SingletonMonoBehaviour<GameData>.Instance.GetGameSubUICanvasCtrl().OpenWindow(UIWndEventType.NOTICE, true, 1);
			break;

		case 9998:
			m_PointCMPanel.OpneWindow( 0 );

			break;

		case 9999:
			DoEscape();
			break;

		// Code 0 and any code not listed return to the title with no sound effect, unlike code
		// 101.
		case 0://ダミー
		default:

			//戻る操作とりあえずタイトルに戻るようにしてるけどGameとタイトル兼ねても良い
			SingletonMonoBehaviour<GameData>.Instance.ChageScneFromID( this_Scene, GameScreenType.TITLE, -1, -1);

			break;
	

		}

	}

	/// <summary>
	/// Costs 1 point, or 5 when fg is 1. Only with fg 0 does an open message panel make it return
	/// false without charging. If the new count would go below zero, life is left unchanged and the
	/// item view and message panels close while the point panel opens. Example: life 3 with fg 0
	/// saves 2 and returns true; exactly reaching 0 is allowed.
	/// </summary>
	public bool
	LifeTest( int fg = 0 )
	{



		int point = 1;

		//指で触る 5
		if( fg == 1 ){
			point = 5;
		}

		//モーダル表示中はこのTESTカウントスルーでOK
		if( fg == 0 ){
			if( m_MassagePanel.IsActive() == true ){
				return false;
			}
		}

		int new_cnt = SingletonMonoBehaviour<GameData>.Instance.GetSaveLoadData().GetCountData().GetLife() - point;

		bool result = true;

		//X回消費したら終了
		if( new_cnt < 0 ){

			//色々畳ませて
			m_ItemViewPanel.CloseWindow();
			m_MassagePanel.CloseWindow();

			//　ボタン操作を戻るの後に出す。

			m_PointCMPanel.OpneWindow(0);
			//タッチ受付は死んでるので通知から戻すか、シーンのアイテムを減らさないとどうもならず

			return false;

		}

		SingletonMonoBehaviour<GameData>.Instance.GetSaveLoadData().GetCountData().SetLife(new_cnt);

		return result;
	}

	public void AddLife( int fg = 0 )
	{
		// fg 1 adds 10 to the current life without comparing it to GetLifeMax here, e.g. 8 is
		// passed to SetLife as 18; any other fg refills to GetLifeMax.
		if( fg == 1 ){
			SingletonMonoBehaviour<GameData>.Instance.GetSaveLoadData().GetCountData().SetLife(SingletonMonoBehaviour<GameData>.Instance.GetSaveLoadData().GetCountData().GetLife() + 10);
		}
		else{
			//最大値まで回復
			SingletonMonoBehaviour<GameData>.Instance.GetSaveLoadData().GetCountData().SetLife(SingletonMonoBehaviour<GameData>.Instance.GetSaveLoadData().GetCountData().GetLifeMax());
		}
	}


	public int GetStoryFlag( int pos )
	{
		// pos indexes the story's flag array with no range check, so an out-of-range pos throws.
		return SingletonMonoBehaviour<GameData>.Instance.GetSaveLoadData().GetStoryData(GetStoryID()).m_FlagArry[pos];
	}
	public void SetStoryFlag( int pos, int value )
	{
		SingletonMonoBehaviour<GameData>.Instance.GetSaveLoadData().GetStoryData(GetStoryID()).m_FlagArry[pos] = value;
	}

	public void AddStoryFlag( int pos )
	{
		SingletonMonoBehaviour<GameData>.Instance.GetSaveLoadData().GetStoryData(GetStoryID()).m_FlagArry[pos]++;
	}


	public void SetSelectItemData( int item_id ){

		// Stores the selection and then refreshes the boxes; -1, as passed by SelectItemReSet,
		// clears it.
		SingletonMonoBehaviour<GameData>.Instance.GetSaveLoadData().GetStoryData(GetStoryID()).SetSelectItemData(item_id);

		ReSetItemBoxList();
	}
	public void SelectItemReSet(){

		SetSelectItemData(-1);
	}

	public void OpenItemDetail( int item_id ){
		m_ItemViewPanel.OpneWindow(item_id);
	}

	public void CloseItemDetail(){
		m_ItemViewPanel.CloseWindow();
		SelectItemReSet();

		m_MassagePanel.CloseWindow();
	}

	public int GetSelectItemID(){
		return SingletonMonoBehaviour<GameData>.Instance.GetSaveLoadData().GetStoryData(GetStoryID()).GetSelectItemID();
	}

	/// <summary>
	/// Marks the item obtained and m_OldUsedFg, updates map items with animation, then selects the
	/// item, which also refreshes the boxes so its box opens, and finally opens the detail view for
	/// it.
	/// </summary>
	public void DoItemGetEvent( int item_id ){

		SingletonMonoBehaviour<GameData>.Instance.GetSaveLoadData().GetItemData(GetStoryID(),item_id).m_GetFg = true;
		SingletonMonoBehaviour<GameData>.Instance.GetSaveLoadData().GetItemData(GetStoryID(),item_id).m_OldUsedFg = true;
		DoMapItemDisp(false);

		
		SetSelectItemData( item_id);

		OpenItemDetail(item_id);
	}

	public void DoItemFlagEditEvent( int item_id, int fg ){

		
		SingletonMonoBehaviour<GameData>.Instance.GetSaveLoadData().GetItemData(GetStoryID(),item_id).m_Fg = fg;
		
		ReSetItemBoxList();
	}

	public void DoItemFlagAddEvent( int item_id ){

		SingletonMonoBehaviour<GameData>.Instance.GetSaveLoadData().GetItemData(GetStoryID(),item_id).m_Fg ++;
		
		ReSetItemBoxList();
	}




	public void DoItemUseEvent( int item_id ){
		
		SingletonMonoBehaviour<GameData>.Instance.GetSaveLoadData().GetItemData(GetStoryID(),item_id).m_UseFg = true;
		ReSetItemBoxList();
	}


	public void DoItemDeleteEvent( int item_id ){
		
		// Because ReSetItemBoxList checks the delete flag first, the box closes even if the item
		// is still marked obtained.
		SingletonMonoBehaviour<GameData>.Instance.GetSaveLoadData().GetItemData(GetStoryID(),item_id).m_DeleteFg = true;
		ReSetItemBoxList();
	}



	public void DoMapItemDispEvent( int item_id, int fg ){

		bool disp_fg = false;

		// Any nonzero fg means visible, e.g. 2 gives true.
		if( fg != 0 ){
			disp_fg = true;
		}
		
		SingletonMonoBehaviour<GameData>.Instance.GetSaveLoadData().GetItemData(GetStoryID(),item_id).m_MapViewFg = disp_fg;
		// Redraws through a CHANGE_VIEW background change for the current room instead of calling
		// DoMapItemDisp.
		m_BGCtrlPanel.ChangeBG(BGCtrlPanel.EffectType.CHANGE_VIEW, GetActiveRoomNo(), -1);

	}

	/// <summary>
	/// With init_fg, each view is set directly to its saved map-view flag. Otherwise only views
	/// whose active state differs from the flag and that are not animating change. Under an
	/// inactive parent the view is switched directly; otherwise it animates open or closed. A view
	/// that is animating is left for a later call.
	/// </summary>
	public void DoMapItemDisp( bool init_fg = false ){
		
		MapItemView[] m_DispCtrls = GetComponentsInChildren<MapItemView>(true);
		
		foreach( MapItemView m_View in m_DispCtrls ){

			bool disp_fg = SingletonMonoBehaviour<GameData>.Instance.GetSaveLoadData().GetItemData(GetStoryID(),m_View.m_ViewItemID).m_MapViewFg;

			//初期化なら無条件で調整
			if( init_fg == true ){
				
				m_View.IntitWindow(PanelWindowCtrl.OpneAnimeType.Alpha, disp_fg);

			}
			else{

				//アニメ中や非表示中フラグなら戻す
				if( m_View.gameObject.activeSelf != disp_fg && m_View.IsAnime() == false ){
					
					//親が無効状態は更に非表示に切り替える
					if( m_View.transform.parent.gameObject.activeSelf == false ){
						m_View.gameObject.SetActive( disp_fg );
					}
					//何の設定もしてないなら、個別ステータスで動かす
					else if( disp_fg == true){
						m_View.OpneWindow(0);
					}
					else{
						m_View.CloseWindow();
					}

				}

			}

		}

	}


	//セリフ設定。
	public void
	DoMassage( string data00, string data01 = "", string data02 = "", bool MassageFadeCancelFg = true)
	{
		//フラグ　背景切り替え中の演出で無視設定（カットINのサイドリボン台詞用）
		if( MassageFadeCancelFg == true ){
			// With the fade-cancel flag set, a message that arrives during a background change is
			// dropped and nothing opens.
			if( m_BGCtrlPanel.IsChengeBG() == true ){
				return;
			}

		}

		//普通にメッセージ表示（OpneWindowが3秒設定に戻すので、設定より先に開く）
		m_MassagePanel.OpneWindow(0);

		//メッセージの背景消す設定なのか
		m_MassagePanel.m_MassageFadeCancelFg = MassageFadeCancelFg;
		m_MassagePanel.SetMassage( data00, data01, data02 );
		
	}

	public void
	DoRoomMoveBG( int room_no, Vector3 vec )
	{

		//背景移動に時は、フラグに依存なく背景メッセージを消す
		if( m_MassagePanel.m_MassageFadeCancelFg == true ) {
			m_MassagePanel.CloseWindow();
		}

		m_BGCtrlPanel.ChangeBG( BGCtrlPanel.EffectType.MOVE_ROOM, GetActiveRoomNo(), room_no, vec );
		
	}


	public void
	DoBackRoomBG()
	{

		// Going back is refused while the item view, point panel or hint panel is open, or when
		// TestBackRoom rejects the current room.
		if( m_ItemViewPanel.IsActive() == true ){
			return;
		}

		if( m_PointCMPanel.IsActive() == true ){
			return;
		}
		if( m_HintPanel.IsActive() == true ){
			return;
		}


		if(m_BGCtrlPanel.TestBackRoom(GetActiveRoomNo()) == false ){
			return;
		}

		//背景移動に時は、フラグに依存なく背景メッセージを消す
		m_MassagePanel.CloseWindow();

		m_BGCtrlPanel.ChangeBG( BGCtrlPanel.EffectType.BACK_ROOM, GetActiveRoomNo(), -1 );

	}


	public void
	DoEscape()
	{
		StartCoroutine(DoEscapeIE());
	}


	public int
	RoomMoveBG( int room_no )
	{


		// The room is saved before map items are refreshed, so DoMapItemDisp sees the new room;
		// the returned value equals room_no.
		SingletonMonoBehaviour<GameData>.Instance.GetSaveLoadData().GetStoryData(GetStoryID()).m_ActiveRoomNo = room_no;

		DoMapItemDisp( false );

		return GetActiveRoomNo();

	}

	/// <summary>
	/// Nulls sort before non-null entries; otherwise it returns the box number difference, e.g. 5
	/// and 2 give 3, placing x after y.
	/// </summary>
	public static int CompareByID(ItemEventTapCtrl x, ItemEventTapCtrl y)
	{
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
		
		return x.m_BoxNo - y.m_BoxNo;
	}

}

/// <summary>
/// Both constructors call SetupData, so CallEventList is a fresh empty list before any event is
/// added.
/// </summary>
[System.Serializable]
public class
CStoryParamaDataPac
{

	public int m_StoryID;
	public int m_RoomNo;
	public int m_EventNo;
    public Vector3 m_ParamVec;
    public List<CCallEventData> CallEventList;

	public CStoryParamaDataPac( int id )
	{
		SetupData();
		
		m_StoryID = id ;
	}

	public CStoryParamaDataPac( int id, int room_no, int event_no, Vector3 vec )
	{
		Debug.Log("loglog");
		SetupData();


		m_StoryID = id;
		m_RoomNo = room_no;
		m_EventNo = event_no;
		m_ParamVec = vec;
	}

	public void SetupData(){

		CallEventList = new List<CCallEventData>();
	}

	public void
	SetEventTapParam()
	{


		//決め打ちスクリプトイベントフラグ分岐

		switch(m_StoryID){
			case 0:
				break;

			case 1:
				break;

			case 2:
				break;

			case 3:
				break;

			case 4:
				break;

			case 5:
				break;

			case 6:
				break;

			case 7:
				break;
			
			case 8:
				break;

			case 9:
				break;
		}



		//タップイベントタップ
		StoryParam000.SetEventTapParam(this);
		return;
	}


	public void
	Clear()
	{

		CallEventList.Clear();
	}

	public void
	DoEvent()
	{
		// Runs events in list order and passes this pack, which BG_MOVE needs for m_ParamVec.
		foreach(CCallEventData m_Event in CallEventList){
			m_Event.DoEvent(this);
		}
	}

}

[System.Serializable]
public class
CCallEventData
{

	public enum
	EventType{
		NULL,
		MASSAGE,
		BG_MOVE,
		GAME_CLEAR,
		ITEM_SELECT,
		OPEN_DETAIL,
		CLOSE_DETAIL,
		FLAG_EDIT,
		FLAG_ADD,
		GET_ITEM,
		USE_ITEM,
		DELETE_ITEM,
		ITEM_FG_EDIT,
		ITEM_FG_ADD,
		DISP_MAPITEM,
		PLAY_SE
	}
	
	
	public EventType m_EventType;
	public int m_CallParam;
	/// <summary>
	/// Stays -1 for message events, since their constructor never assigns it.
	/// </summary>
	public int m_CallID = -1;
	public bool m_MassageFadeCancelFg = true;
	string m_Massage00 = string.Empty;
	string m_Massage01 = string.Empty;
	string m_Massage02 = string.Empty;

    /// <summary>
    /// Builds a MASSAGE step without calling FormatData, so m_CallParam stays 0 and m_CallID stays
    /// -1.
    /// </summary>
    public CCallEventData(string param00, string param01 = "", string param02 = "", bool fade_fg = true)
    {
		
		m_EventType = EventType.MASSAGE;
		
		m_Massage00 = param00;
		m_Massage01 = param01;
		m_Massage02 = param02;

		m_MassageFadeCancelFg = fade_fg;

	}


	//ネタ増えない限り。アイテム処理系はどこでも使いまわせる
	public CCallEventData( EventType type, int id = 0, int pram = -1)
	{
		
		FormatData();

		m_EventType = type;
		m_CallID = id;
		m_CallParam = pram;

	}



	bool
	IsMassage()
	{
		// False only when all three message strings are empty.
		if( m_Massage00 == string.Empty && m_Massage01 == string.Empty && m_Massage02 == string.Empty ){
			return false;
		}
		return true;
	}

	
	void
	SetMassage( string param00, string param01 = "", string param02 = "" , bool fade_fg = true)
	{
		
		m_Massage00 = param00;
		m_Massage01 = param01;
		m_Massage02 = param02;

		m_MassageFadeCancelFg = fade_fg;
	}



	public void
	FormatData(){
		m_EventType = EventType.NULL ;

		m_CallParam = 0 ;
		m_CallID = -1 ;
	}


	public void
	DoEvent( CStoryParamaDataPac ParentData = null )
	{
		Debug.Log( "DoEvent:" + m_EventType);

		Debug.Log(m_EventType);

		// NULL matches no case, so it does nothing.
		switch( m_EventType ){
		
		case EventType.MASSAGE:
			SingletonMonoBehaviour<GameData>.Instance.GetGameGameCanvasCtrl().DoMassage( m_Massage00, m_Massage01, m_Massage02, m_MassageFadeCancelFg);
			break;

		case EventType.BG_MOVE:
			// m_CallID is the target room; ParentData is dereferenced here, so BG_MOVE needs a
			// non-null pack.
			SingletonMonoBehaviour<GameData>.Instance.GetGameGameCanvasCtrl().DoRoomMoveBG( m_CallID, ParentData.m_ParamVec);
			break;


		case EventType.GAME_CLEAR:
			SingletonMonoBehaviour<GameData>.Instance.GetGameGameCanvasCtrl().DoEscape();
			break;

		case EventType.ITEM_SELECT:
			SingletonMonoBehaviour<GameData>.Instance.GetGameGameCanvasCtrl().SetSelectItemData(m_CallID);

			break;

		case EventType.OPEN_DETAIL:
			SingletonMonoBehaviour<GameData>.Instance.GetGameGameCanvasCtrl().OpenItemDetail(m_CallID);

			break;
			
		case EventType.CLOSE_DETAIL:
			SingletonMonoBehaviour<GameData>.Instance.GetGameGameCanvasCtrl().CloseItemDetail();
			break;


		case EventType.FLAG_EDIT:
			SingletonMonoBehaviour<GameData>.Instance.GetGameGameCanvasCtrl().SetStoryFlag(m_CallID, m_CallParam);
			break;

		case EventType.FLAG_ADD:
			SingletonMonoBehaviour<GameData>.Instance.GetGameGameCanvasCtrl().AddStoryFlag(m_CallID);
			break;


		case EventType.GET_ITEM:
			SingletonMonoBehaviour<GameData>.Instance.GetGameGameCanvasCtrl().DoItemGetEvent( m_CallID );


			break;
		case EventType.USE_ITEM:
			SingletonMonoBehaviour<GameData>.Instance.GetGameGameCanvasCtrl().DoItemUseEvent( m_CallID );
			break;

		case EventType.DELETE_ITEM:
			SingletonMonoBehaviour<GameData>.Instance.GetGameGameCanvasCtrl().DoItemDeleteEvent( m_CallID );
			break;


		case EventType.ITEM_FG_ADD:
			SingletonMonoBehaviour<GameData>.Instance.GetGameGameCanvasCtrl().DoItemFlagAddEvent( m_CallID );

			break;

		case EventType.ITEM_FG_EDIT:
			SingletonMonoBehaviour<GameData>.Instance.GetGameGameCanvasCtrl().DoItemFlagEditEvent( m_CallID, m_CallParam );
			
			break;



		case EventType.DISP_MAPITEM:
			
			
			SingletonMonoBehaviour<GameData>.Instance.GetGameGameCanvasCtrl().DoMapItemDispEvent( m_CallID, m_CallParam );

			break;

		case EventType.PLAY_SE:
			
			// m_CallID is cast to GameSEType, so the ID must be one of that enum's values.
			SingletonMonoBehaviour<GameData>.Instance.GetSoundCtrl().PlaySE( (GameSEType)m_CallID );
			break;

		}


	}


}

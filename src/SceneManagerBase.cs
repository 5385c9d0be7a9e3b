using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
#if UNITY_EDITOR
using UnityEditor;
#endif
using System.Collections.Generic;

/// <summary>
/// シーン広域のプログラム
/// </summary> 
public class SceneManagerBase : MonoBehaviour, IGameUpDateEvent
{
    //////////////////////////////////////////////////////////////////////////////////
    //
    // 対象CalritoシーンとGameObjectの情報
    //
    //////////////////////////////////////////////////////////////////////////////////
    [HideInInspector]
    public SceneManagerType m_SceneType ; //このシーンのCalritoシーンの種類
    public Scene m_Scene ; //このシーンの実体

    public bool m_TouchEffectFg ; //タッチエフェクト有無
    public bool m_2DFieldFg ; //2D敵味方オブジェ有無

    [HideInInspector]
    public UICtrl UICtrlData ; //このシーンのUI管理
    [HideInInspector]
    public InputCtrl InputCtrlData ; //タッチ情報                                                            

    public GameObject[] m_ActiveTestObjetc ; //アニメ開始まではアクティブにしておくオブジェクト

    public string[] m_AddSceneNames ; //最初に追加シーンをまとめてロードするときのシーンファイル名

    private float m_LoadingStatus ;

    public bool IsLoadingStatus() 
    {
        if( m_LoadingStatus == 100.0f )
        {
            return true ;
        }
        return false ;
    }
    private GameObject m_LoadingPanel ; //ローディング

    private ulong m_ValueEffectReserv = 0 ;
    //////////////////////////////////////////////////////////////////////////////////
    public bool GetOperateFg()
    {
        return true ;
    }
    //////////////////////////////////////////////////////////////////////////////////
    //
    // 基本ルーチン
    //
    //////////////////////////////////////////////////////////////////////////////////
    //初期化
    public virtual void Awake() {
        if( SceneTest() == true )
        {
            Application.targetFrameRate = GameData.m_FPS ;

            float hsize = 1136.0f / Screen.height ;
            if( hsize > 1.0f )
            {
                hsize = 1.0f ;
            }
            int width = ( int )( Screen.width * hsize ) ;
            int height = ( int )( Screen.height * hsize ) ;
            Screen.SetResolution( width, height, true ) ;

            SingletonSetup() ;
        }

        HierarchySetup() ; //同じシーン内でオブジェクトの読み込み順で依存させないようにする情報付加

        if( m_ActiveTestObjetc != null )
        {
            for( int i = 0; i < m_ActiveTestObjetc.LongLength; i++ )
            {
                if( m_ActiveTestObjetc[i]  != null )
                {
                    m_ActiveTestObjetc[i].SetActive( true ) ;
                }
            }            
        }

        if( m_SceneType == SceneManagerType.MAIN )
        {
            SingletonMonoBehaviour<GameData>.Instance.SceneInit( SceneManagerType.INIT ) ;
        }
    }
    public virtual void Start() {

        if( m_SceneType != SceneManagerType.MAIN )
        {
            SceneManager.SetActiveScene( m_Scene ) ; //追加したシーンをアクティブ
        }

        SceneAdd() ;
    }
    public virtual void Update ()
    {
        if ( Application.platform == RuntimePlatform.Android && Input.GetKey( KeyCode.Escape ) )
        {
            return ;
        }
        //ポーズなどしているかによって、処理を切り替える
        if ( SingletonMonoBehaviour<GameData>.Instance.IsPause() == true )
        {
            return ;
        }
        if ( SingletonMonoBehaviour<GameData>.Instance.IsOperation() == false )
        {
            return ;
        }
        GameProp() ;
        TouchHitTest() ;
    }
    public virtual void OnDestroy()
    {
    }

    public virtual void OnApplicationPause( bool pauseStatus )
    {
    }
    public virtual void OnApplicationQuit()
    {
        SingletonMonoBehaviour<GameData>.Instance.SaveData() ; 
    }
    //////////////////////////////////////////////////////////////////////////////////
    //
    //  なんやかんやを定期的に実行
    //
    //////////////////////////////////////////////////////////////////////////////////
    public virtual void GameProp() {
        
    }
    //////////////////////////////////////////////////////////////////////////////////
    public virtual void GameUpdate(CGameUpdateEventData data){ 
        switch( data.m_fg )
        {
            case GameUpdateType.START:
                SingletonMonoBehaviour<GameData>.Instance.SceneInit( m_SceneType ) ;
                break ;
            case GameUpdateType.FIRSTPLAY_TEST:
                break ;
            case GameUpdateType.FORMAT:
                break ;
            case GameUpdateType.URL:
                Application.OpenURL( data.m_param_str00 ) ;
                break ;
            case GameUpdateType.MASSAGE_EFFECT:
                m_MassageEffectReserv = data.m_param_str00 ;
                break ;
            case GameUpdateType.SNS_FEED:
                SingletonMonoBehaviour<GameData>.Instance.GetSaveLoadData().GetEventData().m_LastSNSFeedTime = GameData.GetNowDayTime() ;
                break ;

            case GameUpdateType.TEST:
                GameData.DebugLog( "Base " + data.m_param_str00.ToString(), GameData.DebugTag.Tag3 ) ;
                break ;
            case GameUpdateType.TEST2:
                break ;

            case GameUpdateType.START_GAME:
                break ;

            case GameUpdateType.NULL:
            default:
                break;
        }
    }
    //////////////////////////////////////////////////////////////////////////////////
    //
    //  タッチ判定
    //
    //////////////////////////////////////////////////////////////////////////////////
    public virtual bool TouchHitTest() {
        bool ret = true;
        
        InputCtrlData = SingletonMonoBehaviour<GameData>.Instance.GetInputCtrl() ;
        if( InputCtrlData == null )
        {
            return false ;
        }
        if( InputCtrlData.GetTouchStatus() == InputCtrl.TouchStatus.SWAIP )
        {
            if( SingletonMonoBehaviour<GameData>.Instance.IsUIMenu() == true )
            {
                return ret ;
            }
            if( SingletonMonoBehaviour<GameData>.Instance.IsPause() == true || 
                SingletonMonoBehaviour<GameData>.Instance.IsProduction() == true ||
                SingletonMonoBehaviour<GameData>.Instance.IsOperation() == false )
            {
                return ret ;
            }
        }
        else if( InputCtrlData.GetTouchStatus() == InputCtrl.TouchStatus.TOUCH )
        {
        }
        else if( InputCtrlData.GetTouchStatus() == InputCtrl.TouchStatus.TOUCHUP )
        {
            var TUPPos = InputCtrlData.GetWoldToutchPos() ;
            var scr_tup_pos = InputCtrlData.GetToutchPos() ;
            if( m_TouchEffectFg == true )
            {
                CreateUnit( TUPPos, UNITKIND.EF_TOUCH_POINT ); //タッチエフェクト
            }

            if( SingletonMonoBehaviour<GameData>.Instance.IsUIMenu() == true )
            {
                return ret ;
            }
            if( SingletonMonoBehaviour<GameData>.Instance.IsPause() == true || 
                SingletonMonoBehaviour<GameData>.Instance.IsProduction() == true ||
                SingletonMonoBehaviour<GameData>.Instance.IsOperation() == false )
            {
                return ret ;
            }
        }
        else if( InputCtrlData.GetTouchStatus() == InputCtrl.TouchStatus.DOUBLETAP )
        {
        }

        return ret;
    }
    //////////////////////////////////////////////////////////////////////////////////
    private GameObject m_effect_object_path ;
    private void SingletonSetup()
    {
        //シングルトン
        if ( GameObject.Find( GameData.SINGLETON_OBJECT_NAME ) == null )
        {
            GameObject singleton_obj = new GameObject( GameData.SINGLETON_OBJECT_NAME ) ;
            singleton_obj.AddComponent< FadeManager >() ;
            singleton_obj.AddComponent< GameData >() ;
            singleton_obj.AddComponent< SoundCtrl >() ;
            singleton_obj.AddComponent< PoolTexture >() ;
            singleton_obj.AddComponent< SaveLoadManager >() ;
            singleton_obj.AddComponent< AssetSceneLoader>() ;
            SingletonMonoBehaviour<GameData>.Instance.SetSaveLoadManager( singleton_obj.GetComponent<SaveLoadManager>() ) ;
            if( GameData.m_DebugDrawFg == true )
            {
                singleton_obj.AddComponent< DebugDraw >();
                singleton_obj.GetComponent<DebugDraw>().enabled = true ;
            }
        }
        //タッチ
        if( m_SceneType == SceneManagerType.MAIN )
        {
            gameObject.AddComponent< InputCtrl >() ;
        }
    }
    //////////////////////////////////////////////////////////////////////////////////
    public bool HierarchySetup()
    {
        bool ret = false ;

        if( m_SceneType == SceneManagerType.MAIN )
        {
            GameObject root_obj = null ;
            string root_path = GameParameter.GetUnitSetRootPath( true ) ;
            GameObject obj = GameObject.Find( root_path ) ;
            if( obj == null )
            {
                obj = new GameObject( root_path ) ;
                SceneManager.MoveGameObjectToScene( obj, m_Scene ) ;
            }
            Vector3 temp_pos = obj.transform.position ;
            root_obj = obj ;

            //カーソル
            root_path = "SystemCursor" ;
            obj = GameObject.Find( root_path ) ;
            if( obj == null )
                obj = new GameObject( root_path ) ;
            temp_pos = obj.transform.position ;
            temp_pos.z = root_obj.transform.position.z ;
            obj.transform.parent = root_obj.transform ;
            obj.transform.position = temp_pos ;

            //エフェクト
            root_path = "SystemEffect" ;
            obj = GameObject.Find( root_path ) ;
            if( obj == null )
                obj = new GameObject( root_path ) ;
            temp_pos = obj.transform.position ;
            temp_pos.z = root_obj.transform.position.z - 5.0f ;
            obj.transform.parent = root_obj.transform ;
            obj.transform.position = temp_pos ;
        }
        else if( m_2DFieldFg == true ) //主人公と敵
        {
            string root_path ;
            GameObject obj ;

            GameObject root_obj = null ;
            root_path = GameParameter.GetUnitSetRootPath( false ) ;
            obj = GameObject.Find( root_path ) ;
            if( obj == null )
            {
                obj = new GameObject( root_path ) ;
                SceneManager.MoveGameObjectToScene( obj, m_Scene ) ;
            }
            Vector3 temp_pos = obj.transform.position ;
            root_obj = obj ;

            string main_path = root_path + "/" ;

            //地面背景
            root_path = "MapObjeBack" ;
            obj = GameObject.Find( main_path + root_path ) ;
            if( obj == null )
            {
                obj = new GameObject( root_path ) ;
            }
            temp_pos = obj.transform.position ;
            temp_pos.z = root_obj.transform.position.z ;
            obj.transform.parent = root_obj.transform ;
            obj.transform.position = temp_pos ;

            //地面
            root_path = "MapObje" ;
            obj = GameObject.Find( main_path + root_path ) ;
            if( obj == null )
            {
                obj = new GameObject( root_path ) ;
            }
            temp_pos = obj.transform.position ;
            temp_pos.z = root_obj.transform.position.z ;
            obj.transform.parent = root_obj.transform ;
            obj.transform.position = temp_pos ;

            //ギミック
            root_path = "Gimic" ;
            obj = GameObject.Find( main_path + root_path ) ;
            if( obj == null )
            {
                obj = new GameObject( root_path ) ;
            }
            temp_pos = obj.transform.position ;
            temp_pos.z = root_obj.transform.position.z ;
            obj.transform.parent = root_obj.transform ;
            obj.transform.position = temp_pos ;

            //キャラ
            root_path = "Chara" ;
            obj = GameObject.Find( main_path + root_path ) ;
            if( obj == null )
            {
                obj = new GameObject( root_path ) ;
            }
            temp_pos = obj.transform.position ;
            temp_pos.z = root_obj.transform.position.z ;
            obj.transform.parent = root_obj.transform ;
            obj.transform.position = temp_pos ;

            //カーソル
            root_path = "Cursor" ;
            obj = GameObject.Find( main_path + root_path ) ;
            if( obj == null )
            {
                obj = new GameObject( root_path ) ;
            }
            temp_pos = obj.transform.position ;
            temp_pos.z = root_obj.transform.position.z ;
            obj.transform.parent = root_obj.transform ;
            obj.transform.position = temp_pos ;

            //エフェクト
            root_path = "Effect" ;
            obj = GameObject.Find( main_path + root_path ) ;
            if( obj == null )
            {
                obj = new GameObject( root_path ) ;
            }
            temp_pos = obj.transform.position ;
            temp_pos.z = root_obj.transform.position.z - 5.0f ;
            obj.transform.parent = root_obj.transform ;
            obj.transform.position = temp_pos ;
        }
 
        return ret ;
    }
    //////////////////////////////////////////////////////////////////////////////////
    public GameObject CreateUnit( Vector3 vec, UNITKIND kind )
    {
        return CreateUnit( vec, new Vector3( 1.0f, 1.0f, 1.0f ), kind ) ;
    }
    public GameObject CreateUnit( Vector3 vec, Vector3 scale, UNITKIND kind )
    {
        GameObject go_ret = null ;

        CUnitParamData param_data = GameParameter.GetUnitParamData( kind ) ;

        GameObject set_path = null ;
        if( kind == UNITKIND.EF_TOUCH_POINT )
        {
            if( m_effect_object_path == null )
            {
                set_path = GameObject.Find( GameParameter.GetUnitSetPath( kind ) ) ;
                m_effect_object_path = set_path ;
            }
            else
            {
                set_path = m_effect_object_path ;
            }
        }
        else
        {
            set_path = GameObject.Find( GameParameter.GetUnitSetPath( kind ) ) ;
        }

        if( set_path == null )
        {
            GameData.DebugLog( "set_path null " + GameParameter.GetUnitSetPath( kind ), GameData.DebugTag.Tag0 ) ;
            return null ;
        }
        GameObject prefab = SingletonMonoBehaviour<AssetSceneLoader>.Instance.GetGameObjectPrefab( param_data.m_PrefabType ) ;
        if( prefab == null )
        {
            GameData.DebugLog( "pbj null " + GameParameter.GetUnitPrefabPath( param_data.m_PrefabType ), GameData.DebugTag.Tag0 ) ;
            return null ;
        }

        vec.z = set_path.transform.position.z ;
        go_ret = ( GameObject )Instantiate( prefab, vec, Quaternion.identity) ;
        go_ret.transform.localScale = scale ;

        if( go_ret == null )
        {
            return go_ret ;
        }
        else
        {
            UnitCtrl scr = go_ret.gameObject.GetComponent<UnitCtrl>() ;

            scr.m_TypeLabel = param_data.m_Label ;
            scr.m_SpriteType = param_data.m_PType ;
            scr.m_ChangePram = param_data.m_ChangePram ;

            scr.UnitSetUp( GameParameter.GetUnitType( kind ), kind ) ;

            go_ret.name = kind.ToString() ;

            //レイヤー
            if( param_data.m_Type == UNITTYPE.GIMMICK_WATER )
            {
                go_ret.layer = LayerMask.NameToLayer( "effect" ) ;
            }

            //物理
            Rigidbody rig = go_ret.GetComponent<Rigidbody>() ;
            if( rig )
            {
                rig.isKinematic = !param_data.m_Kinematic ;
            }

            //反転
            if( param_data.m_ReverseFg == true )
            {
                Vector3 scale_temp = go_ret.transform.localScale ;
                scale_temp.x = -1.0f * Mathf.Abs( scale_temp.x ) ;
                go_ret.transform.localScale = scale_temp ;
            }

            go_ret.transform.parent = set_path.transform ;

            return go_ret ;
        }
    }
    //エディタ用
    public GameObject CreateUnit2( Vector3 vec, UNITKIND kind )
    {
        GameObject go_ret = null ;
        CUnitParamData param_data = GameParameter.GetUnitParamData( kind ) ;

        GameObject set_path = GameObject.Find( GameParameter.GetUnitSetPath( kind ) ) ;
        if( set_path == null )
        {
            GameData.DebugLog( "set_path null " + kind.ToString() + " path " + GameParameter.GetUnitSetPath( kind ), GameData.DebugTag.Tag0 ) ;
            return null ;
        }

        GameObject prefab = Resources.Load( GameParameter.GetUnitPrefabPath( param_data.m_PrefabType ) ) as GameObject ;
        if( prefab == null )
        {
            GameData.DebugLog( "pbj null " + GameParameter.GetUnitPrefabPath( param_data.m_PrefabType ), GameData.DebugTag.Tag0 ) ;
            return null ;
        }
        vec.z = set_path.transform.position.z ;
        go_ret = ( GameObject )Instantiate( prefab, vec, Quaternion.identity) ;
        if( go_ret == null )
        {
            return go_ret ;
        }
        else
        {
            UnitCtrl scr = go_ret.gameObject.GetComponent<UnitCtrl>() ;

            scr.m_TypeLabel = param_data.m_Label ;
            scr.m_SpriteType = param_data.m_PType ;
            scr.m_ChangePram = param_data.m_ChangePram ;

            scr.UnitSetUp( GameParameter.GetUnitType( kind ), kind ) ;

            go_ret.name = kind.ToString() ;

            //レイヤー
            if( param_data.m_Type == UNITTYPE.GIMMICK_WATER )
            {
                go_ret.layer = LayerMask.NameToLayer( "effect" ) ;
            }

            //物理
            Rigidbody rig = go_ret.GetComponent<Rigidbody>() ;
            if( rig )
            {
                rig.isKinematic = !param_data.m_Kinematic ;
            }

            //反転
            if( param_data.m_ReverseFg == true )
            {
                Vector3 scale = go_ret.transform.localScale ;
                scale.x = -1.0f * Mathf.Abs( scale.x ) ;
                go_ret.transform.localScale = scale ;
            }

            go_ret.transform.parent = set_path.transform ;

            return go_ret ;
        }
    }

    //プレファブを生成してシーンに置く
    public GameObject CreatePrefab( string RoadFileName, GameObject SetHierchyParent, string SetHierchyName )
    {
        GameObject go_ret = null ;

        if( SetHierchyParent == null )
        {
            return null ;
        }
        GameObject prefab = Resources.Load( RoadFileName ) as GameObject ;
        if( prefab == null )
        {
            GameData.DebugLogError( "CreatePrefab: " + RoadFileName, GameData.DebugTag.NULL ) ;
            return null ;
        }
        go_ret = ( GameObject )Instantiate( prefab, SetHierchyParent.transform.position, Quaternion.identity) ;
        if( go_ret == null )
        {
            return go_ret ;
        }
        go_ret.name = SetHierchyName ;
        go_ret.transform.parent = SetHierchyParent.transform ;
        go_ret.transform.localScale = new Vector3( 1.0f, 1.0f, 1.0f ) ;

        return go_ret ;
    }
    //////////////////////////////////////////////////////////////////////////////////
    public void SetValueEffect( ulong value, bool rand_fg, int fg = 0 )
    {

        GameObject prefab = null ;
        if( fg == 1 )
        {
            prefab = Resources.Load( GameParameter.GetUnitPrefabPath( PREFABTYPE.VALUE_EFFECT2 ) ) as GameObject ;
        }
        else
        {
            prefab = Resources.Load( GameParameter.GetUnitPrefabPath( PREFABTYPE.VALUE_EFFECT ) ) as GameObject ;
        }
        GameObject go_ret = ( GameObject )Instantiate( prefab, SingletonMonoBehaviour<GameData>.Instance.ValueEffectObject().transform.position, Quaternion.identity) ;
        go_ret.transform.parent = SingletonMonoBehaviour<GameData>.Instance.ValueEffectObject().transform ;
        go_ret.transform.localScale = new Vector3( 1.0f, 1.0f, 1.0f ) ;

        if( fg == 1 )
        {
            go_ret.GetComponent<ValueTextCtrl>().SetData( value, rand_fg, 10.0f ) ;
        }
        else
        {
            go_ret.GetComponent<ValueTextCtrl>().SetData( value, rand_fg, 5.0f ) ;
        }
    }
    private string m_MassageEffectReserv = string.Empty ;
    public void SetMassageEffect( string value, bool rand_fg )
    {
        GameObject prefab = Resources.Load( GameParameter.GetUnitPrefabPath( PREFABTYPE.VALUE_EFFECT )) as GameObject ;
        GameObject go_ret = ( GameObject )Instantiate( prefab, SingletonMonoBehaviour<GameData>.Instance.ValueEffectObject().transform.position, Quaternion.identity) ;
        go_ret.transform.parent = SingletonMonoBehaviour<GameData>.Instance.ValueEffectObject().transform ;
        go_ret.transform.localScale = new Vector3( 1.0f, 1.0f, 1.0f ) ;

        go_ret.GetComponent<ValueTextCtrl>().SetData( value, rand_fg ) ;
    }
    //////////////////////////////////////////////////////////////////////////////////
    private bool SceneTest()
    {
        bool main_fg = false ;

        m_Scene = SceneManager.GetSceneByName( GameData.GetSceneName( m_SceneType ) ) ;
        if( m_SceneType == SceneManagerType.MAIN )
        {
            return true ;
        }

        Scene[] scs = SceneManager.GetAllScenes() ;      
        foreach( Scene sc in scs )
        {
            if( sc.name == GameData.MAIN_SCENE_FNAME )
            {
                main_fg = true ;
                break ;
            }
        }

        if( main_fg == false )
        {
            SceneManager.LoadScene( GameData.MAIN_SCENE_FNAME, LoadSceneMode.Additive ) ;
        }

        if( m_SceneType != SceneManagerType.MAIN )
        {
            SceneManager.SetActiveScene( m_Scene ) ; //追加したシーンをアクティブ
        }

        return false ;
    }
    /////////////////////////////////////////////////////////////////////////
    //最初に追加シーンをまとめてロードするとき
    public void SceneAdd() //追加するすべてのシーンロードが終わってから、広域クラスで更新を開始する
    {
        if( m_AddSceneNames != null && m_AddSceneNames.Length > 0 )
        {
            StartCoroutine( SceneAddAnimeIE() ) ;
        }
        else
        {
            m_LoadingStatus = 100.0f ;
            GameUpdate( new CGameUpdateEventData( GameUpdateType.START ) ) ;
        }
    }
    public bool TestSceneAdd( string sc_name )
    {
        bool ret = false ;

        Scene[] sc_datas = SceneManager.GetAllScenes() ;      
        foreach( Scene data in sc_datas )
        {
            if( data.name == sc_name )
            {
                ret = true  ;
                break ;
            }
        }

        return ret ;
    }
    private bool m_isSceneChangeAnimeIE ;
    private IEnumerator SceneAddAnimeIE()
    {
        if( m_isSceneChangeAnimeIE == true )
        {
            yield break;
        }
        m_isSceneChangeAnimeIE = true ;

        foreach( string sc_name in m_AddSceneNames )
        {
            Scene[] sc_datas = SceneManager.GetAllScenes() ;      
            bool sc_fg = false ;
            foreach( Scene data in sc_datas )
            {
                if( data.name == sc_name )
                {
                    sc_fg = true  ;
                    break ;
                }
            }
            if( sc_fg == false )
            {
                AsyncOperation async = SceneManager.LoadSceneAsync( sc_name, LoadSceneMode.Additive ) ;
                while ( async.progress < 0.9f ) 
                {
                    yield return null;
                }
            }
            m_LoadingStatus += 100.0f / m_AddSceneNames.Length ;
            GameData.DebugLog( "!!!SceneAdd!!! " + sc_name, GameData.DebugTag.Tag3 ) ;
            yield return null ; 
        }
        GameUpdate( new CGameUpdateEventData( GameUpdateType.START ) ) ;   
        m_LoadingStatus = 100.0f ;

        m_isSceneChangeAnimeIE = false ;
        yield return null ; 
    }
    
//////////////////////////////////////////////////////////////////////////////////
//
// シーンチェンジ
//
//////////////////////////////////////////////////////////////////////////////////

    public void SceneChange( string change_scne_name )
    {
        SingletonMonoBehaviour<GameData>.Instance.GetMaiSceneManagerObject().GetComponent<SceneManagerBase>().SceneChangeMSM( change_scne_name ) ;
    }

    public void SceneChangeMSM( string change_scne_name )
    {
        StartCoroutine( SceneChangeEXAnimeIE( change_scne_name ) ) ;
    }

    private AsyncOperation m_async ;// 非同期読み込み
    private IEnumerator SceneChangeAnimeIE( string change_scne_name )
    {
        float fade_time = 0.2f ;
        float ins_time = 0.1f ;

        if( m_isSceneChangeAnimeIE == true )
        {
            yield break;
        }
        m_isSceneChangeAnimeIE = true ;

        if( m_LoadingPanel != null )
        {
            m_LoadingPanel.SetActive( true ) ;
        }
        yield return new WaitForSeconds( ins_time ) ;

        if( m_LoadingPanel != null )
        {
            m_LoadingPanel.GetComponent<LoadingAnimeCtrl>().StartAnime() ;
        }
        m_async = SingletonMonoBehaviour<FadeManager>.Instance.LoadLevelAsync( change_scne_name, fade_time ) ;

        while( true )
        {
            m_async = SingletonMonoBehaviour<FadeManager>.Instance.m_async ;
            if( m_async != null && m_LoadingPanel )
            {
                m_LoadingPanel.GetComponent<LoadingAnimeCtrl>().SetProgressNum( m_async.progress ) ;
            }
            yield return null ;
        }
    }



    private IEnumerator SceneChangeEXAnimeIE( string change_scne_name )
    {
        float fade_time = 0.2f ;
        float ins_time = 0.1f ;
        float add_wait_time = 0.25f ;//最初にパネル出して作業だけど現状成功しない。OnDestroyで音が消えるとき、シーン変更中で、アクセスが出来ない？
        //だから、次のシーンをいったんロードして、新規シーン作業をしてから、前のシーンを消して画面も移動させる

        if( m_isSceneChangeAnimeIE == true )
        {
            yield break;
        }
        m_isSceneChangeAnimeIE = true ;

        if( m_LoadingPanel != null )
        {
            m_LoadingPanel.SetActive( true ) ;
        }
        yield return new WaitForSeconds( ins_time ) ;

        if( m_LoadingPanel != null )
        {
            m_LoadingPanel.GetComponent<LoadingAnimeCtrl>().StartAnime() ;
        }

        SingletonMonoBehaviour<FadeManager>.Instance.DoFade( FadeManager.FadeStatus.OUT, FadeManager.FadeType.BLACK, fade_time  ) ;
        yield return null ;
        while( SingletonMonoBehaviour<FadeManager>.Instance.IsFade() == false )
        {
            yield return null ;
        }
        yield return new WaitForSeconds( ins_time ) ;

        Scene[] sc_datas = SceneManager.GetAllScenes() ;
        foreach( Scene data in sc_datas )
        {
            if( data.name == GameData.MAIN_SCENE_FNAME )
            {
                SceneManager.SetActiveScene( data ) ;
                break ;
            }
        }

        yield return null ;
        GameData.DebugLog( "!!!Scene Unload start!!! " + sc_datas.Length, GameData.DebugTag.Tag3 ) ;
        foreach( Scene data in sc_datas )
        {
            if( data.name == GameData.MAIN_SCENE_FNAME || data.name == "DontDestroyOnLoad" )
            {
                continue;
            }
            GameData.DebugLog( "!!!Scene Unload!!! " + data.name, GameData.DebugTag.Tag3 ) ;
            SceneManager.UnloadScene( data.name ) ;
            yield return new WaitForSeconds( ins_time ) ;
        }
        yield return new WaitForSeconds( ins_time ) ;

        Resources.UnloadUnusedAssets() ;
        yield return new WaitForSeconds( ins_time ) ;

        GameData.DebugLog( "!!!SceneChangeEXAnimeIE LoadScene " + change_scne_name, GameData.DebugTag.Tag3 ) ;
        SceneManager.LoadScene( change_scne_name, LoadSceneMode.Additive ) ;
        yield return new WaitForSeconds( add_wait_time ) ;

        GameObject smb_object = SingletonMonoBehaviour<GameData>.Instance.GetSceneManagerObject() ;
        SceneManagerBase smb = null ;
        if( smb_object != null )
        {
            smb = smb_object.GetComponent<SceneManagerBase>() ;
        }
        
        if( smb != null )
        {
            GameData.DebugLog( "!!!SceneChangeEXAnimeIE scene add progress " + smb.m_LoadingStatus, GameData.DebugTag.Tag3 ) ;
            while( smb.IsLoadingStatus() == false )
            {
                GameData.DebugLog( "!!!SceneChangeEXAnimeIE scene add progress " + smb.m_LoadingStatus, GameData.DebugTag.Tag3 ) ;
                yield return null ;
            }
            GameData.DebugLog( "!!!SceneChangeEXAnimeIE scene add progress " + smb.m_LoadingStatus, GameData.DebugTag.Tag3 ) ;
        }        

        SingletonMonoBehaviour<FadeManager>.Instance.DoFade( FadeManager.FadeStatus.IN, FadeManager.FadeType.BLACK, fade_time  ) ;

        m_isSceneChangeAnimeIE = false ;

        { //確認
            sc_datas = SceneManager.GetAllScenes() ;
            GameData.DebugLog( "scene cnt " + sc_datas.Length, GameData.DebugTag.Tag3 ) ;
            foreach( Scene data in sc_datas )
            {
                GameData.DebugLog( "scene_name " + data.name, GameData.DebugTag.Tag3 ) ;
            }
        }

        GameData.DebugLog( "!!!SceneChangeEXAnimeIE end!!! ", GameData.DebugTag.Tag3 ) ;
        yield return null ;
    }
    private IEnumerator GetPriceDataIE()
    {
        yield return null ;
    }

//////////////////////////////////////////////////////////////////////////////////
//
// デバック
//
//////////////////////////////////////////////////////////////////////////////////
    public void OnDebug( int fg  ) 
    {
        if( GameData.m_DebugFg == false )
        {
            return ;
        }

        GameObject sin_obj = SingletonMonoBehaviour<GameData>.Instance.GetSingletonManagerObject() ;

        sin_obj.GetComponent<DebugDraw>().enabled = !sin_obj.GetComponent<DebugDraw>().enabled ;
    }
    public void OnTest()
    {
        if( m_LoadingPanel == null )
        {
            return ;
        }
        m_LoadingPanel.SetActive( true ) ;
        m_LoadingPanel.GetComponent<LoadingAnimeCtrl>().StartAnime() ;
    }
}

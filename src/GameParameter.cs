/*
 * Holds static unit, stage and effect-position tables and turns their values into prefab paths and
 * scene parent paths. Unit creation code can look a unit up by kind, label or kind name, read its
 * type, and then build where to load its prefab and where to attach it. GetFAPPosVec adds random
 * jitter to a table of fixed effect offsets.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameParameter {
	//エフェクトの発生位置
	private const float offsety = 50.0f;
	private const float offsetx = 100.0f;

	public static int m_LifeMax=40;

	//FingerAffectPosVec
	public static	Vector3[]	m_FAPPosVec =	new Vector3[]	{	new Vector3(0,0,0)	,
	    new Vector3(1*offsetx,1*offsety,0)	,	new Vector3(1*offsetx,-1*offsety,0)	,
	    new Vector3(2*offsetx,1*offsety,0)	,	new Vector3(2*offsetx,-1*offsety,0)	,
	    new Vector3(-1*offsetx,1*offsety,0)	,	new Vector3(-1*offsetx,-1*offsety,0),
	    new Vector3(-2*offsetx,1*offsety,0)	,	new Vector3(-2*offsetx,-1*offsety,0),
	    new Vector3(0*offsetx,1*offsety,0)	,	new Vector3(0*offsetx,-1*offsety,0)	};//0は通常

	public static float MAP_INTER_DIST = 10f;	     //エネミーの生成感覚

	//////////////////テーブルで変更がかかった場合にチェック
	static public void XLSParamSetup(){
	}

	//--------------- ストーリーでの操作入力の補正など
	public static void SetEventTapParam(CStoryParamaDataPac parampac){

		// Every story ID falls through to the StoryParam000 call below.
		switch(parampac.m_StoryID){
		case 0:	                    break;
		case 1:	                    break;
		case 2:	                    break;
		case 3:	                    break;
		case 4:	                    break;
		case 5:	                    break;
		case 6:	                    break;
		case 7:	                    break;
		case 8:	                    break;
		case 9:	                    break;
		}
		
		StoryParam000.SetEventTapParam( parampac );	//チュートリアル
	}

	//エフェクトの発生位置にランダムなぶれを加えて返す
	public static Vector3 GetFAPPosVec(int pos, int fg = 1) {
		float range_x = 16.0f;
		float range_y = 15.0f;
		Vector3 base_vec = m_FAPPosVec[pos];
		float add_x = Random.Range(0.0f, range_x);
		float add_y = Random.Range(0.0f, range_y);
		return new Vector3(base_vec.x + add_x, base_vec.y + add_y, base_vec.z);
	}

	//XLSで切り分けられない物のテーブルの初期化
	//開発用の時限的なもの
	static CStageParamData[] m_STParamList = new CStageParamData[]{
		new CStageParamData("",STAGETYPE.NULL),
	};
	static CUnitParamData[] m_UnitParamList = new CUnitParamData[]{
		new CUnitParamData( PMTYPE.EFFECT,"EFF タッチ",UNITTYPE.SCREEN_EFFECT,UNITKIND.EF_TOUCH_POINT,PREFABTYPE.SYS_EFFECT,PSTYPE.EF_TOUCH_POINT,false,true,true,false,UNITDESTROYTYPE.NULL,10),
		new CUnitParamData( PMTYPE.EFFECT,"EFF 集中線",UNITTYPE.SCREEN_EFFECT,UNITKIND.EF_CONLINE,PREFABTYPE.SYS_EFFECT,PSTYPE.EF_CONLINE,false,true,true,false,UNITDESTROYTYPE.NULL ,10),
	};

	/////////////////////////

	public static CStageParamData GetStageParamData(STAGETYPE kind) {
		if(kind==STAGETYPE.NULL) return 	null;
		// Indexes by the enum's numeric value, so each table row must sit at the position equal to
		// its STAGETYPE value.
		return m_STParamList[(int)kind];
	}

	public static CUnitParamData GetUnitParamData(UNITKIND kind) {
		if(kind==UNITKIND.NULL) return 	null;
	// As with stages, a row's position in m_UnitParamList must equal its UNITKIND value.
	return m_UnitParamList[(int)kind];
	}
	public static CUnitParamData GetUnitParamDataLabel(string label) {
		// Linear search that returns the first row whose label matches exactly; null if none does.
		foreach(CUnitParamData data in m_UnitParamList)	{
			if(data.m_Label == label)return data;
		}
		return null;
	}
	public static CUnitParamData GetUnitParamDataKindName(string label) {
		foreach(CUnitParamData data in m_UnitParamList)	{
			// Matches the enum name, such as "EF_CONLINE" for the second row.
			if(data.m_Kind.ToString() == label)return data;
		}
		return null;
	}
	//ユニット属性
	public static UNITTYPE GetUnitType(UNITKIND kind) {
		CUnitParamData data=GetUnitParamData( kind );
		if(data!=null) return data.m_Type;
	return UNITTYPE.NULL;
	}

	//プレハブパス
	public static string GetUnitPrefabPath( PREFABTYPE type ,bool path_fg = true) {
		// path_fg false returns only the prefab name. Otherwise SYS_EFFECT gets
		// "Prefabs/General/SysEffectObject" and other types get a "Field2D/Prefabs/" prefix.
		string path=string.Empty;

		//パス探索の有効無効
		if(path_fg){
			if(type == PREFABTYPE.SYS_EFFECT){
				path = "Prefabs/General/";
			}else{
				path = "Field2D/Prefabs/";
			}
		}

		switch(type) {
		case PREFABTYPE.BACKGOROUND:	path+="MapBKObject";								break;
		case PREFABTYPE.PLAYER2D:	    path+="MapPlayer2DObject";							break;
		case PREFABTYPE.CHARA:	        path+="MapCharaObject";								break;
		case PREFABTYPE.ENEMY:	        path+="MapCharaEnemyObject";						break;
		case PREFABTYPE.ITEM:	        path+="MapItemObject";								break;
		case PREFABTYPE.BLOCK:	        path+="MapBlockObject";								break;
		case PREFABTYPE.BLOCK_SLOOP:	path+="MapBlockSloopObject";						break;
		case PREFABTYPE.EFFECT:	        path+="MapEffectObject";							break;
		case PREFABTYPE.EFFECT_CURSOR:	path+="MapEffectCursor";							break;
		case PREFABTYPE.GIMIC:	        path+="MapItemObject";								break;
		case PREFABTYPE.GIMIC_HIT:	    path+="MapUnitObject";								break;
		case PREFABTYPE.VALUE_EFFECT:	path+="ValueTextEffect";							break;
		case PREFABTYPE.VALUE_EFFECT2:	path+="ValueTextEffect2";							break;
		case PREFABTYPE.LOADINGANIME:   path+="LoadingPanel";								break;
		case PREFABTYPE.SYS_EFFECT:     path+="SysEffectObject";							break;
		// Types without a case use MapUnitObject, and GIMIC shares MapItemObject with ITEM.
		default:		                path+="MapUnitObject";								break;
		}
	
		return path;
	}

	//ゲーム実体とタグの接続
	public static string GetUnitSetPath(UNITKIND kind) {
		string path = string.Empty;
		// Kinds with no table row resolve to UNITTYPE.NULL and fall to "Field2D".
		UNITTYPE type=GetUnitType(kind);

		switch(type) {
		// Paths with a leading "/" match only root objects in GameObject.Find. For example,
		// EF_TOUCH_POINT is SCREEN_EFFECT and goes under "/SCREEN2D/SystemEffect".
		case UNITTYPE.BLOCK:			path = "/Field2D/MapObje";							break;
		case UNITTYPE.GIMMICK:			path = "/Field2D/Gimic";							break;
		case UNITTYPE.GIMMICK_WATER:	path = "/Field2D/Gimic";							break;
		case UNITTYPE.CHARA:			path = "/Field2D/Chara";							break;
		case UNITTYPE.CHARA_ENEMY:		path = "/Field2D/Chara";							break;
		case UNITTYPE.EFFECT:			path = "/Field2D/Effect";							break;
		case UNITTYPE.BACKGROUND:		path = "/Field2D/MapObjeBack";						break;
		case UNITTYPE.CURSOR:			path = "/Field2D/Cursor";							break;
		case UNITTYPE.SCREEN_ROOT:		path = "SCREEN2D";									break;
		case UNITTYPE.SCREEN_EFFECT:	path = "/SCREEN2D/SystemEffect";					break;
		default:						path = "Field2D";									break;
		}

		return path;
	}

	//ゲーム実体とタグの接続
	public static string GetUnitSetRootPath(bool screen_fg) {
		if(screen_fg)return "SCREEN2D";
		return "Field2D";
	}
}

public class CStageParamData {
	public string		m_Label;
	public STAGETYPE	m_type;

	public CStageParamData(string label,STAGETYPE type) {
		m_Label=label;
		m_type = type;
	}
}

public class CUnitChangeParamData {
	public float	m_EffectArea = 0.0f;//効果範囲
	public int		m_Hp = 10;//HP
	public int		m_AIPattern = 0;
}

//生成プレハブとタイプで大まかなルートを決める
public class CUnitParamData {
	public PMTYPE		m_PMType = PMTYPE.NULL;
	public string		m_Label;
	public UNITKIND		m_Kind = UNITKIND.NULL;
	public UNITTYPE		m_Type;
	public PREFABTYPE	m_PrefabType;
	public PSTYPE		m_PType = PSTYPE.NULL;
	public bool			m_ReverseFg;
	public bool			m_MapAirSetFg;
	public bool			m_MapCharaPilFg;
	/// <summary>
	/// Field defaults apply only until SetupData runs, and the constructor always calls it, so
	/// every row overwrites them.
	/// </summary>
	public bool			m_Kinematic =true;//デフォルトは無重力
	public UNITDESTROYTYPE		m_DestroyFg = UNITDESTROYTYPE.ITEM;//削除チェック

	//変数
	public CUnitChangeParamData m_ChangePram = new CUnitChangeParamData();

	public CUnitParamData(
		PMTYPE pm_data,
		string label,
		UNITTYPE type,
		UNITKIND kind,
		PREFABTYPE pretype,
		PSTYPE ptype,
		bool reverse_fg,
		bool mapairset_fg,
		bool mapcharapil_fg,
		bool kinematic,
		UNITDESTROYTYPE destory_fg,
		int hp
	) {
		// Setup goes through SetupData so an existing row can be refilled with the same arguments.
		SetupData( pm_data,label,type, kind, pretype, ptype, 
		     	reverse_fg,mapairset_fg,mapcharapil_fg,kinematic,destory_fg, hp);
	}
	public void SetupData(
		PMTYPE pm_data,
		string label,
		UNITTYPE type,
		UNITKIND kind,
		PREFABTYPE pretype,
		PSTYPE ptype,
		bool reverse_fg,
		bool mapairset_fg,
		bool mapcharapil_fg,
		bool kinematic,
		UNITDESTROYTYPE destory_fg,
		int hp
	) {
		m_PMType=pm_data;
		m_Label=label;
		m_Type=type;
		m_Kind=kind;
		m_PrefabType=pretype;
		m_PType=ptype;
		m_Kinematic=kinematic;
		m_ReverseFg=reverse_fg;
		m_MapAirSetFg=mapairset_fg;
		m_MapCharaPilFg=mapcharapil_fg;
		m_DestroyFg = destory_fg;
		m_ChangePram.m_Hp=hp;
	}
}

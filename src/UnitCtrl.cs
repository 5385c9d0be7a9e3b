/*
 * Base class for game units built on AnimCharaCtrl, holding kind, motion, type and delete flags.
 * While GameData reports pause, Update and FixedUpdate return at once; otherwise FixedUpdate runs
 * the base step and then GameUnitProp, which handles deletion and calls the overridable UnitProp.
 * A unit that falls below y = -100 is only marked reserved, and the next FixedUpdate destroys it.
 */
using UnityEngine;


//*****************************************************************************
// ユニットクラス
//*****************************************************************************
public class UnitCtrl : AnimCharaCtrl
{
	public UNITKIND		m_UnitKind=UNITKIND.NULL;

	public MOTIONTYPE 	m_MotionType=MOTIONTYPE.WAIT;

	public string		m_TypeLabel;
	public UNITTYPE		m_UnitType;

	public bool			m_InitFg=false;

	public bool			m_DeleteFg=false;
	public bool			m_DeleteReserveFg=false;

	public bool			m_MoveAtFg=false;
	public bool			m_LandingFg=false;

	public CUnitChangeParamData	m_ChangePram = new CUnitChangeParamData();



	public bool GetActiveFg()
	{
		// A unit counts as active only until deletion is reserved or done.
		if(m_DeleteReserveFg || m_DeleteFg)
		{
			return false;
		}

		return true;
	}

	public bool GetDeleteFg()
	{
		return m_DeleteFg;
	}

	public void SetDeleteFg(bool fg)
	{
		m_DeleteFg = fg;
	}

	
	public override void OnDestroy()
	{
		base.OnDestroy();
		
		
	}
	// 初期化
	public override void Awake ()
	{
		base.Awake();
	}

	// アップデート前の初期化とか
	public override void Start ()
	{
		base.Start();

	}
	
	// 偶数毎フレーム毎の処理
	public override void Update ()
	{
		if(SingletonMonoBehaviour<GameData>.Instance.IsPause())
		{
			return;
		}
		base.Update();

	}
	
	// 奇数毎フレーム毎の処理
	public override void FixedUpdate ()
	{
		if(SingletonMonoBehaviour<GameData>.Instance.IsPause())
		{
			return;
		}

		base.FixedUpdate ();
		GameUnitProp();

	}
	
	// ユニット活動処理
	public virtual void UnitProp()
	{
	}
	
	// ユニット活動処理
	private void GameUnitProp()
	{
		if(GetDeleteFg())
		{
			return;
		}
		
		if(m_DeleteReserveFg)
		{
			// Setting m_DeleteFg first makes later calls return at the top, since DestroyObject
			// removes the object only after the current update loop.
			SetDeleteFg(true);
			DestroyObject(this.gameObject);
		}	
		else
		if(transform.position.y<-100.0f)
		{
			m_DeleteReserveFg = true;	// 位置が下過ぎたら削除"予約"
		}

		// ゲーム ユニット管理処理
		UnitProp();
		
	}

	// ユニットセットアップ
	public virtual void UnitSetUp(UNITTYPE type, UNITKIND kind)
	{
		UnitSetUp(type, kind, false);
	}
	// ユニットセットアップ
	public virtual void UnitSetUp(UNITTYPE type, UNITKIND kind, bool init_fg)
	{
		// m_InitFg becomes true whatever init_fg is.
		m_UnitType = type;
		m_UnitKind = kind;
		m_InitFg = true;
	}	
	// モードチェンジ
	public virtual void ChangeMotion(MOTIONTYPE motion)
	{
		m_MotionType = motion;
	}
	// アニメーション終了時の制御
	public virtual void DoDead()
	{
		// The true argument includes colliders on inactive children, so every collider under the
		// unit is disabled.
		Collider[] col = GetComponentsInChildren<Collider>(true);
		foreach(Collider cs in col)
		{
			cs.enabled = false;
		}
	}


	
}

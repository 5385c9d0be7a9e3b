/*
 * Effect unit that chooses its sprite type and animation from its kind. UnitSetUp stores type and
 * kind through the base, then calls ChangeMotion, which sets the sprite type for EF_TOUCH_POINT,
 * and starts APPEA_DEAD_EFFECT_A ending in DISAPPEAR for that kind or a looping TEXCHANGE
 * animation for every other kind.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


//*****************************************************************************
// エフェクト系ユニットクラス
//*****************************************************************************
public class UnitEffectCtrl : UnitCtrl
{
		
	public UnitEffectCtrl ()
	{

	}
	public override void OnDestroy()
	{
		base.OnDestroy();
		
	}
	// 初期化
	public override void Awake ()
	{
		base.Awake ();
	}
	
	// アップデート前の初期化とか
	public override void Start ()
	{
		base.Start ();
	}

	// 偶数毎フレーム毎の処理
	public override void Update ()
	{
		if(SingletonMonoBehaviour<GameData>.Instance.IsPause())
		{
			return;
		}
		base.Update ();
	}
	
	// 奇数毎フレーム毎の処理
	public override void FixedUpdate ()
	{
		if(SingletonMonoBehaviour<GameData>.Instance.IsPause())
		{
			return;
		}
		base.FixedUpdate ();
	}

	// ユニット活動処理
	public override void UnitProp()
	{
	}



	
	// ユニットセットアップ
	public override void UnitSetUp(UNITTYPE type, UNITKIND kind)
	{
		UnitSetUp(type, kind, false);
	}
	// ユニットセットアップ
	public override void UnitSetUp(UNITTYPE type, UNITKIND kind, bool init_fg)
	{
		// The base call must come first because the switches below and in ChangeMotion read
		// m_UnitKind, which it sets.
		base.UnitSetUp(type, kind, init_fg);

		switch(m_UnitKind)
	    {
            case UNITKIND.EF_TOUCH_POINT:
            {
                ChangeMotion(MOTIONTYPE.WAIT);
                AnimeStart(ATYPE.APPEA_DEAD_EFFECT_A, PROGRESS.NULL, ENDPROGRESS.DISAPPEAR);
                break;
            }
	        default:
            {
                ChangeMotion(MOTIONTYPE.WAIT);
                AnimeStart(ATYPE.TEXCHANGE, PROGRESS.NULL, ENDPROGRESS.LOOP);

                break;
            }
	    }
	}
	
	// モードチェンジ
	public override void ChangeMotion(MOTIONTYPE motion)
	{
		base.ChangeMotion(motion);

		switch(m_UnitKind)
	    {
            case UNITKIND.EF_TOUCH_POINT:
            {
                // Other kinds leave m_SpriteType as it was.
                m_SpriteType = PSTYPE.EF_TOUCH_POINT;
                break;
            }
	    }
	}

	/// <summary>
	/// Maps the cursor sub effect.
	/// </summary>
	/// <returns>The cursor sub effect.</returns>
	private IEnumerator MapCursorSubEffect() {
		// Yields once and ends.
		yield return null;
	}
}

/*
 * Supplies this game's audio clips to the generic sound controller base. SetupData loads the clips
 * from Resources and then hands the volumes to the base, while GetBGMClip and GetSEClip turn the
 * base's integer ids into clips through the game's enums. The typed PlayBGM and PlaySE wrappers
 * cast those enums back to int for the base methods. Awake sets both default volumes to 0.85 after
 * the base setup.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SoundCtrl : SoundCtrlBase<SoundCtrl>
{

	AudioClip BGM_00;

	AudioClip BGM_01;

	AudioClip BGM_02;

	AudioClip JIN_01;

	AudioClip JIN_02;

	AudioClip SE_00;

	AudioClip SE_01;

	AudioClip SE_02;

	AudioClip SE_03;

	AudioClip SE_04;

	AudioClip SE_05;

	AudioClip SE_06;

	AudioClip SE_07;

	AudioClip SE_08;

	AudioClip SE_09;

	AudioClip SE_10;

	AudioClip SE_11;



	/// <summary>
	/// Casts the integer id to GameBGMType; any id without a case returns null.
	/// </summary>
	protected override AudioClip GetBGMClip(int type)
	{
		switch ((GameBGMType)type)
		{
			case GameBGMType.BGM_00: return BGM_00;
			case GameBGMType.BGM_01: return BGM_01;
			case GameBGMType.BGM_02: return BGM_02;
			case GameBGMType.JIN_01: return JIN_01;
			default:
				return null;
		}
	}

	protected override AudioClip GetSEClip(int type)
	{
		switch ((GameSEType)type)
		{
			case GameSEType.SE_01: return SE_01;
			case GameSEType.SE_02: return SE_02;
			case GameSEType.SE_03: return SE_03;
			case GameSEType.SE_04: return SE_04;
			case GameSEType.SE_05: return SE_05;
			case GameSEType.SE_06: return SE_06;
			case GameSEType.SE_07: return SE_07;
			case GameSEType.SE_08: return SE_08;
			case GameSEType.SE_09: return SE_09;
			case GameSEType.SE_10: return SE_10;
			case GameSEType.SE_11: return SE_11;

			// Named sounds reuse numbered clips: TAP and SEL give SE_04, OK, HIT and DAMAGE give
			// SE_02, CANCEL, NG and CLOSE give SE_03, and JIN_01 and JIN_03 give SE_09 and SE_11.
			case GameSEType.JIN_01: return SE_09;
			case GameSEType.JIN_02: return JIN_02;
			case GameSEType.JIN_03: return SE_11;
			case GameSEType.TAP: return SE_04;
			case GameSEType.OK: return SE_02;
			case GameSEType.CANCEL: return SE_03;
			case GameSEType.SEL: return SE_04;
			case GameSEType.NG: return SE_03;
			case GameSEType.CLOSE: return SE_03;
			case GameSEType.HIT: return SE_02;
			case GameSEType.DAMAGE: return SE_02;

			default:
				return null;
		}
	}



	/// <summary>
	/// The as cast leaves a field null when its resource is missing or not an AudioClip; the clips
	/// are loaded before the base call.
	/// </summary>
	public override void SetupData(int type, float bgm_vol, float se_vol)
	{
		
		BGM_01 = Resources.Load("Sounds/BGM/BGM_01") as AudioClip;
		BGM_02 = Resources.Load("Sounds/BGM/Title") as AudioClip;
		JIN_01 = Resources.Load("Sounds/SE/JIN_01") as AudioClip;
		JIN_02 = Resources.Load("Sounds/SE/JIN_02") as AudioClip;

		SE_01 = Resources.Load("Sounds/SE/SE_01") as AudioClip;
		SE_02 = Resources.Load("Sounds/SE/SE_02") as AudioClip;
		SE_03 = Resources.Load("Sounds/SE/SE_03") as AudioClip;
		SE_04 = Resources.Load("Sounds/SE/SE_04") as AudioClip;
		SE_05 = Resources.Load("Sounds/SE/SE_05") as AudioClip;
		SE_06 = Resources.Load("Sounds/SE/SE_06") as AudioClip;
		SE_07 = Resources.Load("Sounds/SE/SE_07") as AudioClip;
		SE_08 = Resources.Load("Sounds/SE/SE_08") as AudioClip;
		SE_09 = Resources.Load("Sounds/SE/SE_09") as AudioClip;
		SE_10 = Resources.Load("Sounds/SE/SE_10") as AudioClip;
		SE_11 = Resources.Load("Sounds/SE/SE_11") as AudioClip;


		base.SetupData(type, bgm_vol, se_vol);
	}



	/// <summary>
	/// Casts the enum to int for the base overload and returns its result.
	/// </summary>
	public bool PlayBGM(GameBGMType bgm_no,bool roop_fg){
		return PlayBGM((int)bgm_no,roop_fg);
	}

	public bool PlaySE(GameSEType se_no){
		return PlaySE((int)se_no);
	}


	//==========================================================================================
	// 初期化
	//==========================================================================================
	public override void Awake()
	{
		base.Awake();

		// Set after base.Awake, so these overwrite any values it left.
		s_BGMVolumeDefault = 0.85f;
		s_SEVolumeDefault = 0.85f;

	}


	//==========================================================================================
	// 開始
	//==========================================================================================
	public override void Start()
	{
		base.Start();

	}



	//==========================================================================================
	// 更新
	//==========================================================================================
	public override void Update()
	{
		base.Update();


		if (Input.GetMouseButtonDown(0))
		{

		}

		if (Input.GetMouseButtonDown(1))
		{

		}
	}

}

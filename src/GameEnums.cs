// ゲーム共通の列挙

public enum SceneManagerType
{
	INIT = 0,
	MAIN,
	TITLE,
	EVENT_EP,
	GAME,
}

public enum GameUpdateType
{
	NULL = 0,
	START,
	FORMAT,
	FIRSTPLAY_TEST,
	URL,
	MASSAGE_EFFECT,
	SNS_FEED,
	TEST,
	TEST2,
	START_GAME,
	GAME_START,
	GAME_END,
	CHANGE_STATUS,
}

public enum BGMType
{
	BGM_OUTGAME = 0,
}

public enum GameBGMType
{
	BGM_00 = 0,
	BGM_01,
	BGM_02,
	JIN_01,
}

public enum GameSEType
{
	SE_01 = 0,
	SE_02,
	SE_03,
	SE_04,
	SE_05,
	SE_06,
	SE_07,
	SE_08,
	SE_09,
	SE_10,
	SE_11,
	SE_13,
	JIN_01,
	JIN_02,
	JIN_03,
	TAP,
	OK,
	CANCEL,
	SEL,
	NG,
	CLOSE,
	HIT,
	DAMAGE,
}

public enum UIWndEventType
{
	FULLSCREENAD = 0,
	OPTION,
	SATUS,
	PRESENT,
	TUTORIAL,
	TEXT_INPUT,
	NOTICE,
	SLOT,
	TW_SEND,
	TW_FORRO,
	ACCOUNTING,
	CLOSE_ALL_WINDOW,
}

// 1 : 通信エラー（回線なしで開く）
public enum UIWndNoticeEventType
{
	NULL = 0,
	CommunicationError = 1,
	TAP,
	TwFollowError,
	TwPinError,
	TW_LOGIN,
	TW_SEND,
	TW_FORRO,
	SLOT,
	LELVEUPBOURNUS,
	EXPMAX,
	INSTALLBORNUS,
	SNS_SEND,
	LOGINBOURNUS,
	LOGINBOURNUS_TW,
	SENDEVENTTYPE_NULL,
}

// GameParameter.m_UnitParamList の行順
public enum UNITKIND
{
	EF_TOUCH_POINT = 0,
	EF_CONLINE = 1,
	NULL,
}

public enum UNITTYPE
{
	NULL = 0,
	BLOCK,
	GIMMICK,
	GIMMICK_WATER,
	CHARA,
	CHARA_ENEMY,
	EFFECT,
	BACKGROUND,
	CURSOR,
	SCREEN_ROOT,
	SCREEN_EFFECT,
}

public enum UNITDESTROYTYPE
{
	NULL = 0,
	ITEM,
}

public enum PREFABTYPE
{
	BACKGOROUND = 0,
	PLAYER2D,
	CHARA,
	ENEMY,
	ITEM,
	BLOCK,
	BLOCK_SLOOP,
	EFFECT,
	EFFECT_CURSOR,
	GIMIC,
	GIMIC_HIT,
	VALUE_EFFECT,
	VALUE_EFFECT2,
	LOADINGANIME,
	SYS_EFFECT,
}

public enum PMTYPE
{
	NULL = 0,
	EFFECT,
}

// PoolTexture.m_spritedatas の行順
public enum PSTYPE
{
	EF_TOUCH_POINT = 0,
	EF_CONLINE = 1,
	NULL,
}

// PoolTexture.m_texdatas の行順
public enum PTTYPE
{
	NULL = 0,
}

// GameParameter.m_STParamList の行順
public enum STAGETYPE
{
	NULL = 0,
}

public enum IMAGEFTYPE
{
	SPRITE = 0,
}

public enum MOTIONTYPE
{
	WAIT = 0,
}

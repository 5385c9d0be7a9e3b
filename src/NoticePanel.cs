/*
 * Fills a notice window with a title and a message for each UIWndNoticeEventType value, then plays
 * the shared open animation. Bonus-type notices play the hit sound and show the chip graphic. The
 * max-level notice shows the level-max graphic and builds its title from the saved loop count.
 */
using UnityEngine;
using UnityEngine.UI;

public class NoticePanel : PanelWindowCtrl
{
	public GameObject m_GetChip;
	public GameObject m_LevelMax;
	public Text m_Txt00;
	public Text m_Txt01;
	public Text m_ValueTxt;
	public int m_InputFg; 
	public int m_InputParam;

	public override void Awake()
	{
	}

	public override void Start()
	{
	}

	public override void Update()
	{
	}

	/// <summary>
	/// This two-argument method is an overload, not an override. A call to OpneWindow(int) through
	/// a PanelWindowCtrl reference runs only the base version and skips the text setup.
	/// </summary>
	public void OpneWindow(int fg,int pram)
	{
		InitWindowItem(fg,pram);
		base.OpneWindow(fg);
	}

	public override void CloseWindow()
	{
		base.CloseWindow();
	}

	private void InitWindowItem(int fg ,int param)
	{
		m_InputFg = fg;
		m_InputParam = param;
		// The level-max graphic starts hidden on every open, and only the EXPMAX case shows it.
		m_LevelMax.SetActive(false);

		ulong value = 0;
		ulong roop = 0;

		// fg is cast to the enum. A value with no matching case reaches default, which changes no
		// text, so the texts from the previous notice stay on screen.
		switch((UIWndNoticeEventType)fg)
		{
		// These three event types share the same communication-error message.
		case UIWndNoticeEventType.NULL:
		case UIWndNoticeEventType.CommunicationError:
		case UIWndNoticeEventType.TAP:
			//通信エラー
			m_GetChip.SetActive(false);
			m_Txt00.text = "通信エラーです";
			m_Txt01.text = "回線状態のよい場所で\n\r再度操作を行ってください";
			break;
		case UIWndNoticeEventType.TwFollowError:
			m_GetChip.SetActive(false);
			m_Txt00.text = "Twitter";
			m_Txt01.text = "フォローできませんでした";
			break;
		case UIWndNoticeEventType.TwPinError:
			m_GetChip.SetActive(false);
			m_Txt00.text = "Twitter";
			m_Txt01.text = "PIN認証に失敗しました";
			break;
		case UIWndNoticeEventType.TW_LOGIN:
			m_GetChip.SetActive(false);
			m_Txt00.text = "Twitter";
			m_Txt01.text = "Twitterのログイン登録を\n\r完了しました";
			break;
		case UIWndNoticeEventType.TW_SEND:
			m_GetChip.SetActive(false);
			m_Txt00.text = "Twitter";
			m_Txt01.text = "メッセージの送信を完了しました";
			break;
		case UIWndNoticeEventType.TW_FORRO:
			SingletonMonoBehaviour<GameData>.Instance.GetSoundCtrl().PlaySE(GameSEType.HIT);
			m_GetChip.SetActive(true);
			m_Txt00.text = "Twitter";
			m_Txt01.text = "フォローありがとうございます\n\rフォローボーナスを\n\rお受け取りくださいませ！";
			break;
		case UIWndNoticeEventType.SLOT:
			SingletonMonoBehaviour<GameData>.Instance.GetSoundCtrl().PlaySE(GameSEType.HIT);
			m_GetChip.SetActive(true);
			m_Txt00.text = "ボーナス";
			m_Txt01.text = "ボーナスを\n\rお受け取りくださいませ！";
			break;
		case UIWndNoticeEventType.LELVEUPBOURNUS:
			SingletonMonoBehaviour<GameData>.Instance.GetSoundCtrl().PlaySE(GameSEType.HIT);
			m_GetChip.SetActive(true);
			m_Txt00.text = "レベルアップボーナス";
			m_Txt01.text = "おめでとうございます\n\rプレイヤーレベルがアップしました\n\rレベルアップボーナスを\n\rお受け取りください！";
			break;
		case UIWndNoticeEventType.EXPMAX:
			SingletonMonoBehaviour<GameData>.Instance.GetSoundCtrl().PlaySE(GameSEType.HIT);
			m_LevelMax.SetActive(true);
			m_GetChip.SetActive(false);
			// The count comes from the saved count data and is read fresh on each open.
			roop = SingletonMonoBehaviour<GameData>.Instance.GetSaveLoadData().GetCountData().m_RoopCnt;
			m_Txt00.text = "最高の栄誉";
			m_Txt01.text = "まことにおめでとうございます！！\n\r「BJマスター +";
			// The number is appended only when it is positive. With roop 0 the title ends at "+"
			// followed directly by the closing bracket; with roop 3 it reads "+3".
			if(roop > 0)
			{
				m_Txt01.text += roop.ToString();
			}
			m_Txt01.text += "」\n\rの称号をあたえられました！\n\r\n\r\n\r引き続きおたのしみください";
			break;
		case UIWndNoticeEventType.INSTALLBORNUS:
			SingletonMonoBehaviour<GameData>.Instance.GetSoundCtrl().PlaySE(GameSEType.HIT);
			m_GetChip.SetActive(true);
			m_Txt00.text = "インストールボーナス";
			m_Txt01.text = "ようこそ\n\rどうぞお楽しみください\n\r初回インストールボーナスを\n\rお受け取くださいませ！";
			break;
		// This case shows the chip but plays no sound, unlike the other cases that show the chip.
		case UIWndNoticeEventType.SNS_SEND:
			m_GetChip.SetActive(true);
			m_ValueTxt.text = "+" + value.ToString();
			
			m_Txt00.text = "\n\rEメール/SNS\n\rシェアボーナス";
			
			m_Txt01.text = ("Eメール/SNSシェアボーナスを\n\r獲得されました！");
			break;
		case UIWndNoticeEventType.LOGINBOURNUS:
			SingletonMonoBehaviour<GameData>.Instance.GetSoundCtrl().PlaySE(GameSEType.HIT);
			m_GetChip.SetActive(true);
			m_ValueTxt.text = "+" + value.ToString();
			
			m_Txt00.text = "ログインボーナス";
			m_Txt01.text = ("４時間継続ログインボーナスを\n\r獲得されました！");
			break;
		// This case leaves m_ValueTxt untouched, so that text keeps whatever an earlier notice
		// wrote.
		case UIWndNoticeEventType.LOGINBOURNUS_TW:
			SingletonMonoBehaviour<GameData>.Instance.GetSoundCtrl().PlaySE(GameSEType.HIT);
			m_GetChip.SetActive(true);
			
			m_Txt00.text = "ログインボーナス";
			m_Txt01.text = ("４時間継続ログインボーナスを\n\r獲得されました！\n\rツイッター送信ボーナス！\n\r（一日一回）");
			break;
		default:
			break;
		}
	}
}

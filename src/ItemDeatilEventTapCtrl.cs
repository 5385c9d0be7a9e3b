/*
 * A tap area for an item's detail view, whose behaviour depends on that item's saved flag in the
 * current story. Update shows the one child image whose index equals the flag. SetupData rebuilds
 * CallEventList, a queue of messages and item events chosen by item ID and flag. Opening builds
 * the list silently; a tap rebuilds it with sounds and, for action 1, runs each event in order.
 */
using UnityEngine;
using System.Collections.Generic;

public class ItemDeatilEventTapCtrl : PanelWindowCtrl
{
	private int m_InputFg;
	private int m_DrawImagePos;

	public GameObject[] m_ItemImageObjetc;

	public int m_ItemID;
	public List<CCallEventData> CallEventList = new List<CCallEventData>();

	
	// Use this for initialization
	public override void Awake ()
	{
		// The panel's own Image is made fully transparent, so only the child item images show.
		Color col = GetComponent<UnityEngine.UI.Image>().color;
		col.a = 0.0f;
		GetComponent<UnityEngine.UI.Image>().color = col;
	}
	
	// Use this for initialization
	public override void Start ()
	{
		InitWindowItem (0);

	}
	
	// Update is called once per frame
	public override void Update ()
	{
		if (m_ItemID < 0) {
			return;
		}

		// The flag is re-read every frame, so a change made by ITEM_FG_ADD switches the image on
		// the next frame; flag 2 shows element 2 and hides the rest, and a flag outside the array
		// hides them all.
		m_DrawImagePos = SingletonMonoBehaviour<GameData>.Instance.GetSaveLoadData ().GetItemData (SingletonMonoBehaviour<GameData>.Instance.GetGameGameCanvasCtrl ().GetStoryID (), m_ItemID).m_Fg;

		for (int i = 0; i < m_ItemImageObjetc.Length; i++) {
			m_ItemImageObjetc [i].SetActive (false);
			if (m_DrawImagePos == i)
				m_ItemImageObjetc [i].SetActive (true);
		}
	}

	public override void OpneWindow (int fg)
	{
		InitWindowItem (fg);
		base.OpneWindow (fg);
	}
	
	public override void CloseWindow ()
	{
		base.CloseWindow ();
	}

	private void InitWindowItem (int fg)
	{
		m_InputFg = fg;
		// Passing -1 builds the list without the SE_05 or SE_06 cues, which SetupData plays only
		// when fg >= 0.
		SetupData (-1);
	}

	public void OnActionEvent (int fg)
	{
		if (!SingletonMonoBehaviour<GameData>.Instance.IsButtonOperation ()) {
			return; 
		}

		// If LifeTest(0) fails, the tap ends before any sound or event.
		if (!SingletonMonoBehaviour<GameData>.Instance.GetGameGameCanvasCtrl ().LifeTest (0)) {
			return;
		}
		SingletonMonoBehaviour<GameData>.Instance.GetSoundCtrl ().PlaySE (GameSEType.TAP);
		
		// The list is rebuilt on every accepted tap so that it matches the current flag; its cue
		// sounds play even when fg is not 1.
		SetupData (0);
		switch (fg) {
		case 1:
			foreach (CCallEventData m_CCallEventData in CallEventList) {
				m_CCallEventData.DoEvent (null);
			}
			break;

		default:
			break;
		}
	}

	
	private void SetupData (int fg)
	{
		// Clearing first makes each call replace the queue; item IDs without a case, such as 2 or
		// anything above 6, leave it empty.
		CallEventList.Clear ();

		int selectItemID = SingletonMonoBehaviour<GameData>.Instance.GetGameGameCanvasCtrl ().GetSelectItemID ();
		int item_fg = SingletonMonoBehaviour<GameData>.Instance.GetSaveLoadData ().GetItemData (SingletonMonoBehaviour<GameData>.Instance.GetGameGameCanvasCtrl ().GetStoryID (), m_ItemID).m_Fg;
		switch (m_ItemID) {
		case 0:
			CallEventList.Add (new CCallEventData ("これ何のカードだろう？", "面白い動画でも入っているかな。", string.Empty, true));
			break;
		case 1:
			// The branch that deletes item 0 is checked first, so flag 1 with item 0 selected
			// takes it. Flag 1 without that selection only shows a message, and flag 0 also queues
			// ITEM_FG_ADD.
			if (item_fg == 1 && selectItemID == 0) {
				if (fg >= 0)
					SingletonMonoBehaviour<GameData>.Instance.GetSoundCtrl ().PlaySE (GameSEType.SE_05);
				CallEventList.Add (new CCallEventData ("このＳＤカードを入れてっと。。。", string.Empty, string.Empty, true));
				CallEventList.Add (new CCallEventData (CCallEventData.EventType.DELETE_ITEM, 0, -1));
				CallEventList.Add (new CCallEventData (CCallEventData.EventType.ITEM_FG_ADD, m_ItemID, -1));
			} else if (item_fg == 2) {
				CallEventList.Add (new CCallEventData ("え〜と、数字の２？", "何だこれ？", string.Empty, true));
			} else if (item_fg == 1) {
				CallEventList.Add (new CCallEventData ("ちぇっ、何も写ってねぇや。", string.Empty, string.Empty, true));

			} else if (item_fg == 0) {
				CallEventList.Add (new CCallEventData ("ちぇっ、何も写ってねぇや。", string.Empty, string.Empty, true));
				CallEventList.Add (new CCallEventData (CCallEventData.EventType.ITEM_FG_ADD, m_ItemID, -1));
			}
			break;
		case 3:
			CallEventList.Add (new CCallEventData ("中に何が入ってるんだ？", string.Empty, string.Empty, true));
			break;
		case 4:
			// Flag 3 gives item 5 and removes item 4; flag 2 and any other flag queue a message
			// plus ITEM_FG_ADD.
			if (item_fg == 3) {
				CallEventList.Add (new CCallEventData (CCallEventData.EventType.GET_ITEM, 5, -1));
				CallEventList.Add (new CCallEventData (CCallEventData.EventType.DELETE_ITEM, 4, -1));
				CallEventList.Add (new CCallEventData (CCallEventData.EventType.ITEM_FG_ADD, m_ItemID, -1));
				CallEventList.Add (new CCallEventData ("あっ。一万円ゲット！", "って、おもちゃのお金かい！", string.Empty, true));
				if (fg >= 0)
					SingletonMonoBehaviour<GameData>.Instance.GetSoundCtrl ().PlaySE (GameSEType.SE_06);

			} else if (item_fg == 2) {
				CallEventList.Add (new CCallEventData ("何か挟んであるぞ。", string.Empty, string.Empty, true));
				CallEventList.Add (new CCallEventData (CCallEventData.EventType.ITEM_FG_ADD, m_ItemID, -1));

			}else {
				CallEventList.Add (new CCallEventData ("中に何も書いてないな。", string.Empty, string.Empty, true));
				CallEventList.Add (new CCallEventData (CCallEventData.EventType.ITEM_FG_ADD, m_ItemID, -1));
			}
			break;
		case 5:
			CallEventList.Add (new CCallEventData ("あっ。一万円ゲット！", "って、おもちゃのお金かい！", string.Empty, true));
			break;
		case 6:
			CallEventList.Add (new CCallEventData ("え〜と、数字の０？", "う〜ん、何の数字だ？", string.Empty, true));
			break;
		default:
			break;
		}
	}
}

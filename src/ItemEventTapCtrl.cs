/*
 * A tap area for one item that builds and runs a short event list on each accepted tap. If
 * m_Active is set, it opens the item's detail; otherwise it selects the item. Either action is
 * followed by an SE_13 sound event.
 */
using UnityEngine;
using System.Collections.Generic;

public class ItemEventTapCtrl : PanelWindowCtrl
{
	private int m_InputFg;

	public GameObject m_SelCursol;

	public bool m_Active;

	public int m_BoxNo = 0;
	public int m_ItemID;



	public List<CCallEventData> CallEventList = new List<CCallEventData>();

	// Use this for initialization
	public override void Awake ()
	{
		// Alpha 0 keeps the tap area's own image invisible.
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

	}

	public override void OpneWindow (int fg)
	{
		InitWindowItem (fg);
		Debug.Log ("openWindow");
		base.OpneWindow (fg);
	}
	
	public override void CloseWindow ()
	{
		base.CloseWindow ();
	}

	private void InitWindowItem (int fg)
	{
		m_InputFg = fg;
	}

	public void OnActionEvent (int fg)
	{
		if (!SingletonMonoBehaviour<GameData>.Instance.IsButtonOperation ()) {
			return; 
		}
		
		// The list is rebuilt on every tap, so changes to m_Active or to the delete flag take
		// effect at once; only action 1 runs the list.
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
		CallEventList.Clear ();

		if (fg == -1) {
			return;
		}

		// An item whose saved delete flag is set gets no events, so tapping it does nothing.
		if (SingletonMonoBehaviour<GameData>.Instance.GetSaveLoadData().GetItemData(SingletonMonoBehaviour<GameData>.Instance.GetGameGameCanvasCtrl().GetStoryID(), m_ItemID).m_DeleteFg){
			return;
		}


		if (m_Active) {
			CallEventList.Add(new CCallEventData(CCallEventData.EventType.OPEN_DETAIL,m_ItemID,-1));
			CallEventList.Add(new CCallEventData(CCallEventData.EventType.PLAY_SE,(int)GameSEType.SE_13,-1));
		} else {
			CallEventList.Add(new CCallEventData(CCallEventData.EventType.ITEM_SELECT,m_ItemID,-1));
			CallEventList.Add(new CCallEventData(CCallEventData.EventType.PLAY_SE,(int)GameSEType.SE_13,-1));
		}
	}

	
}

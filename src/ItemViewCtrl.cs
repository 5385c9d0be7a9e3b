/*
 * Drives the item close-up panel and the level-up overlay, keeping a ViewState for each. ItemDisp
 * shows exactly one tap button for a 1-based item ID.
 */
using UnityEngine;
//表示するアイテムを決めて、それを全班に伝えて回るクラス

public class ItemViewCtrl : MonoBehaviour
{

	public enum ViewState
	{
		Closed,
		Disp,
		BusyDisp,
		BusyClose
	}

	//カードのテキストまわりをまとめた親オブジェクト
	public GameObject itemViewPanel;
	public TapEventSender[] tapBtn;
	//オーバーレイ
	public GameObject ViewOverLay;

	public GameObject LevelUpItemView;

	//表示状態
	public ViewState viewState;
	public ViewState LvUpViewState;

	// Use this for initialization
	void Start ()
	{
		itemViewPanel.SetActive (false);
		LevelUpItemView.SetActive (false);
	}

	// Update is called once per frame
	void Update ()
	{

	}

	public void OpenWindow ()
	{
		itemViewPanel.SetActive (true);
		// Clears the Return flag that ReturnWindow sets, so each opening starts with it false.
		itemViewPanel.GetComponent<Animator> ().SetBool ("Return", false);
		
		itemViewPanel.GetComponent<Animator> ().Play ("Open1");
		// Opening and closing set only the in-progress states BusyDisp and BusyClose.
		viewState = ViewState.BusyDisp;
	}

	public void CloseWindow ()
	{
		itemViewPanel.GetComponent<Animator> ().Play ("Close2");
		
		viewState = ViewState.BusyClose;
	}

	public void ReturnWindow ()
	{
		itemViewPanel.GetComponent<Animator> ().SetBool ("Return", true);
	}

	public void ItemDisp (int itemID)
	{
		foreach (var item in tapBtn) {
			item.gameObject.SetActive (false);
		}
		Debug.Log ("でぃすぷ" + itemID);
		// All buttons are hidden first so only one stays visible; item ID 1 shows tapBtn[0].
		tapBtn [itemID -= 1].gameObject.SetActive (true);
	}

	public void KiraKiraDisp (bool fg)
	{
		if (fg) {
			LevelUpItemView.SetActive (true);
			LevelUpItemView.GetComponent<Animator> ().Play ("Open");
			LvUpViewState = ViewState.BusyDisp;
		} else {
			LevelUpItemView.GetComponent<Animator> ().Play ("Close");
			LvUpViewState = ViewState.BusyClose;
		} 
	}

	public ViewState getViewState ()
	{
		return viewState;
	}

}

/*
 * Public handlers that record in the linked ItemViewCtrl when its main or LvUp view has finished
 * opening or closing; finishing a close of the main view can also show help pages.
 */
using UnityEngine;

public class CallAnimation : MonoBehaviour
{
	public ItemViewCtrl itemview;


	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	public void DeleteSelf()
	{
		this.gameObject.SetActive (false);
	}

	public void FinishOpen()
	{
		itemview.viewState = ItemViewCtrl.ViewState.Disp;
	}


	public void FinishClose()
	{
		itemview.viewState = ItemViewCtrl.ViewState.Closed;

		//チュートリアル宝箱を開けたアナウンス
		bool isTreasureGetTuto = GameManager.Stages () [0].ItemArray [1];
		if (isTreasureGetTuto) {
			GameManager.ShowHelp (1, false);
		}

		//鍵、かみが揃ったらアナウンス
		bool isKey = GameManager.Stages () [0].ItemArray [2];
		bool isKami = GameManager.Stages () [0].ItemArray [3];
		if (isKey && isKami) {
			Debug.Log ("かみもってる");
			GameManager.ShowHelp (2, false);
		}


	}

	public void FinishOpen_Kirakira()
	{
		itemview.LvUpViewState = ItemViewCtrl.ViewState.Disp;
	}
	
	
	public void FinishClose_Kirakira()
	{
		itemview.LvUpViewState = ItemViewCtrl.ViewState.Closed;
	}



}

/*
 * Routes game-screen display requests to the item bar, item viewer, zoom view and message window,
 * and keeps part images in step with stage progress. Each frame during the episode phase it
 * reapplies the stage's part flags and the secret item level-up flags to every part display.
 * Opening a message hides the zoom icon and closing it shows the icon again, but only while the
 * zoom view is active. A gimmick event message that gives an item or has type Event sets
 * IsMessageFix for a timed period, and while it is set MessageDispBtn ignores close requests.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class DisplayManager : MonoBehaviour
{
	public PartsDispCtrl[] partsDisps;
	public ItemAreaCtrl itemArea;
	public ItemViewCtrl itemView;
	public ZoomViewCtrl zoomView;
	public MessageCtrl message;
	public ScrollRect scroll;
	public bool IsMessageFix;

	public enum AnimType
	{
		None,
		Scale,
		Slide,
		Alpha
	}

	public enum MoveType
	{
		Move,
		Back
	}

	// Use this for initialization
	void Start ()
	{
		// Inactive children are included so that parts hidden at start are still found and updated
		// later by PartsDisp.
		partsDisps = transform.GetComponentsInChildren<PartsDispCtrl>(true);
		if (scroll != null) {
			// Starts the scroll view centred horizontally.
			scroll.horizontalNormalizedPosition = 0.5f;
		}
	}


	public void Init ()
	{
		message.Init ();
		AllItemDisp ();
		IsMessageFix = false;
	}

	// Update is called once per frame
	void Update ()
	{
		PartsDisp();
	}

	public void PartsDisp ()
	{
		// Outside the episode phase the parts keep whatever active state they last had.
		if (GameManager.Phase () != CommonData.PhaseState.Epsode)
			return;
		StageData sd = GameManager.Stage ();
		SecretItemData si = GameManager.SecretItem ();
		foreach (var p in partsDisps) {
			p.ItemDisp (sd.PartsArray, si.LevelUpItemArray);
		}
	}

	public void ItemGet (int itemID)
	{
		itemArea.GetItem (itemID);
	}

	public void ItemLost (int itemID)
	{
		itemArea.DeleteItem (itemID);
	}

	public void ItemSelect (int itemID, bool fg = true)
	{
		if (fg) {
			itemArea.ItemSelect (itemID);
		} else {
			itemArea.ReleaseSelect (itemID);
		}
	}

	public void ItemSelectTest (int itemID)
	{
		itemArea.ItemSelect (itemID);
	}

	public void AllItemDisp ()
	{
		itemArea.SetAllItem (GameManager.ItemMenuFlgs ());
	}

	public void ItemViewDisp (bool fg)
	{
		if (fg) {
			itemView.OpenWindow ();
		} else {
			itemView.CloseWindow ();
		}
	}

	public void ItemViewSet (int itemID)
	{
		itemView.ItemDisp (itemID);
	}

	public void RoomMove (MoveType type, int ActiveRoomID, int ToRoomID)
	{
		switch (type) {
		case MoveType.Move:
			zoomView.ChangeBg_Move (ActiveRoomID, ToRoomID);
			break;
		case MoveType.Back:
			zoomView.ChangeBg_Back (ActiveRoomID, ToRoomID);
			break;
		}

	}

	public void MessageDisp (bool fg, int charaID = -1)
	{
		if (fg) {
			message.OpenWindow (charaID);
			if (zoomView.gameObject.activeSelf) {
				DispZoomIcon (false);
			}
		} else {
			message.CloseWindow ();
			if (zoomView.gameObject.activeSelf) {
				DispZoomIcon (true);
			}
		}
	}

	public void MessageDisp (bool fg, GimmickEvent ge)
	{
		if (fg) {
			// CheckMessageFixing clears any earlier lock first, so a message that does not lock
			// leaves IsMessageFix false even if an earlier countdown is still running.
			CheckMessageFixing(ge);

			message.OpenWindow (-1);
			message.SetData (ge);
			if (zoomView.gameObject.activeSelf) {
				DispZoomIcon (false);
			}
		} else {
			message.CloseWindow ();
			if (zoomView.gameObject.activeSelf) {
				DispZoomIcon (true);
			}
		}
	}


	public void MessageDispBtn (bool fg)
	{

		if (fg) {

			message.OpenWindow (-1);
			if (zoomView.gameObject.activeSelf) {
				DispZoomIcon (false);
			}
		} else {
			// Only button closes are dropped while the lock is held; the timeout in
			// MessageCtrl.Update can still close the window.
			if (IsMessageFix == true) {
				return;
			}
			message.CloseWindow ();
			if (zoomView.gameObject.activeSelf) {
				DispZoomIcon (true);
			}
		}
	}

	public void MessageSet (string str)
	{
		message.SetMessage (str);
	}


	public void DispZoomIcon (bool fg)
	{
		zoomView.DispZoomIcon (fg);
	}

	public ItemViewCtrl.ViewState getViewState ()
	{
		Debug.Log (itemView.getViewState ());
		return itemView.getViewState ();
	}

	public bool[] GetHaveItem ()
	{
		return itemArea.GetHaveItem ();
	}

	public void ReturnItemView ()
	{
		itemView.ReturnWindow ();
	}

	public void EndingMove ()
	{
		zoomView.zoomIcon.gameObject.SetActive (false);
		// Moves from view 0 to the last entry of zoomViews; with 5 views that is index 4.
		zoomView.ChangeBg_Move (0, zoomView.zoomViews.Length - 1);
	}

	public void ZoomIconEnable (bool isenable)
	{
		zoomView.zoomIcon.gameObject.SetActive (isenable);
	}

	public int GetZoomItemID ()
	{
		// Closed and BusyClose count as no item shown; BusyDisp and Disp fall through to the
		// button search.
		var state = getViewState ();
		switch (state) {
		case ItemViewCtrl.ViewState.Closed:
		case ItemViewCtrl.ViewState.BusyClose:
			return -1;
		}

		for (int i = 0; i < itemView.tapBtn.Length; i++) {
			if (itemView.tapBtn [i].gameObject.activeSelf) {
				// Returns a 1-based item ID, the inverse of ItemViewCtrl.ItemDisp, which activates
				// tapBtn[itemID - 1]; an active tapBtn[2] gives 3.
				return i + 1;
			}
		}
		return -1;
	}


	public bool CheckMessageFixing(GimmickEvent ge)
	{
		IsMessageFix = false;
		// Messages that give an item, or events of type Event, lock the window against button closes
		// for a short time.
		if (ge.GetItemID >= 0 || ge.Type == GimmickEvent.Types.Event) {
			// Both calls use the method name as a string because StopCoroutine by name only stops
			// coroutines that were started by name.
			StopCoroutine ("IEMessageFixing");
			StartCoroutine ("IEMessageFixing");
			return true;
		}
		return false;
	}

	public IEnumerator IEMessageFixing ()
	{
		// CheckMessageFixing stops a running lock before starting this one, so each locking
		// message holds for its own 0.5 seconds.
		if (IsMessageFix == false) {
			IsMessageFix = true;
			float time = CST.MessageFixTime;
			// Time.deltaTime is subtracted once per frame, so the lock lasts at least
			// MessageFixTime seconds, rounded up to whole frames.
			while (time > 0) {
				time -= Time.deltaTime;
				yield return null;
			}

			IsMessageFix = false;
			yield return null;
		}
	}

	public ZoomViewCtrl.ZoomState GetZoomState()
	{
		return zoomView.zoomState;
		
	}

	public void KiraKiraDisp (bool fg)
	{
		itemView.KiraKiraDisp (fg);
	}

}

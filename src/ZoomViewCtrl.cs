using UnityEngine;

/// <summary>
/// Shows one view of the room at a time: zoomViews[0] is the room itself, the others are its
/// zoomed views (the last one is the ending). zoomIcon is the back icon of a zoomed view.
/// </summary>
public class ZoomViewCtrl : MonoBehaviour
{
	public enum ZoomState
	{
		Room,
		Zoom,
	}

	public GameObject[] zoomViews;
	public GameObject zoomIcon;
	public ZoomState zoomState;

	public void ChangeBg_Move (int activeID, int toID)
	{
		ChangeBg (activeID, toID);
	}

	public void ChangeBg_Back (int activeID, int toID)
	{
		ChangeBg (activeID, toID);
	}

	private void ChangeBg (int activeID, int toID)
	{
		zoomViews [activeID].SetActive (false);
		zoomViews [toID].SetActive (true);
		zoomState = (toID == 0) ? ZoomState.Room : ZoomState.Zoom;
	}

	/// <summary>
	/// The back icon is only shown in a zoomed view.
	/// </summary>
	public void DispZoomIcon (bool fg)
	{
		zoomIcon.SetActive (fg && zoomState == ZoomState.Zoom);
	}
}

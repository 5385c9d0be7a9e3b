using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Stamina window: window when stamina runs out, windowClear for the recovery after a clear. Both
/// offer the CM (cmBtn) that recovers stamina.
/// </summary>
public class StaminaCMPanel : MonoBehaviour
{
	public GameObject window;
	public GameObject windowClear;
	public Text message;
	public GameObject cmBtn;

	public void DispWindow (bool fg)
	{
		gameObject.SetActive (fg);
		window.SetActive (fg);
		if (fg) {
			DispCM (true);
		}
	}

	public void DispWindow_Clear (bool fg)
	{
		gameObject.SetActive (fg);
		windowClear.SetActive (fg);
		if (fg) {
			DispCM (true);
		}
	}

	public void SetCMData (CutInData data)
	{
		message.text = data.Message;
	}

	public void DispCM (bool fg)
	{
		cmBtn.SetActive (fg);
	}
}

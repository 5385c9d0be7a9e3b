using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Message dialog: ShowDialog opens dialogPanel with the text until its OK button (OnTapOK)
/// closes it. The object holding this stays active; only dialogPanel is shown and hidden.
/// </summary>
public class DialogCtrl : MonoBehaviour
{
	public GameObject dialogPanel;
	public Text message;

	private static DialogCtrl s_Instance;

	void Awake ()
	{
		s_Instance = this;
	}

	public static void ShowDialog (string str)
	{
		s_Instance.message.text = str;
		s_Instance.dialogPanel.SetActive (true);
	}

	public void OnTapOK ()
	{
		dialogPanel.SetActive (false);
	}
}

using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows minutes until stamina is fully recovered, updated every frame.
/// </summary>
public class GetStamina : MonoBehaviour
{
	private Text txt;
	public bool onClear;

	// Use this for initialization
	void Start ()
	{
		txt = GetComponent<Text> ();
	}
	
	// Update is called once per frame
	void Update ()
	{
		string time = GameManager.GetStaminaMaxTime ().ToString ();
		if (!onClear) {
			txt.text = "スタミナ切れ！\n（全回復まで" + time + "分）";
		} else {
			txt.text = "（全回復まで" + time + "分）";
		}
	}
}

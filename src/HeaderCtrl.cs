/*
 * Controls the header buttons and the hint and stamina panels opened from them. OpenWindow picks
 * the panel by ID and, for stamina, changes which attached panel the stamina field refers to, so
 * DispCM, HeaderDisp and OnDisable act on the panel opened last.
 */
using UnityEngine;
using UnityEngine.UI;

public class HeaderCtrl : MonoBehaviour
{
	public GameObject Home;
	public GameObject Hint;
	public GameObject Stamina;
	public GameObject Help;

	public Text staminaText;

	public HintCtrl hintPanel;
	public StaminaCMPanel stamina;
	public StaminaCMPanel[] staminaAttach;

	public GameObject headerBtn;

	// Use this for initialization
	void Start ()
	{
		hintPanel.Init ();
	}
	
	// Update is called once per frame
	void Update ()
	{

	}

	public void SetStamina(string staminatext)
	{
		staminaText.text = staminatext;
	}

	public void SetBtnDisp (bool fg, int id)
	{
		// IDs 0 to 3 map to Home, Hint, Stamina and Help; any other ID is ignored.
		switch (id) {
		case 0:
			Home.SetActive (fg);
			break;

		case 1:
			Hint.SetActive (fg);
			break;

		case 2:
			Stamina.SetActive (fg);
			break;

		case 3:
			Help.SetActive (fg);
			break;

		default:
			break;
		}
	}

	public void OpenWindow (int id)
	{
		switch (id) {
		case 1:
			SE.Play (SE.IDs.SE_02);
			hintPanel.DispWindow (true);
			// The header switches to hint mode only when the current stamina panel is not showing.
			if (!stamina.isActiveAndEnabled)
				SetHeaderHint ();
			SetHintData (GameManager.GetCutInData (CutInData.Types.HintBefore));
			break;

		case 2:
			SE.Play (SE.IDs.SE_02);
			// ID 2 uses staminaAttach[0] with Stamina0 data; ID 3 uses staminaAttach[1] with
			// DispWindow_Clear and ClearRecovery data.
			stamina = staminaAttach [0];
			stamina.DispWindow (true);
			stamina.SetCMData (GameManager.GetCutInData (CutInData.Types.Stamina0));
			GameManager.HeaderReset ();
			break;

		case 3:
			SE.Play (SE.IDs.SE_02);
			stamina = staminaAttach [1];
			stamina.DispWindow_Clear (true);
			stamina.SetCMData (GameManager.GetCutInData (CutInData.Types.ClearRecovery));
			break;
		default:
			break;
		}
	}

	public void SetHintData (CutInData data)
	{
		hintPanel.SetHintData (data);
	}


	void OnDisable ()
	{
		Debug.Log ("へっだーきえた");
		hintPanel.gameObject.SetActive (false);
		stamina.gameObject.SetActive (false);
	}

	public void DispCM (bool fg)
	{
		stamina.DispCM (fg);
	}
	
	public void HeaderDisp (bool fg)
	{
		headerBtn.SetActive (fg);
		// Hiding the buttons also closes both panels, while showing them opens neither.
		if (!fg) {
			hintPanel.gameObject.SetActive (false);
			stamina.gameObject.SetActive (false);
		}
	}

	public void SetHeaderHint ()
	{
		SetBtnDisp (false, 0);
		SetBtnDisp (false, 1);
		SetBtnDisp (true, 2);
		SetBtnDisp (true, 3);

	}
}

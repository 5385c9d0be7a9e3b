/*
 * A popup panel whose open and close pass straight to the base panel; its one working handler,
 * OnButtonEvent, either does nothing or sends the player back to the title screen.
 */
using UnityEngine;


public class AccountingPanel : PanelWindowCtrl
{

	// Use this for initialization
	public override void Awake ()
	{

	}
	
	// Use this for initialization
	public override void Start ()
	{

	}
	
	// Update is called once per frame
	public override void Update ()
	{
		
	}
	
	public override void OpneWindow (int fg)
	{
		InitWindowItem ();
		base.OpneWindow (fg);
		
	}
	
	public override void CloseWindow ()
	{

		base.CloseWindow ();
	}

	private void InitWindowItem ()
	{

	}



	
	public void ChangeToggleEvent (int fg)
	{

	}

	public void OnSliderEvent (int fg)
	{
	}

	
	public void OnButtonEvent (int fg)
	{
		
		// Presses are ignored while GameData refuses button operation, so no sound plays then.
		if (!SingletonMonoBehaviour<GameData>.Instance.IsButtonOperation ()) {
			return; 
		}
		SingletonMonoBehaviour<GameData>.Instance.GetSoundCtrl ().PlaySE (GameSEType.HIT);
		
		// Codes 10 to 12 only play the hit sound, while 0 and any other code change from the
		// sub-UI screen to the title screen.
		switch (fg) {
		case 10:
			break;	
		case 11:
			break;	
		case 12:
			break;	
		case 0:
		default:
			SingletonMonoBehaviour<GameData>.Instance.ChageScneFromID (GameScreenType.SUBUI, GameScreenType.TITLE, -1, -1);
			break;

		}
	}
}

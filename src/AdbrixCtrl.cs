/*
 * Ties the Igaworks plugin to the app lifecycle: Awake initializes the Android plugin, Start opens
 * a session and initializes the iOS core with app and hash keys, and each pause or resume ends or
 * reopens the session.
 */
using UnityEngine;
using IgaworksUnityAOS;
using IgaworksCore;

public class AdbrixCtrl : MonoBehaviour
{
	private void Awake ()
	{

		IgaworksUnityPluginAOS.InitPlugin ();
		IgaworksUnityPluginAOS.Common.startApplication ();

	}

	private void Start ()
	{
		//AdBrix.Send NoticeApplicationRunning Event
		IgaworksUnityPluginAOS.Common.startSession ();

		IgaworksCorePluginIOS.IgaworksCoreWithAppKey ("YOUR_APP_KEY", "YOUR_HASH_KEY");

	}


	private void Update ()
	{
		
	}




	
	private void OnApplicationPause (bool pauseStatus)
	{
		if (pauseStatus == true) {
			Debug.Log ("go to Background");
			IgaworksUnityPluginAOS.Common.endSession ();
		} else {
			Debug.Log ("go to Foreground");
			IgaworksUnityPluginAOS.Common.startSession ();

		}
	}
}

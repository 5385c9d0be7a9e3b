// Stands in for the analytics service: each call is logged with Debug.Log and nothing is sent.
using UnityEngine;

public static class GA
{
	public static void GameStart ()
	{
		Debug.Log ("GA: GameStart");
	}

	public static void OnTapHint (int stageid)
	{
		Debug.Log ("GA: OnTapHint " + stageid);
	}
}

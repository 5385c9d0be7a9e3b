// Stands in for the Adfurikun interstitial ad SDK: there is no ad network here, so the ad is logged and not shown.
using UnityEngine;

public class AdfurikunUtility : MonoBehaviour
{
	public void showIntersAd (GameObject srcObject, int index)
	{
		Debug.Log ("Adfurikun: interstitial " + index + " not shown (no ad network)");
	}
}

// Stands in for the IGAWorks Core iOS analytics SDK: each call is logged with Debug.Log and nothing is sent.
using UnityEngine;

namespace IgaworksCore
{
	public class IgaworksCorePluginIOS
	{
		public static void IgaworksCoreWithAppKey (string appKey, string hashKey)
		{
			Debug.Log ("IGAWorks: IgaworksCoreWithAppKey");
		}
	}
}

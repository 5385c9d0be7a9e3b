// Stands in for the IGAWorks (Adbrix) Android analytics SDK: each call is logged with Debug.Log and nothing is sent.
using UnityEngine;

namespace IgaworksUnityAOS
{
	public class IgaworksUnityPluginAOS
	{
		public static void InitPlugin ()
		{
			Debug.Log ("IGAWorks: InitPlugin");
		}

		public static class Common
		{
			public static void startApplication ()
			{
				Debug.Log ("IGAWorks: startApplication");
			}

			public static void startSession ()
			{
				Debug.Log ("IGAWorks: startSession");
			}

			public static void endSession ()
			{
				Debug.Log ("IGAWorks: endSession");
			}
		}
	}
}

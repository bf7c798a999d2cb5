/*
 * Stand-in for the Firebase Analytics plug-in: each logged event, with its parameter if any, is
 * printed through UnityEngine.Debug.Log, e.g. "analytics: item_purchased item=ball".
 */
namespace Firebase.Analytics
{
	public static class FirebaseAnalytics
	{
		public static void LogEvent (string name)
		{
			UnityEngine.Debug.Log ("analytics: " + name);
		}

		public static void LogEvent (string name, string parameterName, string parameterValue)
		{
			UnityEngine.Debug.Log ("analytics: " + name + " " + parameterName + "=" + parameterValue);
		}

		public static void LogEvent (string name, string parameterName, int parameterValue)
		{
			UnityEngine.Debug.Log ("analytics: " + name + " " + parameterName + "=" + parameterValue);
		}
	}
}

/*
 * Stand-in for the Android Goodies plug-in: a toast is printed through UnityEngine.Debug.Log
 * instead of being shown on screen.
 */
namespace DeadMosquito.AndroidGoodies
{
	public static class AndroidGoodiesMisc
	{
		public enum ToastLength { Short, Long }

		public static void ShowToast (string text, ToastLength length = ToastLength.Short)
		{
			UnityEngine.Debug.Log ("toast (" + length + "): " + text);
		}
	}
}

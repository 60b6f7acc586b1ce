// A plain stand-in for the Android side of the game: the Java class com.unity3d.player.UnityPlayer
// with its ad network. It shows no real ad: requestAds marks an ad of that type loaded, showAds uses it
// up and reports back to the GameObject "MyAdsManager" through UnitySendMessage, as the Android side does.
using System.Collections.Generic;
using UnityEngine;

namespace com.unity3d.player
{
	public class UnityPlayer
	{
		public static readonly android.app.Activity currentActivity = new android.app.Activity ();
		static readonly HashSet<int> loaded = new HashSet<int> ();

		public static bool requestAds (int type, string arg)
		{
			loaded.Add (type);
			return true;
		}

		public static bool isAdsAvailable (int type, string arg)
		{
			return loaded.Contains (type);
		}

		public static void showAds (int type, string arg)
		{
			bool shown = loaded.Remove (type);
			System.Console.WriteLine ("[Android] ad " + type + (shown ? " shown: " : " rejected: ") + arg);
			UnitySendMessage ("MyAdsManager", shown ? "OnAdsCompleted" : "OnAdsRejected", type.ToString ());
		}

		public static void hideAds (int type)
		{
			System.Console.WriteLine ("[Android] ad " + type + " hidden");
		}

		public static void showToast (string text)
		{
			System.Console.WriteLine ("[Android] toast: " + text);
		}

		public static void UnitySendMessage (string gameObjectName, string methodName, string message)
		{
			GameObject.all.Find (obj => obj.name == gameObjectName)?.SendMessage (methodName, message);
		}
	}
}

namespace android.app
{
	public class Activity
	{
		public void runOnUiThread (AndroidJavaRunnable runnable)
		{
			runnable ();
		}
	}
}

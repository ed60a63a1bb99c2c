// Stand-in for the game's Android side, the activity that UseAndroidMethod calls through
// AndroidJavaClass("com.unity3d.player.UnityPlayer"): the ad network, the store page and the share
// sheet can't be had here, so each call is logged.
// Setting: ANDROID_VERSION, the installed version name that Getversion answers (default 1.1, the version that
// stubs/GameCenter/checkVersion.json serves as the latest).
using System;
using UnityEngine;

namespace com.unity3d.player
{
	public class UnityPlayer
	{
		public static UnityPlayerActivity currentActivity = new UnityPlayerActivity();
	}

	public class UnityPlayerActivity
	{
		public void DisplayInterstitial() { Debug.Log("Android: interstitial ad shown"); }
		public void DisPlayBannerWithPosition(int size, int position) { Debug.Log("Android: banner ad of size " + size + " shown at position " + position); }
		public void Rate() { Debug.Log("Android: store page opened to rate the game"); }
		public void Share() { Debug.Log("Android: share sheet opened"); }
		public string Getversion() { return Environment.GetEnvironmentVariable("ANDROID_VERSION") ?? "1.1"; }
	}
}

// Stand-in for Unity Ads: Initialize marks it initialized, and an ad that Show plays lasts two
// seconds (isShowing meanwhile), then reports its end through resultCallback.
// Setting: UNITY_ADS_RESULT, how each ad ends: Finished (default), Skipped or Failed.
using System;
using UnityEngine;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public bool pause;
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static bool isInitialized;
		public static bool isShowing;

		public static void Initialize(string appId, bool testMode) { isInitialized = true; }
		public static bool isReady() { return isInitialized; }
		public static void Show(string zoneId, ShowOptions options)
		{
			if (isShowing) return;
			isShowing = true;
			Debug.Log("Unity Ads: showing an ad");
			Engine.After(2f, () =>
			{
				ShowResult result = (ShowResult)Enum.Parse(typeof(ShowResult), Environment.GetEnvironmentVariable("UNITY_ADS_RESULT") ?? "Finished");
				isShowing = false;
				Debug.Log("Unity Ads: the ad ended " + result);
				if (options != null && options.resultCallback != null) options.resultCallback(result);
			});
		}
	}
}

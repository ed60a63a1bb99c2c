using UnityEngine;

/// <summary>
/// Bridge to the Android activity: each call goes to UnityPlayer's currentActivity.
/// </summary>
public class UseAndroidMethod
{
	static AndroidJavaObject currentActivity()
	{
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		return jc.GetStatic<AndroidJavaObject>("currentActivity");
	}

	//插屏广告
	public static void DisplayInterstitial()
	{
		currentActivity().Call("DisplayInterstitial");
	}

	//横幅广告（大小，位置）
	public static void DisPlayBannerWithPosition(int size, int position)
	{
		currentActivity().Call("DisPlayBannerWithPosition", size, position);
	}

	//评分
	public static void Rate()
	{
		currentActivity().Call("Rate");
	}

	//分享
	public static void Share()
	{
		currentActivity().Call("Share");
	}

	//已安装的版本名
	public static string Getversion()
	{
		return currentActivity().Call<string>("Getversion");
	}
}

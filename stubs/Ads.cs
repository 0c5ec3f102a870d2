// Stand-ins for the two ad plug-ins that AdManager calls (not the plug-ins): each call is logged with
// Debug.Log; no ad is shown and no ad service is reached.
using UnityEngine;

public enum AdMobAndroidAd { SMART_BANNER }

public enum AdMobAdPlacement { BOTTOM_CENTER }

public static class AdMobAndroid
{
	public static void init(string publisherId) { Debug.Log("AdMob init " + publisherId); }

	public static void createBanner(string unitId, AdMobAndroidAd type, AdMobAdPlacement placement)
	{
		Debug.Log("AdMob banner " + unitId + " " + type + " " + placement);
	}

	public static void requestInterstital(string unitId) { Debug.Log("AdMob interstitial requested " + unitId); }
	public static void displayInterstital() { Debug.Log("AdMob interstitial shown"); }
}

public static class ChartboostAndroid
{
	public static void cacheInterstitial() { Debug.Log("Chartboost interstitial cached"); }
	public static void showInterstitial() { Debug.Log("Chartboost interstitial shown"); }
}

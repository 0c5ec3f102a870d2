using UnityEngine;

public class AdManager : MonoBehaviour 
{
	public static AdManager I = null;
	[HideInInspector]
	public int adCounter;
	
	void OnEnable()
	{
		I = this;
    	DontDestroyOnLoad(this);
		AdMobAndroid.init("ADMOB_PUBLISHER_ID");
	}

	public void DisplayBanner()
	{
		AdMobAndroid.createBanner("ADMOB_BANNER_UNIT_ID", AdMobAndroidAd.SMART_BANNER, AdMobAdPlacement.BOTTOM_CENTER);
	}
	
	public void RequestChartBoostInter()
	{
		ChartboostAndroid.cacheInterstitial();
	}
	
	public void DisplayChartBoostInter()
	{
		ChartboostAndroid.showInterstitial();
	}
	
	public void RequestAdMobInter()
	{
		AdMobAndroid.requestInterstital("ADMOB_INTERSTITIAL_UNIT_ID");
	}

	public void DisplayAdMobInter()
	{
		AdMobAndroid.displayInterstital();
	}
}

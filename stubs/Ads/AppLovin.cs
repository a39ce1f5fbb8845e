using UnityEngine;

// Stand-in for the AppLovin SDK: it answers by SendMessage("onAppLovinEventReceived") to the listener
// object; ads load when AD_NETWORKS_WITH_ADS names applovin (see StandInAds).
public static class AppLovin
{
	private static string listener;

	public static void InitializeSdk()
	{
	}

	public static void SetUnityAdListener(string gameObjectName)
	{
		listener = gameObjectName;
	}

	public static void PreloadInterstitial()
	{
		Send(StandInAds.HasAd("applovin") ? "LOADEDINTER" : "LOADINTERFAILED");
	}

	public static void ShowInterstitial()
	{
		if (StandInAds.HasAd("applovin")) StandInAds.Show("applovin", "an interstitial");
	}

	public static void LoadRewardedInterstitial()
	{
		Send(StandInAds.HasAd("applovin") ? "LOADEDREWARDED" : "LOADREWARDEDFAILED");
	}

	public static void ShowRewardedInterstitial()
	{
		StandInAds.Show("applovin", "a rewarded video");
		Send("REWARDAPPROVEDINFO");
	}

	private static void Send(string ev)
	{
		GameObject go = GameObject.Find(listener);
		if (go != null) go.SendMessage("onAppLovinEventReceived", ev);
	}
}

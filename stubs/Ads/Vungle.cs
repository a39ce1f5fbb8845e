using System;

// Stand-in for the Vungle SDK: an ad is available when AD_NETWORKS_WITH_ADS names vungle (see
// StandInAds); a played one is watched to the end at once.
public static class Vungle
{
	public static event Action<bool> onAdFinishedEvent;

	public static void init(string androidAppId, string iosAppId)
	{
	}

	public static bool isAdvertAvailable()
	{
		return StandInAds.HasAd("vungle");
	}

	public static void playAd()
	{
		StandInAds.Show("vungle", "a video");
		if (onAdFinishedEvent != null) onAdFinishedEvent(true);
	}
}

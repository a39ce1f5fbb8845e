// Stand-in for the Flurry plugin's Android calls; it answers through FlurryAndroidManager's events.
public static class FlurryAndroid
{
	public static void onStartSession(string apiKey, bool initializeAds, bool enableTestAds)
	{
	}

	public static void fetchAdsForSpace(string adSpace, FlurryAdPlacement placement)
	{
		FlurryAndroidManager.Fetched(adSpace);
	}

	public static void displayAd(string adSpace, FlurryAdPlacement placement, long timeout)
	{
		StandInAds.Show("flurry", adSpace);
		if (placement != FlurryAdPlacement.FLURRY_BANNER) FlurryAndroidManager.Finished(adSpace);
	}

	public static void removeAd(string adSpace)
	{
	}
}

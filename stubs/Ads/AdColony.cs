// Stand-in for the AdColony SDK: a rewarded video is available when AD_NETWORKS_WITH_ADS names
// adcolony (see StandInAds); a shown one is watched to the end at once.
public static class AdColony
{
	public delegate void VideoFinishedDelegate(bool ad_was_shown);
	public delegate void V4VCResultDelegate(bool success, string name, int amount);

	public static VideoFinishedDelegate OnVideoFinished;
	public static V4VCResultDelegate OnV4VCResult;

	public static void Configure(string appVersion, string appId, string[] zoneIds)
	{
	}

	public static bool IsV4VCAvailable(string zoneId)
	{
		return StandInAds.HasAd("adcolony");
	}

	public static void OfferV4VC(bool postPopup, string zoneId)
	{
		ShowV4VC(postPopup, zoneId);
	}

	public static void ShowV4VC(bool postPopup, string zoneId)
	{
		StandInAds.Show("adcolony", "a rewarded video");
		if (OnVideoFinished != null) OnVideoFinished(true);
		if (OnV4VCResult != null) OnV4VCResult(true, "coins", 1);
	}
}

using System;

// Stand-in for the Flurry plugin's events: a fetched space has an ad when AD_NETWORKS_WITH_ADS names
// flurry (see StandInAds); a shown full-screen ad closes at once, and a space named for video
// completes its video first.
public static class FlurryAndroidManager
{
	public static event Action<string> adAvailableForSpaceEvent;
	public static event Action<string> adNotAvailableForSpaceEvent;
	public static event Action<string> onAdClosedEvent;
	public static event Action<string> onApplicationExitEvent;
	public static event Action<string> onRenderFailedEvent;
	public static event Action<string> spaceDidFailToReceiveAdEvent;
	public static event Action<string> spaceDidReceiveAdEvent;
	public static event Action<string> onAdClickedEvent;
	public static event Action<string> onAdOpenedEvent;
	public static event Action<string> onVideoCompletedEvent;

	internal static void Fetched(string adSpace)
	{
		Action<string> answer = StandInAds.HasAd("flurry") ? spaceDidReceiveAdEvent : spaceDidFailToReceiveAdEvent;
		if (answer != null) answer(adSpace);
	}

	internal static void Finished(string adSpace)
	{
		if (adSpace.Contains("Video") && onVideoCompletedEvent != null) onVideoCompletedEvent(adSpace);
		if (onAdClosedEvent != null) onAdClosedEvent(adSpace);
	}
}

using System;

// Stand-in for the Google Mobile Ads SDK's interstitial: it loads when AD_NETWORKS_WITH_ADS names
// admob (see StandInAds); a shown one closes at once, so Destroy has nothing to free.
namespace GoogleMobileAds.Api
{
	public class InterstitialAd
	{
		private bool loaded;

		public event EventHandler<EventArgs> AdLoaded;

		public InterstitialAd(string adUnitId)
		{
		}

		public void LoadAd(AdRequest request)
		{
			loaded = StandInAds.HasAd("admob");
			if (loaded && AdLoaded != null) AdLoaded(this, EventArgs.Empty);
		}

		public bool IsLoaded()
		{
			return loaded;
		}

		public void Show()
		{
			StandInAds.Show("admob", "an interstitial");
		}

		public void Destroy()
		{
		}
	}
}

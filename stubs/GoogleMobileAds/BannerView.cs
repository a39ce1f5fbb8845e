using System;

// Stand-in for the Google Mobile Ads SDK's banner: it loads when AD_NETWORKS_WITH_ADS names admob
// (see StandInAds); otherwise AdLoaded never comes. Destroy says that the banner is removed.
namespace GoogleMobileAds.Api
{
	public class BannerView
	{
		private readonly AdSize size;

		public event EventHandler<EventArgs> AdLoaded;

		public BannerView(string adUnitId, AdSize adSize, AdPosition position)
		{
			size = adSize;
		}

		public void LoadAd(AdRequest request)
		{
			if (StandInAds.HasAd("admob") && AdLoaded != null) AdLoaded(this, EventArgs.Empty);
		}

		public void Show()
		{
			StandInAds.Show("admob", "a " + size + " banner");
		}

		public void Destroy()
		{
			Console.WriteLine("admob removes a " + size + " banner");
		}
	}
}

using System;
using UnityEngine;
using GoogleMobileAds.Api;

public class MyAdmobManager : MonoBehaviour
{
	private BannerView bannerView;
	private InterstitialAd interstitial;
	
	/// <summary>
	/// Each call replaces the banner with a new bottom banner for the given size. It is shown only
	/// after AdLoaded fires.
	/// </summary>
	public void ShowBanner(MyBannerSizeEnum bannerSize)
	{	
		// Empty means no banner should be shown, so nothing is fetched.
		if(bannerSize == MyBannerSizeEnum.Empty)return;

		if(bannerView != null)
		{
			bannerView.AdLoaded -= HandleBannerLoaded;
			bannerView.Destroy();
		}
		string ADMOB_BANNER_ID = "YOUR_ADMOB_BANNER_ID";
		switch(bannerSize)
		{
		case MyBannerSizeEnum.Banner_320x50:
			bannerView = new BannerView (ADMOB_BANNER_ID, AdSize.Banner, AdPosition.Bottom);
			break;
		case MyBannerSizeEnum.Banner_468x60:
			bannerView = new BannerView (ADMOB_BANNER_ID, AdSize.IABBanner, AdPosition.Bottom);
			break;
		case MyBannerSizeEnum.Banner_728x90:
			bannerView = new BannerView (ADMOB_BANNER_ID, AdSize.Leaderboard, AdPosition.Bottom);
			break;
		}
		bannerView.AdLoaded += HandleBannerLoaded;
			
		
		// Load a banner ad.
		bannerView.LoadAd (createAdRequest ());

	}
	
	void HandleBannerLoaded (object sender, EventArgs args)
	{
		// Handle the banner loaded event.
			bannerView.Show ();
	}
	
	public void ShowInterstitial()
	{
		string ADMOB_INTERSTITIAL_ID = "YOUR_ADMOB_INTERSTITIAL_ID";
		if(interstitial != null)
		{
			interstitial.Destroy();
		}
		interstitial = new InterstitialAd (ADMOB_INTERSTITIAL_ID);
		interstitial.AdLoaded += HandleInterstitialLoaded;
		
		// Load an interstitial ad.
		interstitial.LoadAd (createAdRequest ());
	}
	
	/// <summary>
	/// The ad is shown from the load handler, so ShowInterstitial both loads and shows it.
	/// </summary>
	void HandleInterstitialLoaded (object sender, EventArgs args)
	{
		// Handle the interstitial loaded event.
		if(interstitial.IsLoaded()==true)
		{
			interstitial.Show();
		}
	}
	
	 /// <summary>
	 /// The simulator and the listed device are marked as test devices in every request.
	 /// </summary>
	 AdRequest createAdRequest ()
	{
		return new AdRequest.Builder()
			.AddTestDevice (AdRequest.TestDeviceSimulator)
				.AddTestDevice ("YOUR_TEST_DEVICE_ID") // My test device.
				.Build ();
	}
}

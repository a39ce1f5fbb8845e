/*
 * Drives AppLovin interstitials and rewarded videos. Requests only load ads, and
 * onAppLovinEventReceived shows them once they are loaded, or reports a reward or a failure to
 * MyVideoAdManager.
 */
using UnityEngine;

public class MyAppLovinManager : MonoBehaviour
{
	public GameObject AdNetworkSelectManager;
	public MyVideoAdManager VideoAdManager;
	/// <summary>
	/// Counts PlayVideo calls with no SDK event since the last one; any event resets it, and the
	/// fourth unanswered call falls back to another network.
	/// </summary>
	private int notListenedTries;
	
	void Start ()
	{ 
		AppLovin.InitializeSdk(); 
		AppLovin.SetUnityAdListener( "AppLovinManager");
		notListenedTries = 0;
	}
	
	//Ad Showing 
	public void ShowInterstitial(){ 
		// Only preloads; the ad is shown when the LOADEDINTER event arrives.
		AppLovin.PreloadInterstitial(); 
	}
	
	public void PlayVideo()
	{
		notListenedTries++;
		if(notListenedTries > 3)
		{
			notListenedTries = 0;
			VideoAdManager.ShowVideo_TryAnother("applovin");
		}
		else
		{
			AppLovin.LoadRewardedInterstitial();
		}
		
	}
	
	
	//AD EVENT HANDLING
	//-----------------------------------------
	void onAppLovinEventReceived( string ev )
	{ 
		notListenedTries = 0;
		
		if(ev.Contains("DISPLAYEDINTER"))
		{ 
			
		}
		else if(ev.Contains("HIDDENINTER"))
		{ 
		
		}
		else if(ev.Contains("LOADEDINTER"))
		{ 
			AppLovin.ShowInterstitial();
		}
		else if(string.Equals(ev, "LOADINTERFAILED"))
		{ }
		else if(ev.Contains("REWARDAPPROVEDINFO"))
		{ 
			VideoAdManager.giveCoinsForPlayingVideo();
		}
		else if(ev.Contains("LOADEDREWARDED"))
		{
			AppLovin.ShowRewardedInterstitial();
		}
		else if(ev.Contains("LOADREWARDEDFAILED"))
		{
			VideoAdManager.ShowVideo_TryAnother("applovin");
		}
	}
}

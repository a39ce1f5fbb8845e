/*
 * Runs the rewarded video fallback chain and the daily limit on rewarded plays. ShowVideo starts
 * with AdColony. A network manager that cannot play calls ShowVideo_TryAnother with its own name,
 * which moves on to the next network, and after Vungle a try-tomorrow toast appears.
 * giveCoinsForPlayingVideo pays the reward and counts the play, and verifyIfPlayVideo checks that
 * count and the saved date before each attempt.
 */
using UnityEngine;
using System;
using System.Globalization;

public class MyVideoAdManager : MonoBehaviour 
{
	public UILabel                  	TopBarCoinLabel;
	
	public MyVungleManager              VungleManager;
	public MyFlurryManager              FlurryManager;
	public MyAdColonyManager            AdColonyManager;
	public MyTapjoyManager				TapjoyManager;
	public MyAppLovinManager			AppLovinManager;
	
	/// <summary>
	/// The chain runs from adcolony to applovin, flurry, tapjoy and vungle, then to a toast. Any
	/// other tag does nothing, and the daily limit is checked again at every step.
	/// </summary>
	public void ShowVideo_TryAnother(string from)
	{
		if(verifyIfPlayVideo())
		{
			if(string.Equals(from, "adcolony"))
			{
				AppLovinManager.PlayVideo();
			}
			else if(string.Equals(from, "applovin"))
			{
				FlurryManager.PlayVideo();
			}
			else if(string.Equals(from, "flurry"))
			{
				TapjoyManager.PlayVideo();
			}
			else if(string.Equals(from, "tapjoy"))
			{
				VungleManager.PlayVideo();
			}
			else if(string.Equals(from, "vungle"))
			{
				GameObject.Find("GameManager").GetComponent<MyScreensLoader>().OpenToastMessage(Localization.Get("AdColonyTryTomorrow"));
			}
		}
		else
		{
			GameObject.Find("GameManager").GetComponent<MyScreensLoader>().OpenToastMessage(Localization.Get("AdColonyTryTomorrow"));
		}
	}
	
	public void ShowVideo()
	{
		if(verifyIfPlayVideo())
		{
			AdColonyManager.Initialize();
			AdColonyManager.PlayVideo();
		}
		else
		{
			GameObject.Find("GameManager").GetComponent<MyScreensLoader>().OpenToastMessage(Localization.Get("AdColonyTryTomorrow"));
		}
	}
	
	public void giveCoinsForPlayingVideo()
	{
		int vCurrentCoin = MyPlayerPrefsManager.loadCoin();
		
		MyPlayerPrefsManager.saveCoin(vCurrentCoin + MyGameConstants.COIN_WATCH_VIDEO);
		
		if((TopBarCoinLabel != null) && (TopBarCoinLabel.enabled))
		{		
			TopBarCoinLabel.text = (vCurrentCoin + MyGameConstants.COIN_WATCH_VIDEO).ToString();
		}
		
		// The count rises only when a reward is paid, so failed or unfinished videos do not use up
		// the daily limit.
		MyPlayerPrefsManager.saveVideoPlayTimes(MyPlayerPrefsManager.loadVideoPlayTimes() + 1);
	}
	
	/// <summary>
	/// Same-day plays are allowed while the paid count is below MAX_VIDEO_PLAY_PER_DAY. A new day
	/// resets the count to zero and saves the current time. A saved date after today is replaced by
	/// now and refused.
	/// </summary>
	public bool verifyIfPlayVideo()
	{
		string format = "MM-dd-yy hh:mm:ss";
		DateTime vCurrentDateTime;
		DateTime vSavedDateTime;
		string vCurrentDateTimeString;
		string vSavedDateTimeString;
		
		vCurrentDateTimeString = System.DateTime.Now.ToString(format,System.Globalization.CultureInfo.InvariantCulture);
		vCurrentDateTime 	   = System.DateTime.ParseExact(vCurrentDateTimeString,format,System.Globalization.CultureInfo.InvariantCulture);
		vSavedDateTimeString   = MyPlayerPrefsManager.loadLastVideoDateTime();
		
		// No saved time, as on a first run, starts a fresh day with zero plays.
		if(vSavedDateTimeString.Equals(string.Empty))
		{
			MyPlayerPrefsManager.saveVideoPlayTimes(0);
			MyPlayerPrefsManager.saveLastVideoDateTime(vCurrentDateTimeString);
			
			return true;	
		}
		else
		{
			vSavedDateTime		   = System.DateTime.ParseExact(vSavedDateTimeString,format,System.Globalization.CultureInfo.InvariantCulture);
			
			if(vSavedDateTime.Date < vCurrentDateTime.Date)
			{
				MyPlayerPrefsManager.saveVideoPlayTimes(0);
				MyPlayerPrefsManager.saveLastVideoDateTime(vCurrentDateTimeString);
				
				return true;
			}
			else if(vSavedDateTime.Date > vCurrentDateTime.Date)
			{
				MyPlayerPrefsManager.saveLastVideoDateTime(vCurrentDateTimeString);
				
				return false;
			}
			else
			{
				int vVideoPlayedTimes = MyPlayerPrefsManager.loadVideoPlayTimes();
				
				// A count equal to the limit falls through to false, and the same-day branch saves
				// nothing.
				if(vVideoPlayedTimes < MyGameConstants.MAX_VIDEO_PLAY_PER_DAY)
				{
					return true;
				}
			}
		}
		
		return false;
	}
}

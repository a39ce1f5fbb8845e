/*
 * Chooses which ad networks supply banners and interstitials, and falls back between them. On
 * Start, for users without the ad-free flag, it reserves screen space for a banner sized from the
 * display density, then asks a web endpoint which networks to use and shows the banner. Other
 * managers call the TryAnother methods when their network fails, and these rotate through the
 * networks with a bounded retry count.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SocialPlatforms;

public class MyAdNetworkSelectManager : MonoBehaviour
{
	
	//local scripts
	public MyAdmobManager AdmobManager;
	public MyFlurryManager FlurryManager;
	public MyTapjoyManager TapjoyManager;
	public MyAppLovinManager AppLovinManager;
	
	public GameObject AdmobBannerBack;

	//module values
	public string SelectedAdNetworkForBanner = "admob";
	public string SelectedAdNetworkForInterstitial = "flurry";
	public MyBannerSizeEnum SelectedBannerSize = MyBannerSizeEnum.Empty;
	
	/// <summary>
	/// Counts banner fallbacks in a row; it is reset only when the limit is hit.
	/// </summary>
	private int tryBannerTimes = 0;
	
	private int tryInterstitialTimes = 0;
	
	/// <summary>
	/// Alternates between the two banner networks: a failure from admob tries Flurry, and any other
	/// source clears Flurry's banner and tries AdMob. Calls one to nine go ahead; the tenth resets
	/// the count and gives up.
	/// </summary>
	public void ShowBanner_TryAnother(string from)
	{
		if(tryBannerTimes > 8)
		{
			tryBannerTimes = 0;
			return;
		}
		tryBannerTimes++;
		
		if(string.Equals(from, "admob"))
		{
			FlurryManager.ShowBanner(SelectedBannerSize);
		}
		else
		{
			FlurryManager.DestroyBanner();
			AdmobManager.ShowBanner(SelectedBannerSize);
		}
	}
	
	/// <summary>
	/// Rotates Flurry, then Tapjoy, then AppLovin, then back to Flurry, based on the failing
	/// source; the fourteenth call in a row resets the count and stops.
	/// </summary>
	public void ShowInterstitial_TryAnother(string from)
	{
		if(tryInterstitialTimes > 12)
		{
			tryInterstitialTimes = 0;
			return;
		}
		tryInterstitialTimes++;
		
		if(string.Equals(from, "flurry"))
		{
			TapjoyManager.ShowInterstitial();
		}
		else if(string.Equals(from, "tapjoy"))
		{
			AppLovinManager.ShowInterstitial();
		}
		else
		{	
			FlurryManager.ShowInterstitial();
		}
	}
	
	
	// Use this for initialization
	void Start () 
	{
		
		if( 0 == MyPlayerPrefsManager.loadAdFree())
		{	
			SelectedBannerSize = CreateSpaceForBanner();
			StartCoroutine(SelectAdNetworkToUseFromWeb());
		}
	}


	
	IEnumerator SelectAdNetworkToUseFromWeb()
	{
		WWWForm form = new WWWForm();
		form.AddField("platform", "1");
		form.AddField("bundle_name", MyGameConstants.APP_BUNDLE_NAME);
		
		WWW webData = new WWW(MyGameConstants.AD_NETWORK_SELECT_URL, form);
		
		yield return webData;		// Wait until the download is done
		
		// If the request fails or the reply has no separator, the defaults are admob and inmobi.
		// ShowInterstitial has no inmobi branch, so it falls through to Flurry.
		if(webData.error != null || !webData.text.Contains("|"))
		{
			SelectedAdNetworkForBanner = "admob";
			SelectedAdNetworkForInterstitial = "inmobi";
		}
		else
		{
			string[] temp;
			// The reply is lowercased and split on '|': the first field names the banner network
			// and the second the interstitial network, and any later fields are ignored. For
			// example, 'AdMob|Flurry' gives admob and flurry.
			temp = webData.text.ToLower().Split('|');		
			SelectedAdNetworkForBanner = temp[0];
			SelectedAdNetworkForInterstitial = temp[1];
		}
		
		if(SelectedBannerSize != MyBannerSizeEnum.Empty) //if enough space is created to show banner
		{
			
			if(string.Equals(SelectedAdNetworkForBanner, "admob"))
			{
				AdmobManager.ShowBanner(SelectedBannerSize);
			}
			else if(string.Equals(SelectedAdNetworkForBanner, "flurry"))
			{
				FlurryManager.ShowBanner(SelectedBannerSize);
			}
			else if(SelectedAdNetworkForBanner.Equals("none"))
			{
				
			}
			else
			{
				// Unrecognised names fall back to Flurry here, while ReloadBanner falls back to
				// AdMob.
				FlurryManager.ShowBanner(SelectedBannerSize);
			}
			
		}
	}
	
	 

	public void ReloadBanner()
	{
		if(SelectedBannerSize != MyBannerSizeEnum.Empty) //if enough space is created to show banner
		{
			if(string.Equals(SelectedAdNetworkForBanner, "admob"))
			{
				AdmobManager.ShowBanner(SelectedBannerSize);
			}
			else if(string.Equals(SelectedAdNetworkForBanner, "flurry"))
			{
				FlurryManager.DestroyBanner();
				FlurryManager.ShowBanner(SelectedBannerSize);
			}
			else if(SelectedAdNetworkForBanner.Equals("none"))
			{
				
			}
			else
			{
				AdmobManager.ShowBanner(SelectedBannerSize);
			}
			
		}
	}


	public void ShowInterstitial()
	{ 
		// Does nothing for ad-free users; unrecognised names, including the default inmobi and
		// tapjoy, go to Flurry.
		if( 0 == MyPlayerPrefsManager.loadAdFree())
		{
			if(SelectedAdNetworkForInterstitial.Equals("admob"))
			{
				AdmobManager.ShowInterstitial();
			}
			else if(SelectedAdNetworkForInterstitial.Equals("applovin"))
			{
				// Calls the SDK directly rather than MyAppLovinManager, whose ShowInterstitial
				// only preloads.
				AppLovin.ShowInterstitial();
			}
			else if(SelectedAdNetworkForInterstitial.Equals("flurry"))
			{
				FlurryManager.ShowInterstitial();
			}
			else if(SelectedAdNetworkForInterstitial.Equals("none"))
			{
				
			}
			else
			{
				FlurryManager.ShowInterstitial();
			}
		}
	}

	MyBannerSizeEnum CreateSpaceForBanner()
	{
		try
		{
			
			float screenDPI = GetDeviceDensityDPI();
			if(screenDPI <= 0)
			{
				return MyBannerSizeEnum.Empty;
			}
			
			// Scale from density-independent units to pixels; for example, 320 DPI gives 2, so a
			// 728-wide banner needs at least 1456 pixels of width and a 468-wide one needs 936.
			float screenDPIdividedBy160 = screenDPI /160;
			Debug.Log("My screenDPIdividedBy160: " + screenDPIdividedBy160.ToString());
			
			if(Screen.width >= ((screenDPIdividedBy160) * 728))
			{
				// The two larger sizes also need Unity to report a DPI; otherwise control reaches
				// the Empty return below.
				if(Screen.dpi > 0)
				{
					float bannerHeight1 = 90;
					float bannerHeightInMyScreen1 = (bannerHeight1 /160) * screenDPI * 768 / Screen.height;
					bannerHeightInMyScreen1 = bannerHeightInMyScreen1 + (bannerHeightInMyScreen1/5);
					
					Vector3 temp = AdmobBannerBack.transform.localPosition;
					AdmobBannerBack.transform.localPosition = new Vector3(0, temp.y + bannerHeightInMyScreen1 , 0);
					return MyBannerSizeEnum.Banner_728x90;
				}
			}
			else if(Screen.width >= (screenDPIdividedBy160 * 468))
			{
				if(Screen.dpi > 0)
				{
					float bannerHeight2 = 60;
					float bannerHeightInMyScreen2 = (bannerHeight2 /160) * screenDPI * 768 / Screen.height;
					bannerHeightInMyScreen2 = bannerHeightInMyScreen2 + (bannerHeightInMyScreen2/5);
					Vector3 temp = AdmobBannerBack.transform.localPosition;
					AdmobBannerBack.transform.localPosition = new Vector3(0, temp.y + bannerHeightInMyScreen2 , 0);
					return MyBannerSizeEnum.Banner_468x60;
				}
			}
			else
			{
				float bannerHeight = 50;
				// Banner height in pixels, rescaled to a 768-unit screen height, plus a fifth as
				// margin. For example, 50 units at 320 DPI on a 1280-pixel-tall screen gives 100
				// pixels, times 768/1280 is 60, plus 12 is 72.
				float bannerHeightInMyScreen = (bannerHeight /160) * screenDPI * 768 / Screen.height;
				bannerHeightInMyScreen = bannerHeightInMyScreen + (bannerHeightInMyScreen/5);
				Vector3 temp = AdmobBannerBack.transform.localPosition;
				AdmobBannerBack.transform.localPosition = new Vector3(0, temp.y 
				                                                      + bannerHeightInMyScreen, 0);
				return MyBannerSizeEnum.Banner_320x50;
			}
			return MyBannerSizeEnum.Empty;
		}catch(System.Exception ex)
		{
			// Any failure while measuring reports Empty, so no banner is requested.
			return MyBannerSizeEnum.Empty;
		}
	}
	
	float GetDeviceDensityDPI()
	{
		try
		{
			// On Android the density comes from DisplayMetrics through JNI; elsewhere Unity's
			// Screen.dpi is used.
			if(Application.platform == RuntimePlatform.Android)
			{
				AndroidJavaClass unityPlayerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
				AndroidJavaClass displayMetricsClass = new AndroidJavaClass("android.util.DisplayMetrics");
				AndroidJavaObject displayMetricsObj = new AndroidJavaObject("android.util.DisplayMetrics");
				
				AndroidJavaObject activityObj = unityPlayerClass.GetStatic<AndroidJavaObject>("currentActivity");
				AndroidJavaObject windowManagerObj = activityObj.Call<AndroidJavaObject>("getWindowManager");
				AndroidJavaObject defaultDisplayObj = windowManagerObj.Call<AndroidJavaObject>("getDefaultDisplay");
				defaultDisplayObj.Call("getMetrics", displayMetricsObj);
				
				int intDensityDpi = displayMetricsObj.Get<int>("densityDpi");
				
				return intDensityDpi;
			}
			else
			{
				float DPI = Screen.dpi;
				// Zero means the DPI is unknown, which makes the caller skip the banner.
				if(DPI == 0)
				{
					return 0;
				}
				else if(DPI <= 120)
				{
					return 120;
				}
				else if(DPI <= 160)
				{
					return 160;
				}
				else if(DPI <= 240)
				{
					return 240;
				}
				else if(DPI <= 320)
				{
					return 320;
				}
				else if(DPI <= 480)
				{
					return 480;
				}
				else if(DPI <= 640)
				{
					return 640;
				}
				else
				{
					return DPI;
				}
			}
		}catch (System.Exception e)
		{
			return 0;
		}
	}
		
}

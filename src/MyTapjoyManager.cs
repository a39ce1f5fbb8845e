/*
 * Connects to Tapjoy, preloads notice, video and interstitial placements, and turns the player's
 * Tapjoy currency into local coins. OnEnable subscribes the handlers and connects;
 * HandleConnectSuccess then requests the placements and the balance. The balance response is added
 * to the saved coins and then spent on Tapjoy. When a video or interstitial is not ready, or a
 * video fails, the request is passed on with the tag "tapjoy", either to the video manager or to
 * MyAdNetworkSelectManager. The payVideo flag links PlayVideo to HandleVideoComplete.
 */
using UnityEngine;
using TapjoyUnity;

public class MyTapjoyManager : MonoBehaviour
{
	public UILabel      				TopBarCoinLabel;
	
	public  MyVideoAdManager 			VideoAdManager;
	public  GameObject 					AdNetworkSelectManager;
	
	public TJPlacement 					Placement_Notice = null;
	public TJPlacement 					Placement_Video = null;
	public TJPlacement 					Placement_Interstitial = null;
	
	/// <summary>
	/// Set when this class shows a video and cleared on completion, so a completion with no
	/// matching PlayVideo pays nothing.
	/// </summary>
	private bool 						payVideo;
	
	// ------------------ GENERAL & INITIALIZATION ------------------
    void OnEnable()
    {
        Tapjoy.OnConnectSuccess += HandleConnectSuccess;
		Tapjoy.OnGetCurrencyBalanceResponse += HandleGetCurrencyBalanceResponse;
		TJPlacement.OnContentReady += HandlePlacementContentReady;
		Tapjoy.OnVideoStart += HandleVideoStart;
		Tapjoy.OnVideoError += HandleVideoError;
		Tapjoy.OnVideoComplete += HandleVideoComplete;
		
		
        TapjoyConnect();
    }
    /// <summary>
    /// Removes exactly the handlers OnEnable added, so re-enabling does not subscribe them twice.
    /// </summary>
    void OnDisable()
    {
        Tapjoy.OnConnectSuccess -= HandleConnectSuccess;
		Tapjoy.OnGetCurrencyBalanceResponse -= HandleGetCurrencyBalanceResponse;
		TJPlacement.OnContentReady -= HandlePlacementContentReady;
		Tapjoy.OnVideoStart -= HandleVideoStart;
		Tapjoy.OnVideoError -= HandleVideoError;
		Tapjoy.OnVideoComplete -= HandleVideoComplete;
    }
	
	public void TapjoyConnect()
	{
		// Connect only if not explicitly connected already
		if (!Tapjoy.IsConnected)
		{
			Tapjoy.Connect();
		}
	}
	
	public void ShowInterstitial()
	{
		// Content must be both available and ready; if either check fails, the interstitial is
		// handed to another network.
		if(Placement_Interstitial != null && Placement_Interstitial.IsContentAvailable())
		{
			if(Placement_Interstitial.IsContentReady())
			{
				Placement_Interstitial.ShowContent();
			}
			else
			{
				AdNetworkSelectManager.GetComponent<MyAdNetworkSelectManager>().ShowInterstitial_TryAnother("tapjoy");
			}
		}
		else
		{
			AdNetworkSelectManager.GetComponent<MyAdNetworkSelectManager>().ShowInterstitial_TryAnother("tapjoy");
		}
	}

	public void PlayVideo()
	{
		if(Placement_Video != null && Placement_Video.IsContentAvailable())
		{
			if(Placement_Video.IsContentReady())
			{
				Placement_Video.ShowContent();
				
				// Set after ShowContent; HandleVideoComplete reads it.
				payVideo = true;
			}
			else
			{
				VideoAdManager.ShowVideo_TryAnother("tapjoy");
			}
		}
		else
		{
			VideoAdManager.ShowVideo_TryAnother("tapjoy");
		}
	}

	public void TapjoyOfferWall_OnClick()
	{
		Tapjoy.ShowOffers();
	}
	
    public void TapjoyReceiveEarnedMoney()
    {
		Tapjoy.GetCurrencyBalance();
    }
	
	private void RequestNoticePlacement()
	{
		// Created once. A later connect success keeps the existing placement, and a null from
		// CreatePlacement leaves the field null so that a later connect tries again.
		if(Placement_Notice == null)
		{
			Placement_Notice = TJPlacement.CreatePlacement("NoticePlacement");
			
			if(Placement_Notice != null)
			{
				Placement_Notice.RequestContent();
			}
		}
	}
	
	private void RequestVideoPlacement()
	{
		if(Placement_Video == null)
		{
			Placement_Video = TJPlacement.CreatePlacement("VideoPlacement");
			
			if(Placement_Video != null)
			{
				Placement_Video.RequestContent();
			}
		}
	}
	
	private void RequestInterstitialPlacement()
	{
		if(Placement_Interstitial == null)
		{
			Placement_Interstitial = TJPlacement.CreatePlacement("InterstitialPlacement");
			
			if(Placement_Interstitial != null)
			{
				Placement_Interstitial.RequestContent();
			}
		}
	}
	
	// ------------------ HANDLERS ------------------
    public void HandleConnectSuccess()
    {
		RequestNoticePlacement();
		RequestVideoPlacement();
		RequestInterstitialPlacement();
		
		TapjoyReceiveEarnedMoney();
    }
	
	public void HandleGetCurrencyBalanceResponse(string currencyName, int balance)
	{
		int vCurrentCoin = MyPlayerPrefsManager.loadCoin();
		
		MyPlayerPrefsManager.saveCoin(vCurrentCoin + balance);
		
		if((TopBarCoinLabel != null) && (TopBarCoinLabel.enabled))
		{		
			TopBarCoinLabel.text = (vCurrentCoin + balance).ToString();
		}
		
		// Spending the whole balance after adding it locally empties the Tapjoy balance, so the
		// next request does not add the same coins again. For example, 50 saved coins and a
		// balance of 20 give 70 saved and shown, then 20 spent.
		Tapjoy.SpendCurrency(balance);
	}
	
    public void HandlePlacementContentReady(TJPlacement placement)
    {
		// Only the notice placement shows itself as soon as content arrives; video and
		// interstitial wait for PlayVideo or ShowInterstitial.
		if (placement.IsContentAvailable() && (placement.GetName() == "NoticePlacement"))
		{
			placement.ShowContent();
		}
    }
	
    public void HandleVideoStart()
    {
		
    }
	
    /// <summary>
    /// With "tapjoy", the video manager tries Vungle next.
    /// </summary>
    public void HandleVideoError(string status)
    {
		VideoAdManager.ShowVideo_TryAnother("tapjoy");
    }
	
    public void HandleVideoComplete()
    {
		// Pays once per video started here, then clears the flag.
		if(payVideo)
		{
			VideoAdManager.giveCoinsForPlayingVideo();
		}
		
		payVideo = false;
    }
}

/*
 * Shows Flurry ads on Android. Start opens the session, and the public show and play methods only
 * ask Flurry to fetch an ad space; the ad is displayed later, in spaceDidReceiveAdEvent. When a
 * space has no ad or fails to get one, the banner and interstitial go back to
 * MyAdNetworkSelectManager and the video goes to MyVideoAdManager, each passing "flurry" so
 * another network can be tried. OnEnable and OnDisable add and remove the same set of handlers, so
 * events reach this object only while it is enabled. The two visibility flags are cleared on each
 * request and set on display, so a repeated receive event does not show the same ad twice.
 */
using UnityEngine;

public class MyFlurryManager : MonoBehaviour {

	// *****************************************************
	// Objects
	// *****************************************************
	public GameObject AdNetworkSelectManager;

	/// <summary>
	/// Gets the video fallback call when the video space fails, and gives the reward when a video
	/// completes.
	/// </summary>
	public MyVideoAdManager VideoAdManager;


	// -----------------------------------------------------------
	// Variables
	// -----------------------------------------------------------
	private bool isBannerVisible = false;
	
	/// <summary>
	/// Same role as isBannerVisible, for the interstitial space.
	/// </summary>
	private bool isInterstitialVisible = false;


	// --------------------------------------------- 
	// Event Handlers
	// --------------------------------------------- 

	void OnEnable()
	{
		// Listen to all impression-related events
		FlurryAndroidManager.adAvailableForSpaceEvent += adAvailableForSpaceEvent;
		FlurryAndroidManager.adNotAvailableForSpaceEvent += adNotAvailableForSpaceEvent;
		FlurryAndroidManager.onAdClosedEvent += onAdClosedEvent;
		FlurryAndroidManager.onApplicationExitEvent += onApplicationExitEvent;
		FlurryAndroidManager.onRenderFailedEvent += onRenderFailedEvent;
		FlurryAndroidManager.spaceDidFailToReceiveAdEvent += spaceDidFailToReceiveAdEvent;
		FlurryAndroidManager.spaceDidReceiveAdEvent += spaceDidReceiveAdEvent;
		
		// Listen to all click-related events
		FlurryAndroidManager.onAdClickedEvent += onAdClickedEvent;
		FlurryAndroidManager.onAdOpenedEvent += onAdOpenedEvent;
		FlurryAndroidManager.onVideoCompletedEvent += onVideoCompletedEvent;
	}
	void OnDisable()
	{
		// Remove all the event handlers
		FlurryAndroidManager.adAvailableForSpaceEvent -= adAvailableForSpaceEvent;
		FlurryAndroidManager.adNotAvailableForSpaceEvent -= adNotAvailableForSpaceEvent;
		FlurryAndroidManager.onAdClosedEvent -= onAdClosedEvent;
		FlurryAndroidManager.onApplicationExitEvent -= onApplicationExitEvent;
		FlurryAndroidManager.onRenderFailedEvent -= onRenderFailedEvent;
		FlurryAndroidManager.spaceDidFailToReceiveAdEvent -= spaceDidFailToReceiveAdEvent;
		FlurryAndroidManager.spaceDidReceiveAdEvent -= spaceDidReceiveAdEvent;
		
		FlurryAndroidManager.onAdClickedEvent -= onAdClickedEvent;
		FlurryAndroidManager.onAdOpenedEvent -= onAdOpenedEvent;
		FlurryAndroidManager.onVideoCompletedEvent -= onVideoCompletedEvent;
	}

	void Start(){
		FlurryAndroid.onStartSession(MyGameConstants.FLURRY_APP_API_KEY, true, false);
	}
	

	public void ShowBanner(MyBannerSizeEnum selectedBannerSize){
		// Empty means no banner is wanted, so nothing is fetched and the flag is left as it was.
		// Any other size is handled the same way, because the size is never passed on to Flurry.
		if(selectedBannerSize == MyBannerSizeEnum.Empty)return;

		// Cleared so that the receive event for this fetch is allowed to display the banner.
		isBannerVisible = false;

		FlurryAndroid.fetchAdsForSpace(MyGameConstants.FLURRY_ID_BANNER, FlurryAdPlacement.FLURRY_BANNER);
	}

	public void ShowInterstitial(){
		isInterstitialVisible = false;
		
		FlurryAndroid.fetchAdsForSpace(MyGameConstants.FLURRY_ID_INTERSTITIAL, FlurryAdPlacement.FLURRY_INTERSTITIAL);
	}
	

	public void PlayVideo(){
		// The video uses the interstitial placement under its own space name, and the callbacks
		// tell the two apart by that name. It has no visibility flag, so every receive event for
		// the video space displays it.
		FlurryAndroid.fetchAdsForSpace(MyGameConstants.FLURRY_ID_VIDEO, FlurryAdPlacement.FLURRY_INTERSTITIAL);
	}

	public void DestroyBanner(){
		Debug.Log("My Flurry DestroyBanner");
		// isBannerVisible is not touched here; the next ShowBanner clears it.
		FlurryAndroid.removeAd(MyGameConstants.FLURRY_ID_BANNER);
	}

	private void adAvailableForSpaceEvent(string adSpace) {
		Debug.Log("My Flurry adAvailableForSpaceEvent: " + adSpace);
	}
	
	/// <summary>
	/// Handles the same three spaces in the same way as spaceDidFailToReceiveAdEvent. A space name
	/// that matches none of them is only logged. Interstitial and video spaces are removed before
	/// the fallback, but the banner space is not.
	/// </summary>
	private void adNotAvailableForSpaceEvent(string adSpace) {
		Debug.Log("My Flurry adNotAvailableForSpaceEvent: " + adSpace);
		if(adSpace.Equals(MyGameConstants.FLURRY_ID_BANNER)){
			AdNetworkSelectManager.GetComponent<MyAdNetworkSelectManager>().ShowBanner_TryAnother("flurry");
			isBannerVisible = false;
		}else if(adSpace.Equals(MyGameConstants.FLURRY_ID_INTERSTITIAL)){
			FlurryAndroid.removeAd(adSpace);
			AdNetworkSelectManager.GetComponent<MyAdNetworkSelectManager>().ShowInterstitial_TryAnother("flurry");
			isInterstitialVisible = false;
		}else if(adSpace.Equals(MyGameConstants.FLURRY_ID_VIDEO)){
			FlurryAndroid.removeAd(adSpace);
			VideoAdManager.ShowVideo_TryAnother("flurry");
		}
	}
	
	private void spaceDidFailToReceiveAdEvent(string adSpace) {
		Debug.Log("My Flurry spaceDidFailToReceiveAdEvent: " + adSpace);
		if(adSpace.Equals(MyGameConstants.FLURRY_ID_BANNER)){
			AdNetworkSelectManager.GetComponent<MyAdNetworkSelectManager>().ShowBanner_TryAnother("flurry");
			isBannerVisible = false;
		}else if(adSpace.Equals(MyGameConstants.FLURRY_ID_INTERSTITIAL)){
			FlurryAndroid.removeAd(adSpace);
			AdNetworkSelectManager.GetComponent<MyAdNetworkSelectManager>().ShowInterstitial_TryAnother("flurry");
			isInterstitialVisible = false;
		}else if(adSpace.Equals(MyGameConstants.FLURRY_ID_VIDEO)){
			FlurryAndroid.removeAd(adSpace);
			VideoAdManager.ShowVideo_TryAnother("flurry");
		}
	}
	
	private void spaceDidReceiveAdEvent(string adSpace) {
		Debug.Log("My Flurry spaceDidReceiveAdEvent: " + adSpace);
		if(adSpace.Equals(MyGameConstants.FLURRY_ID_BANNER)){
			if(!isBannerVisible){
				FlurryAndroid.displayAd(MyGameConstants.FLURRY_ID_BANNER, FlurryAdPlacement.FLURRY_BANNER, 1000);
				isBannerVisible = true;
			}
		}else if(adSpace.Equals(MyGameConstants.FLURRY_ID_INTERSTITIAL)){
			if(!isInterstitialVisible){
				FlurryAndroid.displayAd(MyGameConstants.FLURRY_ID_INTERSTITIAL, FlurryAdPlacement.FLURRY_INTERSTITIAL, 1000);
				isInterstitialVisible = true;
			}
		}else if(adSpace.Equals(MyGameConstants.FLURRY_ID_VIDEO)){
			FlurryAndroid.displayAd(MyGameConstants.FLURRY_ID_VIDEO, FlurryAdPlacement.FLURRY_INTERSTITIAL, 1000);
		}
	}

	/// <summary>
	/// The space is removed before the reward, and each completion event calls
	/// giveCoinsForPlayingVideo once.
	/// </summary>
	private void onVideoCompletedEvent(string adSpace){
		FlurryAndroid.removeAd(adSpace);
		Debug.Log("My Flurry onVideoCompletedEvent: " + adSpace);
		VideoAdManager.giveCoinsForPlayingVideo();
	}
	
	/// <summary>
	/// Removes whichever space was closed, whatever its name.
	/// </summary>
	private void onAdClosedEvent(string adSpace) {
		Debug.Log("My Flurry onAdClosedEvent: " + adSpace);
		FlurryAndroid.removeAd(adSpace);
	}
	
	/// <summary>
	/// This handler and the ones below only log the space name and change no state.
	/// </summary>
	private void onApplicationExitEvent(string adSpace) {
		Debug.Log("My Flurry onApplicationExitEvent: " + adSpace);
	}
	
	private void onRenderFailedEvent(string adSpace) {
		Debug.Log("My Flurry onRenderFailedEvent: " + adSpace);
	}
	
	private void onAdClickedEvent(string adSpace) {
		Debug.Log("My Flurry onAdClickedEvent: " + adSpace);
	}
	
	private void onAdOpenedEvent(string adSpace) {
		Debug.Log("My Flurry onAdOpenedEvent: " + adSpace);
	}

}

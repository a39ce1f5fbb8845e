using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Drives the Facebook share flow. Each public entry point moves through initialise, then login,
/// then the action.
/// </summary>
public class MyFacebookManager : MonoBehaviour {

	// -----------------------------------------------------------
	// Variables
	// -----------------------------------------------------------
	// --- objects ---
	public UILabel TopBarCoinLabel;

	public UIButton FacebookAppShareButton;

	// Whether the login callback goes on to the screenshot rather than the feed.
	private bool shareScreenshot;

	// -----------------------------------------------------------
	// Methods
	// -----------------------------------------------------------

	public void FacebookAppShareForCoins(){
		// From a cold start one tap runs the whole chain: the init callback calls login, and the
		// login callback calls the feed post.
		Debug.Log("Facebook. FacebookAppShareForCoins");
		shareScreenshot = false;
		if(!FB.IsInitialized){
			Debug.Log("Facebook. if (!FB.IsInitialized)");
			FacebookInitialize();
		}else if(!FB.IsLoggedIn){
			Debug.Log("Facebook. if (!FB.IsLoggedIn)");
			FacebookLogin();
		}else{
			Debug.Log("Facebook. if (is Initialized and Logged)");
			FacebookFeed();
		}
	}

	public void FacebookAppShareScreenshot(){
		Debug.Log("Facebook. FacebookAppShareForCoins");
		shareScreenshot = true;
		if(!FB.IsInitialized){
			Debug.Log("Facebook. if (!FB.IsInitialized)");
			FacebookInitialize();
		}else if(!FB.IsLoggedIn){
			Debug.Log("Facebook. if (!FB.IsLoggedIn)");
			FacebookLogin();
		}else{
			Debug.Log("Facebook. if (is Initialized and Logged)");
			StartCoroutine(TakeScreenshot());
		}
	}
	
	private void FacebookInitialize(){
		Debug.Log("Facebook. FacebookInitialize()");
		// The first callback runs once initialisation finishes and continues straight to login.
		// OnHideUnity receives whether the game is shown.
		FB.Init(FacebookLogin,OnHideUnity);
	}

	private void FacebookLogin(){
		Debug.Log("Facebook. FacebookLogin()");
		// The screenshot also needs the permission to publish photos. The FBResult overload below
		// goes on to the feed or the screenshot.
		FB.Login(shareScreenshot ? "email,publish_actions" : "email", FacebookFeed);
	}

	private void FacebookFeed(){
		Debug.Log("Facebook. FacebookFeed()");
		FB.Feed(string.Empty,
		        MyGameConstants.APP_WEB_URL,
		        MyGameConstants.COMPANY_NAME,
		        MyGameConstants.COMPANY_URL,
		        Localization.Get("AppDescription"),
		        string.Empty,
		        string.Empty,
		        string.Empty,
		        string.Empty,
		        string.Empty,
		        null,
		        GiveCoinsForFacebookAppShare);

	}


	/// <summary>
	/// Matches the callback signature FB.Login expects. Goes on only once logged in.
	/// </summary>
	private void FacebookFeed(FBResult result) {
		if(!FB.IsLoggedIn) return;
		if(shareScreenshot){
			StartCoroutine(TakeScreenshot());
		}else{
			FacebookFeed ();
		}
	}

	private void GiveCoinsForFacebookAppShare(FBResult response){
		// A failed or cancelled post gives nothing.
		if(response.Error != null || response.Text.Contains("cancelled")) return;

		// give coins
		int current_coin = MyPlayerPrefsManager.loadCoin();
		// Adds COIN_FACEBOOK_APP_SHARE to the stored balance. For example, 1000 becomes 1250.
		MyPlayerPrefsManager.saveCoin(current_coin+MyGameConstants.COIN_FACEBOOK_APP_SHARE);

		// The label may be missing or hidden. The stored balance above is updated either way.
		if (TopBarCoinLabel != null && TopBarCoinLabel.enabled){
			TopBarCoinLabel.text = (current_coin+MyGameConstants.COIN_FACEBOOK_APP_SHARE).ToString();
		}

		// set flag
		MyPlayerPrefsManager.saveIfSharedAppUsingFacebook(1);

		// disable the button
		FacebookAppShareButton.isEnabled = false;
	}

	private void OnHideUnity(bool isGameShown) {
		Debug.Log("Facebook. OnHideUnity(bool isGameShown) isGameShown="+isGameShown);
	}

	// -----------------------------------------------------------
	// Screen Shot
	// -----------------------------------------------------------
	/// <summary>
	/// Takes a screenshot and posts it using the Facebook API
	/// </summary>
	public void FacebookTakeScreenshot() {
		StartCoroutine(TakeScreenshot());
	}

	/// <summary>
	/// Coroutine which takes a screenshot from a texture and sends the data to the Facebook photos API
	/// </summary>
	/// <returns>
	/// The coroutine.
	/// </returns>
	IEnumerator TakeScreenshot() {
		// ReadPixels has to wait until rendering of the frame has finished, or it reads an
		// incomplete frame.
		yield return new WaitForEndOfFrame();

		var width = Screen.width;
		var height = Screen.height;
		// RGB24 without mipmaps, because the PNG needs neither alpha nor mip levels.
		var tex = new Texture2D(width, height, TextureFormat.RGB24, false);
		// Read screen contents into the texture
		tex.ReadPixels(new Rect(0, 0, width, height), 0, 0);
		tex.Apply();
		byte[] screenshot = tex.EncodeToPNG();
		Destroy(tex);

		var wwwForm = new WWWForm();
		wwwForm.AddBinaryData("image", screenshot, "InteractiveConsole.png");
		wwwForm.AddField("message", "herp derp.  I did a thing!  Did I do this right?");

		// Posts the PNG as multipart form data to the user's photos through the Graph API.
		FB.API("me/photos", Facebook.HttpMethod.POST, TakeScreenshotCallback, wwwForm);
	}

	/// <summary>
	/// Handles the FB.API response from the screenshot endpoint
	/// </summary>
	/// <param name='result'>
	/// The result returned from the request
	/// </param>
	void TakeScreenshotCallback(FBResult result) {
	}

}

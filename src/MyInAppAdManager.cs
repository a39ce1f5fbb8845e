/*
 * Shows a list of other apps. OnEnable clears the grid and checks reachability. It then either
 * shows the no-connection label or posts the platform and language and waits for the reply. The
 * reply is text split on '|' and read in groups of four (name, description, icon, URL), and each
 * group becomes a button under the grid. Clicking a button opens its stored URL, Back goes back
 * one screen, and resuming the app runs OnEnable again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MyInAppAdManager : MonoBehaviour {

	// *****************************************************
	// Objects
	// *****************************************************
	public GameObject LblAdOrder_Prefab;

	public GameObject lbl_verifyInternet;
	public GameObject lbl_loading;

	public GameObject BackButton;


	// --- Awake ---
	void Awake () {
		if(BackButton != null){
			UIEventListener.Get(BackButton).onClick = BackButtonOnClick;
		}
	}

	void OnEnable () {
		// A load still running and the old buttons are cleared first, so showing the screen again or
		// resuming does not stack a second copy of the list.
		StopAllCoroutines();
		DestroyInAppAdButtons();
		
		if(IsThereInternetConnection()){
			lbl_verifyInternet.SetActive(false);
			lbl_loading.SetActive(true);
			StartCoroutine (loadAdsNew());
		}else{
			lbl_verifyInternet.SetActive(true);
			lbl_loading.SetActive(false);
		}
	}

	void OnApplicationPause(bool pause){
		if(!pause){
			// Resuming reruns the whole clear-and-load, including a new request.
			OnEnable();
		}
	}

	
	// Destroy All In-App Ad Buttons
	private void DestroyInAppAdButtons(){
		// Found by its absolute hierarchy path. If any name on that path changes, Find returns
		// null and the loop below throws.
		GameObject grid = GameObject.Find("/UI Root/Camera/InAppAdScreen/Scrollview/Grid");
		
		// The loop ends only because each call lowers childCount right away. A deferred destroy
		// that left the child in place would keep it looping.
		while(grid.transform.childCount > 0){
			NGUITools.Destroy(grid.transform.GetChild(0).gameObject);
		}
		
		grid.GetComponent<UIGrid>().Reposition();
	}


	private void BackButtonOnClick(GameObject receivedObj){
		// Play Sound
		GameObject.Find("SoundManager").GetComponent<MySoundManager>().PlaySoundClick();
		
		// Go Back
		GameObject.Find("GameManager").GetComponent<MyScreensLoader>().GoBack();
	}

	IEnumerator loadAdsNew(){
		WWWForm form = new WWWForm();
		form.AddField("platform",MyGameConstants.IN_APP_AD_PLATFORM);
		form.AddField("language",Localization.language);
		
		WWW InAppAdData = new WWW(MyGameConstants.IN_APP_AD_URL, form);
		
		yield return InAppAdData;
		
		lbl_loading.SetActive(false);
		
		if(InAppAdData.error != null){
			Debug.Log(InAppAdData.error);
			
			lbl_verifyInternet.SetActive(true);
		}else{
			showAd(InAppAdData.text);
		}
	}

	private void showAd(string adString){
		GameObject grid = GameObject.Find("/UI Root/Camera/InAppAdScreen/Scrollview/Grid");
		string[] AdStrings = adString.Split('|');
		// Integer division drops leftover fields. A reply with 10 fields gives 2 buttons and
		// ignores the last two, and an empty reply splits into one field and gives none.
		int numOfList = AdStrings.Length / 4;
		
		for(int i=0;i<numOfList;i++){
			// Object ID
			GameObject LblAdOrder_TempObj = NGUITools.AddChild(grid, LblAdOrder_Prefab);
			// Named from PREFIX_IN_APP_AD_ID plus the index: 7000, 7001, and so on.
			LblAdOrder_TempObj.name = (MyGameConstants.PREFIX_IN_APP_AD_ID + i).ToString();
			
			// Info
			MyInAppAdButtonManager butInfo = LblAdOrder_TempObj.GetComponent<MyInAppAdButtonManager>();
			butInfo.appOrder = (i+1).ToString();
			
			butInfo.appName = AdStrings[4*i];
			// "<br>" in the server text becomes a line break in the label.
			butInfo.appDescription = AdStrings[4*i+1].Replace("<br>", "\n");
			// Setting this starts the icon load on the new button.
			butInfo.appIcon = AdStrings[4*i+2];
			butInfo.appURL = AdStrings[4*i+3];
			
			// Click Event
			UIEventListener.Get(LblAdOrder_TempObj).onClick = AdButtonOnClick;
		}
		
		grid.GetComponent<UIGrid>().Reposition();
		
		GameObject scrollview = GameObject.Find("/UI Root/Camera/InAppAdScreen/Scrollview");
		// Set after Reposition so the list starts scrolled to the top.
		scrollview.GetComponent<UIScrollBar>().value = 0;
	}
	
	private void AdButtonOnClick(GameObject ReceivedGO){

		// Play Sound
		GameObject.Find("SoundManager").GetComponent<MySoundManager>().PlaySoundClick();

		Application.OpenURL(ReceivedGO.GetComponent<MyInAppAdButtonManager>().appURL);
	}
	
	
	
	//=====================================
	//		internet Connection
	//=====================================
	private bool IsThereInternetConnection() {

		// Reachability only means a network route exists, not that the server answers. A failed
		// request is handled in loadAdsNew, which shows the same no-connection label.
		if(Application.internetReachability != NetworkReachability.NotReachable){
			return true;
		}
		
		return false;
	}
}

/*
 * Wraps the AdColony SDK for a single rewarded-video zone. Start registers the callbacks and
 * configures the SDK, and PlayVideo shows the zone's ad when one is available; otherwise it hands
 * off to MyVideoAdManager to try another network.
 */
using UnityEngine;

public class MyAdColonyManager : MonoBehaviour {

	
	public MyVideoAdManager VideoAdManager;
	
	// Use this for initialization
	void Start () {
		Initialize();
		
	}
	
	public void Initialize()
    {
		AdColony.OnVideoFinished = OnVideoFinished;
		AdColony.OnV4VCResult = OnV4VCResult;
		AdColony.Configure(MyGameConstants.ADCOLONY_CLIENT_OPTIONS,MyGameConstants.ADCOLONY_APPID, new string[] { MyGameConstants.ADCOLONY_ZONEID });
    }
	
	private void PlayV4VCAd(string zoneID, bool prePopup, bool postPopup)
    {
        if (AdColony.IsV4VCAvailable(zoneID))
        {
            if (prePopup)
            {
                AdColony.OfferV4VC(postPopup, zoneID);
            }
            else
            {
                AdColony.ShowV4VC(postPopup, zoneID);
            }
        }
        else
        {
            VideoAdManager.ShowVideo_TryAnother("adcolony");
        }
    }
    
    private void OnVideoFinished(bool ad_was_shown)
    {
        Debug.Log("On Video Finished");
    }

    private void OnV4VCResult(bool success, string name, int amount)
    {
        if (success)
        {
            // A successful reward result is the only path here that grants coins.
            VideoAdManager.giveCoinsForPlayingVideo();
        }
        else
        {
		}
    }

	public void PlayVideo()
	{
		// Both flags are false, so the ad plays straight away with no confirmation popups.
		PlayV4VCAd(MyGameConstants.ADCOLONY_ZONEID, false, false);
	}
}

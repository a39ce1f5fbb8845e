using UnityEngine;

public class MyVungleManager : MonoBehaviour {

	public MyVideoAdManager VideoAdManager;

	void OnEnable () {
		Vungle.onAdFinishedEvent += OnAdFinished;
	}

	void OnDisable () {
		Vungle.onAdFinishedEvent -= OnAdFinished;
	}

	// Use this for initialization
	void Start () {
		Vungle.init(MyGameConstants.VUNGLE_APP_ID, MyGameConstants.VUNGLE_APP_ID_IOS);
	}

	/// <summary>
	/// Without an ad ready, VideoAdManager is asked to try another network.
	/// </summary>
	public void PlayVideo()
	{
		if (Vungle.isAdvertAvailable())
		{
			Vungle.playAd();
		}
		else
		{
			VideoAdManager.ShowVideo_TryAnother("vungle");
		}
	}

	// Coins are granted only for a video watched to the end.
	private void OnAdFinished(bool completedView)
	{
		if (completedView)
		{
			VideoAdManager.giveCoinsForPlayingVideo();
		}
	}
}

/*
 * Handles a top bar's optional back and coin shop buttons. Each click plays the click sound, then
 * either returns to the previous screen or opens the coin shop dialog through the GameManager's
 * screen loader.
 */
using UnityEngine;

public class MyTopBarManager : MonoBehaviour 
{
	public  GameObject BackButton;
	public  GameObject CoinShopButton;
	
	void Awake()
	{
		// Either button may be left unassigned, in which case it gets no handler.
		if(BackButton != null)
		{
			UIEventListener.Get(BackButton).onClick = BackButtonOnClick;
		}
		
		if(CoinShopButton != null)
		{
			UIEventListener.Get(CoinShopButton).onClick = CoinShopButtonOnClick;
		}
	}
	
	void OnEnable()
	{
		
	}
	
	void BackButtonOnClick(GameObject receivedObj)
	{
		GameObject.Find("SoundManager").GetComponent<MySoundManager>().PlaySoundClick();
		
		GameObject.Find("GameManager").GetComponent<MyScreensLoader>().GoBack();		
	}
	
	void CoinShopButtonOnClick(GameObject receivedObj)
	{
		GameObject.Find("SoundManager").GetComponent<MySoundManager>().PlaySoundClick();
		
		GameObject.Find("GameManager").GetComponent<MyScreensLoader>().OpenDialogBox(MyScreensEnum.CoinShopDialogBox);
	}
}

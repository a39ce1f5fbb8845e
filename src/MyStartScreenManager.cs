/*
 * Runs the start screen. Awake attaches click handlers to buttons that must all be assigned, and
 * Start applies the stored sound setting and may open the daily free coin dialog. Navigation goes
 * through the MyScreensLoader on the GameManager object. Clicks play a sound through the
 * SoundManager object, except the mute click. Sound state is a saved volume in which -100 means
 * muted, and the daily reward compares the calendar date saved with the last grant against today.
 */
using UnityEngine;
using System.Globalization;
using System;

public class MyStartScreenManager : MonoBehaviour 
{
	public  GameObject ContinueButton;
	public  GameObject StartButton;
	public  GameObject CoinShopButton;
	public  GameObject SoundOnButton;
	public  GameObject SoundOffButton;
	public  GameObject SelectLanguageButton;
	public  GameObject MoreGamesButton;
	public  MyAppLovinManager AppLovingManager;
	
	void Awake()
	{
		UIEventListener.Get(ContinueButton).onClick 			= ContinueButtonOnClick;
		UIEventListener.Get(StartButton).onClick 				= StartButtonOnClick;
		UIEventListener.Get(CoinShopButton).onClick 			= CoinShopButtonOnClick;
		UIEventListener.Get(SoundOnButton).onClick				= SoundOnButtonOnClick;
		UIEventListener.Get(SoundOffButton).onClick				= SoundOffButtonOnClick;
		UIEventListener.Get(SelectLanguageButton).onClick		= SelectLanguageButtonOnClick;
		UIEventListener.Get(MoreGamesButton).onClick			= MoreGamesButtonOnClick;
	}
	
	
	void ContinueButtonOnClick(GameObject receivedGO)
	{
		GameObject.Find("SoundManager").GetComponent<MySoundManager>().PlaySoundStartClick();
		
		// The returned array holds category, stage and level at indexes 0, 1 and 2; they are saved
		// as the next level to play before the play screen opens.
		int[] currentLoadedValue = MyDatabaseManager.loadLastPlayLevelFromDB();
		
		MyPlayerPrefsManager.saveCategoryToPlay(currentLoadedValue[0]);
		MyPlayerPrefsManager.saveStageToPlay(currentLoadedValue[1]);
		MyPlayerPrefsManager.saveLevelToPlay(currentLoadedValue[2]);
		
		GameObject.Find("GameManager").GetComponent<MyScreensLoader>().OpenSpecificScreen(MyScreensEnum.PlayScreen);
	}
	
	void StartButtonOnClick(GameObject receivedGO)
	{
		GameObject.Find("SoundManager").GetComponent<MySoundManager>().PlaySoundStartClick();
		
		GameObject.Find("GameManager").GetComponent<MyScreensLoader>().OpenSpecificScreen(MyScreensEnum.ChooseCategoryScreen);
	}
	
	void MoreGamesButtonOnClick(GameObject receivedGO)
	{
		GameObject.Find("SoundManager").GetComponent<MySoundManager>().PlaySoundClick();
		
		GameObject.Find("GameManager").GetComponent<MyScreensLoader>().OpenSpecificScreen(MyScreensEnum.InAppAdScreen);
	}
	
	void SelectLanguageButtonOnClick(GameObject receivedGO)
	{
		GameObject.Find("SoundManager").GetComponent<MySoundManager>().PlaySoundClick();
		
		GameObject.Find("GameManager").GetComponent<MyScreensLoader>().OpenDialogBox(MyScreensEnum.SelectLanguageDialogBox);
	}
	
	void Start()
	{
		ApplySoundConfig();
		
		// The check itself grants and saves the coins; the dialog opens only when it returns true.
		if(verifyDailyFreeCoin())
		{
			GameObject.Find("GameManager").GetComponent<MyScreensLoader>().OpenDialogBox(MyScreensEnum.DailyFreeCoinDialogBox);
		}
	}
	
	/// <summary>
	/// Returns true and adds COIN_FREE_PER_DAY when no grant was saved or the saved date is before
	/// today. A saved date after today, as when the device clock was set back, is overwritten with
	/// now and grants nothing. The same day returns false without changes.
	/// </summary>
	bool verifyDailyFreeCoin()
	{
		string format = "ddd dd MMM h:mm tt yyyy";
		
		DateTime vCurrentDateTime;
		DateTime vSavedDateTime;
		
		int vCurrentCoin = MyPlayerPrefsManager.loadCoin();
		
		string vCurrentDateTimeString = System.DateTime.Now.ToString(format,System.Globalization.CultureInfo.InvariantCulture);
		
		// Formatting and then parsing with the same pattern drops the seconds; only .Date is
		// compared below.
		vCurrentDateTime = System.DateTime.ParseExact(vCurrentDateTimeString,format,System.Globalization.CultureInfo.InvariantCulture);		
		
		string vSavedDateTimeString = MyPlayerPrefsManager.loadLastFreeCoinDateTime();
		
		// A missing stored time, as on a first launch, counts as eligible.
		if(vSavedDateTimeString.Equals(string.Empty))
		{
			MyPlayerPrefsManager.saveCoin(vCurrentCoin + MyGameConstants.COIN_FREE_PER_DAY);
			MyPlayerPrefsManager.saveLastFreeCoinDateTime(vCurrentDateTimeString);
			
			return true;	
		}
		else
		{
			vSavedDateTime = System.DateTime.ParseExact(vSavedDateTimeString,format,System.Globalization.CultureInfo.InvariantCulture);
			
			// Only dates are compared, so a grant late one evening and a launch just after
			// midnight qualify even when they are less than 24 hours apart.
			if(vSavedDateTime.Date < vCurrentDateTime.Date)
			{
				MyPlayerPrefsManager.saveCoin(vCurrentCoin + MyGameConstants.COIN_FREE_PER_DAY);
				MyPlayerPrefsManager.saveLastFreeCoinDateTime(vCurrentDateTimeString);
				
				return true;
			}
			else if(vSavedDateTime.Date > vCurrentDateTime.Date)
			{
				MyPlayerPrefsManager.saveLastFreeCoinDateTime(vCurrentDateTimeString);
				
				return false;
			}
		}
		
		return false;
	}
	
	void CoinShopButtonOnClick(GameObject receivedGO)
	{
		GameObject.Find("SoundManager").GetComponent<MySoundManager>().PlaySoundClick();
		
		GameObject.Find("GameManager").GetComponent<MyScreensLoader>().OpenDialogBox(MyScreensEnum.CoinShopDialogBox);
	}
	
	
	void ApplySoundConfig()
	{
		if(IsSoundEnabled())
		{	
			AudioListener.pause = false;
			AudioListener.volume = 1;
			
			SoundOnButton.SetActive(true);
			SoundOffButton.SetActive(false);
		}
		else
		{
			AudioListener.pause = true;
			AudioListener.volume = 0;
			
			SoundOnButton.SetActive(false);
			SoundOffButton.SetActive(true);
		}
	}
	
	/// <summary>
	/// This button is shown while sound is on, so clicking it mutes; -100 is the value
	/// IsSoundEnabled reads as off.
	/// </summary>
	void SoundOnButtonOnClick(GameObject receivedGO)
	{
		AudioListener.pause = true;
		AudioListener.volume = 0;
		
		MyPlayerPrefsManager.saveSoundVolume(-100);
		
		SoundOnButton.SetActive(false);
		SoundOffButton.SetActive(true);
	}
	
	void SoundOffButtonOnClick(GameObject receivedGO)
	{
		AudioListener.pause = false;
		AudioListener.volume = 1;
		
		// Any value other than -100 counts as on.
		MyPlayerPrefsManager.saveSoundVolume(0);
		
		// Played after the listener is unpaused so that the click is audible.
		GameObject.Find("SoundManager").GetComponent<MySoundManager>().PlaySoundClick();
		
		SoundOnButton.SetActive(true);
		SoundOffButton.SetActive(false);
	}
	
	bool IsSoundEnabled()
	{
		// A missing key returns 0, so a fresh install starts with sound on.
		int vSoundValue = PlayerPrefs.GetInt("soundVolume");
		
		if(vSoundValue == -100)
		{
			return false;	
		}
		else
		{
			return true;	
		}
	}
}

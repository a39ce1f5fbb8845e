/*
 * Wires the language dialog's buttons so that one click sets the chosen language for localization,
 * stores it, and returns to the previous screen through the GameManager's screen loader; the close
 * button only goes back. All handlers share the clickDisabled flag. Awake sets it, OnEnable clears
 * it, and each handler sets it again on entry, so only the first click is acted on each time the
 * dialog is enabled. Each handler plays the click sound through the SoundManager object found by
 * name.
 */
using UnityEngine;

public class MySelectLanguageDialogBoxManager : MonoBehaviour 
{
	public  GameObject CloseButton;
	public  GameObject EnglishButton;
	public  GameObject SpanishButton;
	public  GameObject KoreanButton;
	public  GameObject PortugueseButton;
	public  GameObject FrenchButton;
	public  GameObject ItalianButton;
	
	/// <summary>
	/// True while clicks must be ignored; it stops a quick second tap from running a handler and
	/// calling GoBack again.
	/// </summary>
	private bool clickDisabled;
	
	void Awake()
	{
		// Starts blocked so that no click counts before OnEnable runs.
		clickDisabled = true;
		
		// Every button reference is optional; an unassigned one simply gets no handler.
		if(CloseButton != null)
		{
			UIEventListener.Get(CloseButton).onClick = CloseButtonOnClick;
		}
		
		if(EnglishButton != null)
		{
			UIEventListener.Get(EnglishButton).onClick = EnglishButtonOnClick;
		}
		
		if(SpanishButton != null)
		{
			UIEventListener.Get(SpanishButton).onClick = SpanishButtonOnClick;
		}
		
		if(KoreanButton != null)
		{
			UIEventListener.Get(KoreanButton).onClick = KoreanButtonOnClick;
		}
		
		if(PortugueseButton != null)
		{
			UIEventListener.Get(PortugueseButton).onClick = PortugueseButtonOnClick;
		}
		
		if(FrenchButton != null)
		{
			UIEventListener.Get(FrenchButton).onClick = FrenchButtonOnClick;
		}
		
		if(ItalianButton != null)
		{
			UIEventListener.Get(ItalianButton).onClick = ItalianButtonOnClick;
		}
	}
	
	void OnEnable () 
	{
		clickDisabled = false;
	}
	
	void EnglishButtonOnClick(GameObject go)
	{
		if(clickDisabled) 
		{
			return;
		}
		
		clickDisabled = true;
		
		GameObject.Find("SoundManager").GetComponent<MySoundManager>().PlaySoundClick();
		
		// The live localization language switches before the dialog goes back.
		Localization.language = "English";
		
		// Persists the same language name through the prefs manager.
		MyPlayerPrefsManager.saveLanguage("English");
		GameObject.Find("GameManager").GetComponent<MyScreensLoader>().GoBack();
	}
	
	void SpanishButtonOnClick(GameObject go)
	{
		if(clickDisabled) 
		{
			return;
		}
		
		clickDisabled = true;
		
		GameObject.Find("SoundManager").GetComponent<MySoundManager>().PlaySoundClick();
		
		Localization.language = "Spanish";
		
		MyPlayerPrefsManager.saveLanguage("Spanish");
		GameObject.Find("GameManager").GetComponent<MyScreensLoader>().GoBack();
	}
	
	void KoreanButtonOnClick(GameObject go)
	{
		if(clickDisabled) 
		{
			return;
		}
		
		clickDisabled = true;
		
		GameObject.Find("SoundManager").GetComponent<MySoundManager>().PlaySoundClick();
		
		Localization.language = "Korean";
		
		MyPlayerPrefsManager.saveLanguage("Korean");
		GameObject.Find("GameManager").GetComponent<MyScreensLoader>().GoBack();
	}

	void PortugueseButtonOnClick(GameObject go)
	{
		if(clickDisabled) 
		{
			return;
		}
		
		clickDisabled = true;
		
		GameObject.Find("SoundManager").GetComponent<MySoundManager>().PlaySoundClick();
		
		Localization.language = "Portuguese";
		
		MyPlayerPrefsManager.saveLanguage("Portuguese");
		GameObject.Find("GameManager").GetComponent<MyScreensLoader>().GoBack();
	}
	
	void FrenchButtonOnClick(GameObject go)
	{
		if(clickDisabled) 
		{
			return;
		}
		
		clickDisabled = true;
		
		GameObject.Find("SoundManager").GetComponent<MySoundManager>().PlaySoundClick();
		
		Localization.language = "French";
		
		MyPlayerPrefsManager.saveLanguage("French");
		GameObject.Find("GameManager").GetComponent<MyScreensLoader>().GoBack();
	}
	
	void ItalianButtonOnClick(GameObject go)
	{
		if(clickDisabled) 
		{
			return;
		}
		
		clickDisabled = true;
		
		GameObject.Find("SoundManager").GetComponent<MySoundManager>().PlaySoundClick();
		
		Localization.language = "Italian";
		
		MyPlayerPrefsManager.saveLanguage("Italian");
		GameObject.Find("GameManager").GetComponent<MyScreensLoader>().GoBack();
	}
	
	void CloseButtonOnClick(GameObject go)
	{
		if(clickDisabled) 
		{
			return;
		}
		
		clickDisabled = true;
		
		GameObject.Find("SoundManager").GetComponent<MySoundManager>().PlaySoundClick();
		
		// Closing leaves the current language untouched.
		GameObject.Find("GameManager").GetComponent<MyScreensLoader>().GoBack();
	}
}

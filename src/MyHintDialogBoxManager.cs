/*
 * Runs the hint confirm dialog. Setting HintType shows one of three icons, and TitleText and
 * MessageText push their text into the labels. OK and Cancel each play a click sound, go back one
 * screen, and then pass true or false to dialogBoxDelegate. clickDisabled lets only the first
 * click through after each enable, so a double tap cannot go back twice or call the delegate
 * twice.
 */
using UnityEngine;

public class MyHintDialogBoxManager : MonoBehaviour {

	// *****************************************************
	// Objects
	// *****************************************************
	public UISprite SolveHintIcon;
	public UISprite ShowLetterHintIcon;
	public UISprite RemoveLetterHintIcon;

	public UILabel UILabelTitle;
	public UILabel UILabelMessage;


	// *****************************************************
	// Button Objects
	// *****************************************************
	public GameObject OkButton;
	public GameObject CancelButton;

	// *****************************************************
	// Variables
	// *****************************************************
	private MyHintEnum _HintType;

	private string _TitleText;

	private string _MessageText;

	/// <summary>
	/// True from Awake until OnEnable, and again after the first click. OnEnable clears it each
	/// time the dialog is shown.
	/// </summary>
	private bool clickDisabled;


	// *****************************************************
	// Delegate
	// *****************************************************
	public delegate void DialogBoxResultDelegate(bool response);
	/// <summary>
	/// Set by whoever opens the dialog and called after GoBack. When it is null, the buttons only
	/// go back.
	/// </summary>
	public DialogBoxResultDelegate dialogBoxDelegate;

	// *****************************************************
	// Get and Set
	// *****************************************************
	public MyHintEnum HintType{
		get{return _HintType;}
		set{
			_HintType = value;

			// A value outside these three cases is stored, but the icons stay as they were.
			switch(_HintType){
			case MyHintEnum.HINT_SOLVE_QUESTION:
				SolveHintIcon.enabled = true;
				ShowLetterHintIcon.enabled = false;
				RemoveLetterHintIcon.enabled = false;
				break;
			case MyHintEnum.HINT_SHOW_LETTER:
				SolveHintIcon.enabled = false;
				ShowLetterHintIcon.enabled = true;
				RemoveLetterHintIcon.enabled = false;
				break;
			case MyHintEnum.HINT_REMOVE_LETTER:
				SolveHintIcon.enabled = false;
				ShowLetterHintIcon.enabled = false;
				RemoveLetterHintIcon.enabled = true;
				break;
			}
		}
	}

	public string TitleText{
		get{return _TitleText;}
		set{
			_TitleText = value;
			UILabelTitle.text = _TitleText;
		}
	}

	public string MessageText{
		get{return _MessageText;}
		set{
			_MessageText = value;
			UILabelMessage.text = _MessageText;
		}
	}



	// --- Awake ---
	void Awake () {
		clickDisabled = true;

		if(OkButton != null){
			UIEventListener.Get(OkButton).onClick = OkButtonOnClick;
		}

		if(CancelButton != null){
			UIEventListener.Get(CancelButton).onClick = CancelButtonOnClick;
		}
	}

	// OnEnable
	void OnEnable () {
		clickDisabled = false;
	}

	// Ok Button is clicked
	private void OkButtonOnClick(GameObject go){
		if(clickDisabled) return;

		clickDisabled = true;

		// Play Sound
		GameObject.Find("SoundManager").GetComponent<MySoundManager>().PlaySoundClick();

		// Go Back
		GameObject.Find("GameManager").GetComponent<MyScreensLoader>().GoBack();

		if(dialogBoxDelegate != null){
			dialogBoxDelegate(true);
		}
	}

	// Cancel Button is clicked
	private void CancelButtonOnClick(GameObject go){
		if(clickDisabled) return;

		clickDisabled = true;

		// Play Sound
		GameObject.Find("SoundManager").GetComponent<MySoundManager>().PlaySoundClick();
		
		// Go Back
		GameObject.Find("GameManager").GetComponent<MyScreensLoader>().GoBack();

		if(dialogBoxDelegate != null){
			dialogBoxDelegate(false);
		}
	}

}

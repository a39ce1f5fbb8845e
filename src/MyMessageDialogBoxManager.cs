/*
 * Shows a message box whose close button is wired in Awake. On click it plays a sound, asks the
 * screen loader to go back and then calls the optional delegate.
 */
using UnityEngine;

public class MyMessageDialogBoxManager : MonoBehaviour 
{
	private string _MessageText;
	public string MessageText 
	{ 
		get 
		{ 
			return _MessageText; 
		} 
		set 
		{ 
			_MessageText = value;
			this.UILabelMessage.text = _MessageText;
		}
	}
	
	public GameObject CloseButton;
	public UILabel UILabelMessage;

	private bool clickDisabled;
	public DialogBoxResultDelegate dialogBoxDelegate;
	public delegate void DialogBoxResultDelegate();
	
	void Awake() 
	{
		// Clicks are ignored until OnEnable clears this flag. The first accepted click sets it
		// again, so a double click runs the close path only once per enable.
		this.clickDisabled = true;
		if (this.CloseButton != null)
		{
			UIEventListener.Get(this.CloseButton).onClick = this.CloseButtonOnClick;
		}
	}
	
	void OnEnable() 
	{
		this.clickDisabled = false;
	}

	private void CloseButtonOnClick(GameObject go) 
	{
		if (this.clickDisabled)
		{
			return;
		}
		
		this.clickDisabled = true;
		GameObject.Find("SoundManager").GetComponent<MySoundManager>().PlaySoundClick();
		GameObject.Find("GameManager").GetComponent<MyScreensLoader>().GoBack();
		
		if (this.dialogBoxDelegate != null)
		{
			this.dialogBoxDelegate();
		}
	}
}

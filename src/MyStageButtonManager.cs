/*
 * Drives one stage button's display. Assigning a property stores the value and pushes it to the
 * matching NGUI widget at once, so callers only set properties and never refresh the UI
 * themselves.
 */
using UnityEngine;

public class MyStageButtonManager : MonoBehaviour 
{
	private string _StageText;
	private float _StageProgressValue;
	private string _StageProgressBarText;
	private bool _Solved;
	
	public UISprite checkLockImage;
	public UILabel  progressBarText;
	
	/// <summary>
	/// Write-only: true shows the check/lock sprite and false hides it.
	/// </summary>
	public bool Solved
	{
		set
		{
			_Solved = value;
			ChangeSolved();
		}
	}
	
	public string StageText
	{
		get
		{
			return _StageText;
		}
		
		set
		{
			_StageText = value;
			ChangeStageText();
		}
	}
	
	public float StageProgressValue
	{
		get
		{
			return _StageProgressValue;
		}
		
		set
		{
			_StageProgressValue = value;
			ChangeProgressValue();
		}
	}
	
	public string StageProgressBarText
	{
		get
		{
			return _StageProgressBarText;
		}
		
		set
		{
			_StageProgressBarText = value;
			ChangeProgressBarText();
		}
	}
	
	private void ChangeStageText()
	{
		// Writes to the first UILabel found on this object or its children.
		gameObject.GetComponentInChildren<UILabel>().text = _StageText;
	}
	
	private void ChangeProgressValue()
	{
		// NGUI slider values run from 0 to 1, so callers pass a fraction.
		gameObject.GetComponentInChildren<UISlider>().value = _StageProgressValue;
	}
	
	private void ChangeProgressBarText()
	{
		progressBarText.text = _StageProgressBarText;		
	}
	
	private void ChangeSolved()
	{
		if(_Solved)
		{
			checkLockImage.enabled = true;			
		}
		else
		{
			checkLockImage.enabled = false;
		}
	}
}

/*
 * Represents one option button whose state setter immediately updates its look. Hint states
 * disable the button or shrink it away, while the selected states show it enabled. Move tweens the
 * button toward a named transform under the play screen, and Popup scales it in from zero. reset
 * clears the fields for reuse.
 */
using UnityEngine;
using System.Collections;

public class MyOptionButton : MonoBehaviour 
{
	public string id;

	private MyOptionStatesEnum _state;
	[HideInInspector]
	public MyOptionStatesEnum state 
	{
		get 
		{
			return _state;
		} 
		set 
		{
			_state = value;
			this.ChangeState();
		}
	}

	public string destinationWhenMove;

	public string text = string.Empty;
	
	/// <summary>
	/// HINT_SHOW_LETTER keeps the button visible but not clickable. HINT_REMOVE_LETTER leaves it
	/// active and only tweens its scale to zero. SELECTED and NONSELECTED look the same here and
	/// differ only in the stored value.
	/// </summary>
	private void ChangeState() 
	{
		switch (this._state) 
		{
			case MyOptionStatesEnum.HINT_SHOW_LETTER:
				this.gameObject.SetActive(true);
				this.gameObject.GetComponentInChildren<UIButton>().isEnabled = false;
				break;
			case MyOptionStatesEnum.HINT_REMOVE_LETTER:
				StartCoroutine(this.Desactivate());
				break;
			case MyOptionStatesEnum.NONSELECTED:
				this.gameObject.SetActive(true);
				this.gameObject.GetComponentInChildren<UIButton>().isEnabled = true;
				break;
			case MyOptionStatesEnum.SELECTED:
				this.gameObject.SetActive(true);
				this.gameObject.GetComponentInChildren<UIButton>().isEnabled = true;
				break;
		}
	}
	
	public void reset() 
	{
		this.id = string.Empty;
		// Writes the backing field directly, so ChangeState does not run. The button's active
		// state, enabled flag and scale stay as they were.
		this._state = MyOptionStatesEnum.NONSELECTED;
		this.text = string.Empty;
		this.destinationWhenMove = string.Empty;
	}

	IEnumerator Desactivate()
	{
		TweenScale animation = TweenScale.Begin(this.gameObject, 0.3f, new Vector3(0, 0, 0));
		animation.style = UITweener.Style.Once;
		animation.delay = 0.01f;
		animation.Play(true);

		yield return new WaitForSeconds (0.3f);
	}

	public bool isSELECTED() 
	{
		if (this.state == MyOptionStatesEnum.SELECTED) 
		{
			return true;
		}

		return false;
	}

	public bool isNONSELECTED() 
	{
		if (this.state == MyOptionStatesEnum.NONSELECTED) 
		{
			return true;
		}
		
		return false;
	}

	IEnumerator Move()
	{
		string pathPlayScreen = "/UI Root/Camera/PlayScreen";
		GameObject playScreen = GameObject.Find(pathPlayScreen);

		Transform[] children = playScreen.GetComponentsInChildren<Transform>();
		foreach (Transform child in children) {
			if (child.name == this.destinationWhenMove) {

				TweenTransform tween = TweenTransform.Begin(this.gameObject, 0.3f, this.gameObject.transform, child.transform);
				tween.delay = 0.01f;
				tween.Play(true);

				break;
			}
		}
		
		yield return new WaitForSeconds (0.3f);
	}

	public void Move(float tweenSpeed)
	{
		string pathPlayScreen = "/UI Root/Camera/PlayScreen";
		GameObject playScreen = GameObject.Find(pathPlayScreen);
		
		// Takes the first transform under PlayScreen, PlayScreen itself included, whose name
		// equals destinationWhenMove. If nothing matches, no tween starts.
		Transform[] children = playScreen.GetComponentsInChildren<Transform>();
		foreach (Transform child in children) 
		{
			if (child.name == this.destinationWhenMove) 
			{
				TweenTransform tween = TweenTransform.Begin(this.gameObject, tweenSpeed, this.gameObject.transform, child.transform);
				tween.delay = 0.01f;
				tween.Play(true);
				
				break;
			}
		}
	}
	
	public void Popup(float tweenSpeed, float tweenDelay)
	{
		// The zero-duration tween sets the scale to zero first. The second tween then grows it to
		// full size after tweenDelay seconds.
		TweenScale tween1 = TweenScale.Begin(this.gameObject, 0, new Vector3(0, 0, 0));
		TweenScale tween2 = TweenScale.Begin(this.gameObject, tweenSpeed, new Vector3(1, 1, 1));
		tween2.delay = tweenDelay;
		tween2.Play(true);
	}
}

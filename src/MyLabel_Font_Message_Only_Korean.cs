/*
 * Applies the Korean message font, its material and the Bold style to the sibling UILabel on
 * enable and on OnLocalize, whatever the language. It then moves the label to its Awake-time y
 * plus the Korean offset.
 */
using UnityEngine;

[RequireComponent(typeof(UILabel))]
public class MyLabel_Font_Message_Only_Korean : MonoBehaviour
{
	public bool Bold;

	private float initialY;

	void Awake()
	{
		this.initialY = this.gameObject.transform.localPosition.y;
	}

	void OnEnable ()
	{
		UILabel label = this.gameObject.GetComponent<UILabel>();
		
		Font FONT_MESSAGE = Resources.Load(MyGameConstants.FONT_MESSAGE_KOREAN, typeof(Font)) as Font;
		Material FONT_MESSAGE_MATERIAL = Resources.Load(MyGameConstants.FONT_MESSAGE_KOREAN+"/Font Material", typeof(Material)) as Material;
		
		label.trueTypeFont = FONT_MESSAGE;
		label.material = FONT_MESSAGE_MATERIAL;
		if (this.Bold){
			label.fontStyle = FontStyle.Bold;
		} else {
			label.fontStyle = FontStyle.Normal;
		}
		// Built from initialY rather than the current y, so repeated calls leave the position
		// unchanged. z is set to 0.
		label.transform.localPosition = new Vector3(label.transform.localPosition.x, initialY + MyGameConstants.FONT_MESSAGE_KOREAN_Y_CHANGE, 0);
	}
	
	void OnLocalize()
	{
		this.OnEnable();
	}
}

/*
 * Applies the message font, its material and the Bold style to the sibling UILabel when the object
 * is enabled or receives OnLocalize. Korean resources are used when the current language is
 * Korean, and Latin ones otherwise. The label's local y is rebuilt from the value captured in
 * Awake: Korean adds a fixed offset, and other languages restore the original height.
 */
using UnityEngine;

[RequireComponent(typeof(UILabel))]
public class MyLabel_Font_Message : MonoBehaviour
{
	public bool Bold;

	private float initialY;

	void Awake()
	{
		// Stored once so that later OnEnable calls start from the original y instead of
		// compounding. With y 10 and an offset of 2, every Korean pass yields 12.
		this.initialY = this.gameObject.GetComponent<UILabel>().transform.localPosition.y;
	}

	void OnEnable ()
	{
		UILabel label = this.gameObject.GetComponent<UILabel>();
		
		if (Localization.language.Equals("Korean"))
		{
			Font FONT_MESSAGE = Resources.Load(MyGameConstants.FONT_MESSAGE_KOREAN, typeof(Font)) as Font;
			// The material is loaded from a child named Font Material under the font's resource
			// path.
			Material FONT_MESSAGE_MATERIAL = Resources.Load(MyGameConstants.FONT_MESSAGE_KOREAN+"/Font Material", typeof(Material)) as Material;
			
			label.trueTypeFont = FONT_MESSAGE;
			label.material = FONT_MESSAGE_MATERIAL;
			if (this.Bold){
				label.fontStyle = FontStyle.Bold;
			} else {
				label.fontStyle = FontStyle.Normal;
			}
			label.transform.localPosition = new Vector3(label.transform.localPosition.x, initialY + MyGameConstants.FONT_MESSAGE_KOREAN_Y_CHANGE, 0);
		}
		else
		{
			Font FONT_MESSAGE = Resources.Load(MyGameConstants.FONT_MESSAGE_LATIN, typeof(Font)) as Font;
			Material FONT_MESSAGE_MATERIAL = Resources.Load(MyGameConstants.FONT_MESSAGE_LATIN+"/Font Material", typeof(Material)) as Material;
			
			label.trueTypeFont = FONT_MESSAGE;
			label.material = FONT_MESSAGE_MATERIAL;
			if (this.Bold){
				label.fontStyle = FontStyle.Bold;
			} else {
				label.fontStyle = FontStyle.Normal;
			}
			label.transform.localPosition = new Vector3(label.transform.localPosition.x, initialY, 0);
		}
	}
	
	void OnLocalize()
	{
		this.OnEnable();
	}
}

/*
 * Applies the Latin message font, its material and the Bold style to the sibling UILabel on enable
 * and on OnLocalize, regardless of language. Unlike the other label font components, it leaves the
 * label's position alone.
 */
using UnityEngine;

[RequireComponent(typeof(UILabel))]
public class MyLabel_Font_Message_Only_Latin : MonoBehaviour
{
	public bool Bold;

	void OnEnable ()
	{
		UILabel label = this.gameObject.GetComponent<UILabel>();
		
		Font FONT_MESSAGE = Resources.Load(MyGameConstants.FONT_MESSAGE_LATIN, typeof(Font)) as Font;
		Material FONT_MESSAGE_MATERIAL = Resources.Load(MyGameConstants.FONT_MESSAGE_LATIN+"/Font Material", typeof(Material)) as Material;
		
		label.trueTypeFont = FONT_MESSAGE;
		label.material = FONT_MESSAGE_MATERIAL;
		if (this.Bold){
			label.fontStyle = FontStyle.Bold;
		} else {
			label.fontStyle = FontStyle.Normal;
		}
	}
	
	void OnLocalize()
	{
		this.OnEnable();
	}
}

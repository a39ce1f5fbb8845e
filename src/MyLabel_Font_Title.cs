/*
 * Uses the same language switch as the other label font components, but with the title font
 * resources. Korean loads the Korean title font and material and shifts the label by the Korean
 * title offset. Any other language loads the Latin title font at the original y.
 */
using UnityEngine;

[RequireComponent(typeof(UILabel))]
public class MyLabel_Font_Title : MonoBehaviour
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
		
		if (Localization.language.Equals("Korean"))
		{
			Font FONT_TITLE = Resources.Load(MyGameConstants.FONT_TITLE_KOREAN, typeof(Font)) as Font;
			// The material is expected in a child named Font Material under the font's resource
			// path. Both loads run on every enable.
			Material FONT_TITLE_MATERIAL = Resources.Load(MyGameConstants.FONT_TITLE_KOREAN+"/Font Material", typeof(Material)) as Material;
			
			label.trueTypeFont = FONT_TITLE;
			label.material = FONT_TITLE_MATERIAL;
			if (this.Bold){
				label.fontStyle = FontStyle.Bold;
			} else {
				label.fontStyle = FontStyle.Normal;
			}
			label.transform.localPosition = new Vector3(label.transform.localPosition.x, initialY + MyGameConstants.FONT_TITLE_KOREAN_Y_CHANGE, 0);
		}
		else
		{
			Font FONT_TITLE = Resources.Load(MyGameConstants.FONT_TITLE_LATIN, typeof(Font)) as Font;
			Material FONT_TITLE_MATERIAL = Resources.Load(MyGameConstants.FONT_TITLE_LATIN+"/Font Material", typeof(Material)) as Material;
			
			label.trueTypeFont = FONT_TITLE;
			label.material = FONT_TITLE_MATERIAL;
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

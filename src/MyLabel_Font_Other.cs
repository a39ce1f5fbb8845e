/*
 * Picks the Korean or Latin "other" font and material for the sibling UILabel from the current
 * language. This happens each time the object is enabled or OnLocalize arrives. It sets bold or
 * normal style and places the label at its Awake-time y, adding an offset only for Korean.
 */
using UnityEngine;

[RequireComponent(typeof(UILabel))]
public class MyLabel_Font_Other : MonoBehaviour
{
	public bool Bold;

	private float initialY;

	void Awake()
	{
		// Stored once, because each OnEnable derives y from this value. Switching languages back
		// and forth therefore returns the label to its original height.
		this.initialY = this.gameObject.transform.localPosition.y;
	}

	void OnEnable ()
	{
		UILabel label = this.gameObject.GetComponent<UILabel>();
		
		if (Localization.language.Equals("Korean"))
		{
			Font FONT_OTHER = Resources.Load(MyGameConstants.FONT_OTHER_KOREAN, typeof(Font)) as Font;
			Material FONT_OTHER_MATERIAL = Resources.Load(MyGameConstants.FONT_OTHER_KOREAN+"/Font Material", typeof(Material)) as Material;
			
			label.trueTypeFont = FONT_OTHER;
			label.material = FONT_OTHER_MATERIAL;
			if (this.Bold){
				label.fontStyle = FontStyle.Bold;
			} else {
				label.fontStyle = FontStyle.Normal;
			}
			label.transform.localPosition = new Vector3(label.transform.localPosition.x, initialY + MyGameConstants.FONT_OTHER_KOREAN_Y_CHANGE, 0);
		}
		else
		{
			Font FONT_OTHER = Resources.Load(MyGameConstants.FONT_OTHER_LATIN, typeof(Font)) as Font;
			Material FONT_OTHER_MATERIAL = Resources.Load(MyGameConstants.FONT_OTHER_LATIN+"/Font Material", typeof(Material)) as Material;
			
			label.trueTypeFont = FONT_OTHER;
			label.material = FONT_OTHER_MATERIAL;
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

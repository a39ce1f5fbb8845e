using UnityEngine;

[RequireComponent(typeof(UILabel))]
public class MyLabel_Font_Message_Only_Latin : MonoBehaviour
{
	public bool Bold;

	void OnEnable ()
	{
		UILabel distanceLabel = this.gameObject.GetComponent<UILabel>();
		
		Font FONT_MESSAGE = Resources.Load(MyGameConstants.FONT_MESSAGE_LATIN, typeof(Font)) as Font;
		Material FONT_MESSAGE_MATERIAL = Resources.Load(MyGameConstants.FONT_MESSAGE_LATIN+"/Font Material", typeof(Material)) as Material;
		
		distanceLabel.trueTypeFont = FONT_MESSAGE;
		distanceLabel.material = FONT_MESSAGE_MATERIAL;
		if (this.Bold){
			distanceLabel.fontStyle = FontStyle.Bold;
		} else {
			distanceLabel.fontStyle = FontStyle.Normal;
		}
	}
	
	void OnLocalize()
	{
		this.OnEnable();
	}
}

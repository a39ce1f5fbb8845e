using UnityEngine;

// Stand-in for NGUI's UILabel.
public class UILabel : UIWidget
{
	public string text;
	public Font trueTypeFont;
	public Material material;
	public FontStyle fontStyle;
}

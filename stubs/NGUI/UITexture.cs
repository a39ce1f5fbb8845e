using UnityEngine;

// Stand-in for NGUI's UITexture.
public class UITexture : UIWidget
{
	public Texture mainTexture;
}

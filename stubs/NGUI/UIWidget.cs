using UnityEngine;

// Stand-in for NGUI's UIWidget: a drawn element's size.
public class UIWidget : MonoBehaviour
{
	public int width = 100;
	public int height = 100;
}

using UnityEngine;

// Stand-in for NGUI's UIScrollBar.
public class UIScrollBar : MonoBehaviour
{
	public float value;
}

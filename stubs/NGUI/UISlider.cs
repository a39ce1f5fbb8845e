using UnityEngine;

// Stand-in for NGUI's UISlider.
public class UISlider : MonoBehaviour
{
	public float value;
}

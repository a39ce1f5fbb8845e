using UnityEngine;

// Stand-in for NGUI's UIButton: a disabled button takes no clicks.
public class UIButton : MonoBehaviour
{
	public bool isEnabled = true;
}

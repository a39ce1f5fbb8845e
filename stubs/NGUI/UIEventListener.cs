using UnityEngine;

// Stand-in for NGUI's UIEventListener: a click ("OnClick" sent to the object) reaches onClick, unless
// the object's UIButton is disabled.
public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);

	public VoidDelegate onClick;

	void OnClick()
	{
		UIButton button = gameObject.GetComponent<UIButton>();
		if (onClick != null && (button == null || button.isEnabled)) onClick(gameObject);
	}

	public static UIEventListener Get(GameObject go)
	{
		return go.GetComponent<UIEventListener>() ?? go.AddComponent<UIEventListener>();
	}
}

using UnityEngine;

// Stand-in for NGUI's UITweener. Nothing animates here: Begin puts the object at the tween's end.
public class UITweener : MonoBehaviour
{
	public enum Style
	{
		Once
	}

	public Style style;
	public float delay;

	public void Play(bool forward)
	{
	}

	protected static T Begin<T>(GameObject go) where T : UITweener
	{
		return go.GetComponent<T>() ?? go.AddComponent<T>();
	}
}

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
	public float duration;

	public void Play(bool forward)
	{
	}

	protected static T Begin<T>(GameObject go, float duration) where T : UITweener
	{
		T tween = go.GetComponent<T>() ?? go.AddComponent<T>();
		tween.duration = duration;
		return tween;
	}
}

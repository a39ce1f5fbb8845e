using UnityEngine;

// Stand-in for NGUI's TweenScale (see UITweener).
public class TweenScale : UITweener
{
	public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
	{
		go.transform.localScale = scale;
		return Begin<TweenScale>(go);
	}
}

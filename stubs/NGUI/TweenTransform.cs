/*
 * Unlike NGUI's animated tween, this jumps to the target at once and ignores duration and from.
 */
using UnityEngine;

// Stand-in for NGUI's TweenTransform (see UITweener).
public class TweenTransform : UITweener
{
	public static TweenTransform Begin(GameObject go, float duration, Transform from, Transform to)
	{
		go.transform.position = to.position;
		go.transform.rotation = to.rotation;
		go.transform.localScale = to.localScale;
		return Begin<TweenTransform>(go);
	}
}

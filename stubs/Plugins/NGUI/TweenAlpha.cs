// Stand-in for NGUI's TweenAlpha: tweens the alpha of the widget or panel on the same object.
using UnityEngine;

public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	UIRect mRect;

	public float value
	{
		get { UIRect r = Rect(); return r != null ? r.alpha : 1f; }
		set { UIRect r = Rect(); if (r != null) r.alpha = value; }
	}

	UIRect Rect()
	{
		if (mRect == null) mRect = GetComponent<UIRect>();
		return mRect;
	}

	protected override void Sample(float factor) { value = from + (to - from) * factor; }
}

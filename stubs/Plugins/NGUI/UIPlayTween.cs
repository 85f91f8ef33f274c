// Stand-in for NGUI's UIPlayTween: Play starts the tweens of its tweenGroup on tweenTarget (and its
// children if includeChildren), from the start if resetOnPlay, and runs onFinished once all have ended.
using System.Collections.Generic;
using UnityEngine;

public class UIPlayTween : MonoBehaviour
{
	public GameObject tweenTarget;
	public int tweenGroup = 0;
	public bool includeChildren = false;
	public bool resetOnPlay = false;
	public List<EventDelegate> onFinished = new List<EventDelegate>();

	readonly List<UITweener> mPlaying = new List<UITweener>();

	public void Play(bool forward)
	{
		GameObject go = tweenTarget != null ? tweenTarget : gameObject;
		UITweener[] tweens = includeChildren ? go.GetComponentsInChildren<UITweener>(true) : go.GetComponents<UITweener>();
		mPlaying.Clear();
		foreach (UITweener tw in tweens)
		{
			if (tw.tweenGroup != tweenGroup) continue;
			tw.Play(forward);
			if (resetOnPlay) tw.ResetToBeginning();
			mPlaying.Add(tw);
		}
	}

	void Update()
	{
		if (mPlaying.Count == 0) return;
		foreach (UITweener tw in mPlaying)
			if (tw != null && tw.enabled && tw.gameObject.activeInHierarchy) return;
		mPlaying.Clear();
		EventDelegate.Execute(onFinished);
	}
}

using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Plays the clips of an Animation by state: each state maps to a clip named after it in lower case
/// (Run plays "run"), and a state can be pointed at another clip with UpdateOneAnimName.
/// </summary>
public class AnimManagerBase : MonoBehaviour
{
	public enum EnAnimState
	{
		None,
		Stand,
		StandBy,
		StandBy_1,
		StandBy_2,
		StandBy_3,
		StandBy_4,
		Run,
		Run_2,
		Run_3,
		Run_4,
		Jump,
		Jump_2,
		Jump_3,
		Roll_1,
		MoveLeft,
		MoveRight,
		Die_1,
		Die_2,
		Die_3,
		Die_4,
		Die_5,
		Die_6,
		Die_7,
		Die_8,
		Fly_1,
		Fly_2,
		Fly_3,
		Block_1,
		Block_2,
		Block_8,
		Block_9,
		Block_10,
		Attack_1,
		Attack_2,
		Beaten_1,
		Recover,
	}

	public class AnimInfo
	{
		public string animName;
	}

	private Dictionary<EnAnimState, AnimInfo> animDic = new Dictionary<EnAnimState, AnimInfo>();
	private Animation anim;

	// Finds the Animation on this object or below it and maps every state that has a clip.
	protected virtual void Awake()
	{
		anim = animation != null ? animation : GetComponentInChildren<Animation>();
		animDic.Clear();
		if (anim == null)
			return;
		foreach (EnAnimState state in Enum.GetValues(typeof(EnAnimState)))
		{
			string clip = state.ToString().ToLower();
			if (state != EnAnimState.None && anim[clip] != null)
				animDic[state] = new AnimInfo { animName = clip };
		}
	}

	protected virtual void OnTriggerEnter(Collider other)
	{
	}

	public Dictionary<EnAnimState, AnimInfo> GetAnimDictionary()
	{
		return animDic;
	}

	private AnimationState GetState(EnAnimState state)
	{
		AnimInfo info;
		if (anim == null || !animDic.TryGetValue(state, out info))
			return null;
		return anim[info.animName];
	}

	public void UpdateOneAnimName(EnAnimState state, string animName)
	{
		AnimInfo info;
		if (animDic.TryGetValue(state, out info))
			info.animName = animName;
		else
			animDic[state] = new AnimInfo { animName = animName };
	}

	public void UpdateOneAnimMode(EnAnimState state, WrapMode mode)
	{
		AnimationState s = GetState(state);
		if (s != null)
			s.wrapMode = mode;
	}

	public virtual void CrossFade(EnAnimState state)
	{
		AnimationState s = GetState(state);
		if (s != null)
			anim.CrossFade(s.name);
	}

	// Fades into first (None keeps what plays) and queues next at the given speed.
	public void CrossFadeQueue(EnAnimState first, EnAnimState next, float speed)
	{
		if (first != EnAnimState.None)
			CrossFade(first);
		Queue(next, speed);
	}

	public void CrossFadeQueue(float fadeLength, EnAnimState first, EnAnimState next, float speed)
	{
		CrossFadeQueue(first, next, speed);
	}

	// Plays first at once (None keeps what plays) and queues next at the given speed.
	public void PlayFadeQueue(EnAnimState first, EnAnimState next, float speed)
	{
		if (first != EnAnimState.None)
			Play(first, 0f);
		Queue(next, speed);
	}

	private void Queue(EnAnimState next, float speed)
	{
		AnimationState s = GetState(next);
		if (s == null)
			return;
		s.speed = speed == 0f ? 1f : speed;
		anim.CrossFadeQueued(s.name);
	}

	// Plays the state from its start; a speed of 0 plays at normal speed.
	public void Play(EnAnimState state, float speed)
	{
		AnimationState s = GetState(state);
		if (s == null)
			return;
		s.speed = speed == 0f ? 1f : speed;
		anim.Play(s.name);
	}

	public bool IsPlaying(EnAnimState state)
	{
		AnimationState s = GetState(state);
		return s != null && anim.IsPlaying(s.name);
	}

	public void StopAndCrossFade(EnAnimState state)
	{
		if (anim != null)
			anim.Stop();
		CrossFade(state);
	}

	public void StopCurrentAnim(EnAnimState state)
	{
		AnimationState s = GetState(state);
		if (s != null)
			anim.Stop(s.name);
	}
}

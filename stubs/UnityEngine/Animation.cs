// Stand-in for the Unity engine's Animation, kept plain: named clips (1 s long unless the prefab gives
// "name:length" in clips=...), Play, CrossFade, CrossFadeQueued, Stop, IsPlaying, this["clip"] with wrapMode and
// speed; time advances each frame and a clip that plays once stops at its end, then the queue goes on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
	public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
	public enum PlayMode { StopSameLayer = 0, StopAll = 4 }
	public enum QueueMode { CompleteOthers = 0, PlayNow = 2 }

	public class AnimationClip : Object
	{
		public float length { get; set; }
		public WrapMode wrapMode { get; set; }
	}

	public class AnimationState
	{
		public string name { get; internal set; }
		public AnimationClip clip { get; internal set; }
		public float length { get { return clip.length; } }
		public float speed { get; set; }
		public float time { get; set; }
		public float weight { get; set; }
		public bool enabled { get; set; }
		public int layer { get; set; }
		public WrapMode wrapMode { get; set; }
	}

	public class Animation : Behaviour, IEnumerable
	{
		/// <summary>The clips, as the prefab lists them: "name" or "name:length".</summary>
		[SerializeField] string[] clips = new string[0];
		[SerializeField] bool m_PlayAutomatically = true;
		[SerializeField] WrapMode m_WrapMode = WrapMode.Default;
		Dictionary<string, AnimationState> states;
		readonly List<string> queue = new List<string>();
		string current;

		public bool playAutomatically { get { return m_PlayAutomatically; } set { m_PlayAutomatically = value; } }
		public WrapMode wrapMode { get { return m_WrapMode; } set { m_WrapMode = value; } }

		Dictionary<string, AnimationState> States
		{
			get
			{
				if (states != null) return states;
				states = new Dictionary<string, AnimationState>();
				foreach (string entry in clips)
				{
					string[] parts = entry.Split(':');
					float length = parts.Length > 1 ? float.Parse(parts[1], CultureInfo.InvariantCulture) : 1f;
					AddClip(new AnimationClip { name = parts[0], length = length }, parts[0]);
				}
				return states;
			}
		}

		public AnimationClip clip
		{
			get { AnimationState s = First(); return s == null ? null : s.clip; }
			// Setting this only adds the clip under its name, and the getter still gives the first
			// state's clip, unlike Unity, where the clip that is set becomes the default one.
			set { if (value != null) AddClip(value, value.name); }
		}

		public AnimationState this[string name]
		{
			get { AnimationState s; return States.TryGetValue(name, out s) ? s : null; }
		}

		public IEnumerator GetEnumerator() { return new List<AnimationState>(States.Values).GetEnumerator(); }

		public void AddClip(AnimationClip clip, string newName)
		{
			States[newName] = new AnimationState { name = newName, clip = clip, speed = 1f, weight = 1f, wrapMode = clip.wrapMode };
		}

		public bool isPlaying { get { return current != null; } }

		public bool IsPlaying(string name) { return current == name; }

		public bool Play() { AnimationState s = First(); return s != null && Play(s.name); }

		public bool Play(string animation) { return Play(animation, PlayMode.StopSameLayer); }

		/// <summary>
		/// The mode is ignored and the playing clip always stops, unlike Unity's StopSameLayer,
		/// which leaves clips on other layers playing.
		/// </summary>
		public bool Play(string animation, PlayMode mode)
		{
			AnimationState s = this[animation];
			if (s == null) return false;
			queue.Clear();
			Start(s);
			return true;
		}

		/// <summary>
		/// No fade: these switch at once, unlike Unity, which blends over fadeLength.
		/// </summary>
		public void CrossFade(string animation) { Play(animation); }
		public void CrossFade(string animation, float fadeLength) { Play(animation); }
		public void CrossFade(string animation, float fadeLength, PlayMode mode) { Play(animation); }

		public AnimationState CrossFadeQueued(string animation) { return PlayQueued(animation, QueueMode.CompleteOthers); }
		public AnimationState CrossFadeQueued(string animation, float fadeLength) { return PlayQueued(animation, QueueMode.CompleteOthers); }
		public AnimationState CrossFadeQueued(string animation, float fadeLength, QueueMode queue) { return PlayQueued(animation, queue); }
		public AnimationState CrossFadeQueued(string animation, float fadeLength, QueueMode queue, PlayMode mode) { return PlayQueued(animation, queue); }
		public AnimationState PlayQueued(string animation) { return PlayQueued(animation, QueueMode.CompleteOthers); }

		/// <summary>
		/// Returns the clip's own state, unlike Unity, which queues and returns a copy.
		/// </summary>
		public AnimationState PlayQueued(string animation, QueueMode mode)
		{
			AnimationState s = this[animation];
			if (s == null) return null;
			if (mode == QueueMode.PlayNow || current == null) { queue.Clear(); Start(s); }
			else queue.Add(animation);
			return s;
		}

		public void Stop()
		{
			if (current != null) this[current].enabled = false;
			current = null;
			queue.Clear();
		}

		public void Stop(string name)
		{
			if (current == name) Stop();
		}

		/// <summary>
		/// Does nothing, unlike Unity, which applies each clip's current state to the object.
		/// </summary>
		public void Sample() { }

		void Start(AnimationState s)
		{
			if (current != null && this[current] != null) this[current].enabled = false;
			s.time = 0f;
			s.enabled = true;
			current = s.name;
		}

		AnimationState First()
		{
			foreach (AnimationState s in States.Values) return s;
			return null;
		}

		internal override void EngineAwake()
		{
			if (m_PlayAutomatically && First() != null) Start(First());
		}

		/// <summary>Moves the playing clip on; one that plays once ends at its length and the queue goes on.</summary>
		internal void Advance(float dt)
		{
			if (current == null || !enabled) return;
			AnimationState s = this[current];
			if (s == null) { current = null; return; }
			s.time += dt * s.speed;
			WrapMode mode = s.wrapMode == WrapMode.Default ? m_WrapMode : s.wrapMode;
			if (s.time < s.length || mode == WrapMode.Loop || mode == WrapMode.PingPong || mode == WrapMode.ClampForever) return;
			s.enabled = false;
			current = null;
			if (queue.Count > 0)
			{
				string next = queue[0];
				queue.RemoveAt(0);
				if (this[next] != null) Start(this[next]);
			}
		}
	}

	/// <summary>Mecanim's Animator, kept as a switch.</summary>
	public class Animator : Behaviour
	{
		/// <summary>
		/// Starts at 0 here, unlike Unity, where it is 1.
		/// </summary>
		public float speed { get; set; }
		public void Play(string stateName) { }
		public void SetFloat(string name, float value) { }
	}
}

// Stands in for the Unity engine (not the engine): Animation, AnimationClip, AnimationState,
// AnimationEvent and Animator. Art is absent, so a clip asked by name is a placeholder of one second;
// Play keeps the clip playing for its length and fires its AnimationEvents through SendMessage.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum WrapMode { Once = 1, Loop = 2, PingPong = 4, Default = 0, ClampForever = 8, Clamp = 1 }
	public enum PlayMode { StopSameLayer = 0, StopAll = 4 }
	public enum QueueMode { CompleteOthers = 0, PlayNow = 2 }
	public enum AnimationBlendMode { Blend = 0, Additive = 1 }
	public enum AnimationCullingType { AlwaysAnimate = 0, BasedOnRenderers = 1 }

	public class AnimationEvent
	{
		public float time, floatParameter;
		public int intParameter;
		public string functionName, stringParameter;
		public Object objectReferenceParameter;
	}

	public class AnimationClip : Object
	{
		internal readonly List<AnimationEvent> events = new List<AnimationEvent>();
		public float length = 1f, frameRate = 30f;
		public WrapMode wrapMode;
		public void AddEvent(AnimationEvent e) { events.Add(e); }
	}

	public class AnimationState
	{
		internal float playedTo;
		public AnimationClip clip;
		public string name;
		public float time, speed = 1f, weight = 1f;
		public bool enabled;
		public int layer;
		public WrapMode wrapMode;
		public float length { get { return clip.length; } }
		public float normalizedTime { get { return time / length; } set { time = value * length; } }
	}

	public class Animation : Behaviour, IEnumerable
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public AnimationClip clip;
		public bool playAutomatically = true;
		public WrapMode wrapMode;

		public AnimationState this[string name] { get { return State(name); } }
		public IEnumerator GetEnumerator() { return new List<AnimationState>(states.Values).GetEnumerator(); }
		public int GetClipCount() { return states.Count; }
		AnimationState State(string name)
		{
			if (!states.TryGetValue(name, out AnimationState s))
				states[name] = s = new AnimationState { name = name, clip = new AnimationClip { name = name, wrapMode = wrapMode }, wrapMode = wrapMode };
			return s;
		}
		public AnimationClip GetClip(string name) { return State(name).clip; }
		public void AddClip(AnimationClip c, string name) { State(name).clip = c; }
		public void RemoveClip(string name) { states.Remove(name); }

		public bool isPlaying { get { foreach (AnimationState s in states.Values) if (s.enabled) return true; return false; } }
		public bool IsPlaying(string name) { return states.TryGetValue(name, out AnimationState s) && s.enabled; }
		public bool Play() { return Play(clip != null ? clip.name : "Take 001"); }
		public bool Play(string name) { return Play(name, PlayMode.StopSameLayer); }
		public bool Play(string name, PlayMode mode)
		{
			foreach (AnimationState other in states.Values) other.enabled = false;
			AnimationState s = State(name);
			s.enabled = true;
			s.time = s.playedTo = 0f;
			if (!PlayerLoop.animations.Contains(this)) PlayerLoop.animations.Add(this);
			return true;
		}
		public bool Play(PlayMode mode) { return Play(); }
		public void CrossFade(string name) { Play(name); }
		public void CrossFade(string name, float fadeLength) { Play(name); }
		public void CrossFade(string name, float fadeLength, PlayMode mode) { Play(name); }
		public AnimationState PlayQueued(string name) { Play(name); return State(name); }
		public AnimationState PlayQueued(string name, QueueMode queue) { return PlayQueued(name); }
		public void Stop() { foreach (AnimationState s in states.Values) s.enabled = false; }
		public void Stop(string name) { if (states.TryGetValue(name, out AnimationState s)) s.enabled = false; }
		public void Sample() { }

		// One frame: advances the playing clips and fires the events passed.
		internal bool Tick()
		{
			if (destroyed) return false;
			bool playing = false;
			foreach (AnimationState s in new List<AnimationState>(states.Values))
			{
				if (!s.enabled) continue;
				float from = s.time;
				s.time += Time.deltaTime * s.speed;
				float length = s.clip.length;
				bool loop = s.wrapMode == WrapMode.Loop || s.clip.wrapMode == WrapMode.Loop;
				foreach (AnimationEvent e in s.clip.events.ToArray())
					if (Passed(e.time, from, s.time, length, loop))
						gameObject.Send(e.functionName, e.stringParameter);
				if (!loop && s.time >= length && s.wrapMode != WrapMode.ClampForever) s.enabled = false;
				playing |= s.enabled;
			}
			return playing;
		}
		static bool Passed(float at, float from, float to, float length, bool loop)
		{
			if (!loop) return at > from && at <= to || at == 0f && from == 0f && to > 0f;
			for (float cycle = Mathf.Floor(from / length) * length; cycle <= to; cycle += length)
				if (cycle + at > from && cycle + at <= to) return true;
			return false;
		}
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		public float speed = 1f;
		public bool applyRootMotion;
		public void Play(string stateName) { parameters["state"] = stateName; }
		public void Play(string stateName, int layer) { Play(stateName); }
		public void SetTrigger(string name) { parameters[name] = true; }
		public void ResetTrigger(string name) { parameters.Remove(name); }
		public void SetBool(string name, bool value) { parameters[name] = value; }
		public bool GetBool(string name) { return parameters.TryGetValue(name, out object v) && (bool)v; }
		public void SetInteger(string name, int value) { parameters[name] = value; }
		public int GetInteger(string name) { return parameters.TryGetValue(name, out object v) ? (int)v : 0; }
		public void SetFloat(string name, float value) { parameters[name] = value; }
		public float GetFloat(string name) { return parameters.TryGetValue(name, out object v) ? (float)v : 0f; }
	}
}

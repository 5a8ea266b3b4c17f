// Stands in for the Unity engine (not the engine): Animation, AnimationClip, AnimationState,
// AnimationEvent and Animator. Art is absent, so a clip asked by name is a placeholder of one second;
// Play keeps the clip playing for its length and fires its AnimationEvents through SendMessage.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum WrapMode { Default = 0, Once = 1, Loop = 2, ClampForever = 8 }
	public enum PlayMode { StopSameLayer = 0, StopAll = 4 }
	public enum QueueMode { CompleteOthers = 0, PlayNow = 2 }
	public enum AnimationBlendMode { Blend = 0, Additive = 1 }
	public enum AnimationCullingType { AlwaysAnimate = 0, BasedOnRenderers = 1 }

	public class AnimationEvent
	{
		public float time;
		public string functionName, stringParameter;
	}

	public class AnimationClip : Object
	{
		internal readonly List<AnimationEvent> events = new List<AnimationEvent>();
		public float length = 1f;
		public WrapMode wrapMode;
		public void AddEvent(AnimationEvent e) { events.Add(e); }
	}

	public class AnimationState
	{
		public AnimationClip clip;
		public string name;
		public float time, speed = 1f;
		public bool enabled;
		public WrapMode wrapMode;
	}

	public class Animation : Behaviour, IEnumerable
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public WrapMode wrapMode;

		/// <summary>
		/// Any name gets a new state here; Unity's indexer gives null for a name the component has
		/// no state for.
		/// </summary>
		public AnimationState this[string name] { get { return State(name); } }
		public IEnumerator GetEnumerator() { return new List<AnimationState>(states.Values).GetEnumerator(); }
		AnimationState State(string name)
		{
			if (!states.TryGetValue(name, out AnimationState s))
				states[name] = s = new AnimationState { name = name, clip = new AnimationClip { name = name, wrapMode = wrapMode }, wrapMode = wrapMode };
			return s;
		}
		public AnimationClip GetClip(string name) { return State(name).clip; }

		public bool IsPlaying(string name) { return states.TryGetValue(name, out AnimationState s) && s.enabled; }
		public bool Play(string name)
		{
			// Every other state stops, since no layers are kept; Unity's default
			// PlayMode.StopSameLayer stops only states in the same layer.
			foreach (AnimationState other in states.Values) other.enabled = false;
			AnimationState s = State(name);
			s.enabled = true;
			s.time = 0f;
			if (!PlayerLoop.animations.Contains(this)) PlayerLoop.animations.Add(this);
			// Always true here, even for a name with no clip; Unity's Play returns false when the
			// animation cannot be played.
			return true;
		}
		public void Stop() { foreach (AnimationState s in states.Values) s.enabled = false; }
		public void Stop(string name) { if (states.TryGetValue(name, out AnimationState s)) s.enabled = false; }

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

	public class Animator : Behaviour { }
}

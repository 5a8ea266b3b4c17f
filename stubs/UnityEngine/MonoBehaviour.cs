// Stands in for the Unity engine (not the engine): Behaviour and MonoBehaviour — the life cycle in
// Unity's order, coroutines and the yield instructions, Invoke/InvokeRepeating.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Behaviour : Component
	{
		internal bool enabledField = true;
		public bool enabled
		{
			get { return enabledField; }
			set
			{
				if (enabledField == value) return;
				enabledField = value;
				if (this is MonoBehaviour mb && mb.awoken && gameObject.live && !destroyed)
				{
					if (value) mb.Enable(); else mb.Disable();
				}
			}
		}
		public bool isActiveAndEnabled { get { return enabledField && gameObject.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started, running, registered;


		internal void Activate()
		{
			if (!registered) { registered = true; PlayerLoop.behaviours.Add(this); }
			if (!awoken)
			{
				awoken = true;
				PlayerLoop.Call(this, "Awake", null, false);
				if (destroyed || !gameObject.live) return;
			}
			if (enabledField) Enable();
		}
		internal void Deactivate()
		{
			Disable();
			StopAllCoroutines();
		}
		internal void Enable()
		{
			if (running) return;
			running = true;
			PlayerLoop.Call(this, "OnEnable", null, false);
		}
		internal void Disable()
		{
			if (!running) return;
			running = false;
			PlayerLoop.Call(this, "OnDisable", null, false);
		}

		public Coroutine StartCoroutine(IEnumerator routine) { return StartCoroutine(routine, null); }
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value)
		{
			return StartCoroutine((IEnumerator)PlayerLoop.Invoke(this, methodName, value), methodName);
		}
		Coroutine StartCoroutine(IEnumerator routine, string methodName)
		{
			if (!gameObject.live) { Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!"); return null; }
			Coroutine c = new Coroutine(this, routine, methodName);
			PlayerLoop.coroutines.Add(c);
			c.Advance();
			return c;
		}
		public void StopCoroutine(string methodName) { PlayerLoop.StopCoroutines(c => c.owner == this && c.methodName == methodName); }
		public void StopCoroutine(IEnumerator routine) { PlayerLoop.StopCoroutines(c => c.owner == this && c.Runs(routine)); }
		public void StopCoroutine(Coroutine routine) { PlayerLoop.StopCoroutines(c => c == routine); }
		public void StopAllCoroutines() { PlayerLoop.StopCoroutines(c => c.owner == this); }

		public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, -1f); }
		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			PlayerLoop.invokes.Add(new PlayerLoop.Invocation { owner = this, method = methodName, due = Time.time + time, rate = repeatRate });
		}
		public void CancelInvoke() { PlayerLoop.invokes.RemoveAll(i => i.owner == this); }
		public void CancelInvoke(string methodName) { PlayerLoop.invokes.RemoveAll(i => i.owner == this && i.method == methodName); }
		public bool IsInvoking() { return PlayerLoop.invokes.Exists(i => i.owner == this); }
		public bool IsInvoking(string methodName) { return PlayerLoop.invokes.Exists(i => i.owner == this && i.method == methodName); }
	}

	public class YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
	public sealed class WaitForFixedUpdate : YieldInstruction { }
	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal readonly MonoBehaviour owner;
		internal readonly string methodName;
		readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal object wait;
		internal float until;
		internal int stamp;
		internal bool done;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			this.owner = owner;
			this.methodName = methodName;
			stack.Push(routine);
		}
		internal bool Runs(IEnumerator routine) { return stack.Contains(routine); }

		// Runs the routine (and the IEnumerators it yields) to its next wait.
		internal void Advance()
		{
			while (!done)
			{
				IEnumerator top = stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Debug.LogException(e); stack.Clear(); done = true; wait = null; return; }
				if (!more)
				{
					stack.Pop();
					if (stack.Count == 0) { done = true; wait = null; }
					continue;
				}
				object current = top.Current;
				if (current is IEnumerator nested) { stack.Push(nested); continue; }
				wait = current;
				stamp = PlayerLoop.stamp;
				if (current is WaitForSeconds w) until = Time.time + w.seconds;
				return;
			}
		}

		internal enum Phase { Fixed, Update, End }
		internal bool Ready(Phase phase)
		{
			if (done || stamp >= PlayerLoop.phaseStamp) return false;
			switch (wait)
			{
				case WaitForFixedUpdate _: return phase == Phase.Fixed;
				case WaitForEndOfFrame _: return phase == Phase.End;
				case WaitForSeconds _: return phase == Phase.Update && Time.time + 1E-05f >= until;
				case Coroutine c: return phase == Phase.Update && c.done;
				case AsyncOperation op: return phase == Phase.Update && op.isDone;
				case WWW www: return phase == Phase.Update && www.isDone;
				default: return phase == Phase.Update;
			}
		}
	}
}

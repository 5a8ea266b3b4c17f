// Stands in for NGUI (not NGUI itself): EventDelegate — lists of callbacks (Add/Remove/Set/Execute)
// and the target + method name form that calls a script's method by name with its parameters.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

[Serializable]
public class EventDelegate
{
	public delegate void Callback();

	[Serializable]
	public class Parameter
	{
		/// <summary>
		/// In this stub a Parameter holds only a plain value; NGUI's Parameter can also take its
		/// value from a named field of another object.
		/// </summary>
		public object value;
		public Parameter() { }
		public Parameter(object val) { value = val; }
	}

	[SerializeField] MonoBehaviour mTarget;
	[SerializeField] string mMethodName;
	[SerializeField] Parameter[] mParameters;
	public bool oneShot;
	[NonSerialized] Callback mCallback;
	[NonSerialized] MethodInfo mMethod;

	public EventDelegate() { }
	public EventDelegate(Callback call) { Set(call); }
	public EventDelegate(MonoBehaviour target, string methodName) { Set(target, methodName); }

	public MonoBehaviour target { get { return mTarget; } set { Set(value, mMethodName); } }
	public string methodName { get { return mMethodName; } set { Set(mTarget, value); } }

	// One parameter slot per parameter of the named method.
	public Parameter[] parameters
	{
		get
		{
			if (mParameters == null && Resolve() != null)
			{
				mParameters = new Parameter[mMethod.GetParameters().Length];
				for (int i = 0; i < mParameters.Length; i++) mParameters[i] = new Parameter();
			}
			return mParameters;
		}
	}

	void Set(Callback call)
	{
		mCallback = call;
		mTarget = call != null ? call.Target as MonoBehaviour : null;
		mMethodName = mTarget != null ? call.Method.Name : null;
		mMethod = null;
	}

	void Set(MonoBehaviour target, string methodName)
	{
		mTarget = target;
		mMethodName = methodName;
		mCallback = null;
		mMethod = null;
		mParameters = null;
	}

	MethodInfo Resolve()
	{
		if (mMethod != null || mTarget == null || string.IsNullOrEmpty(mMethodName)) return mMethod;
		// The script's method of that name with the fewest parameters.
		for (Type t = mTarget.GetType(); t != null && mMethod == null; t = t.BaseType)
			foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				if (m.Name == mMethodName && (mMethod == null || m.GetParameters().Length < mMethod.GetParameters().Length)) mMethod = m;
		return mMethod;
	}

	public bool Execute()
	{
		if (mCallback != null) { mCallback(); return true; }
		if (Resolve() == null) return false;
		Parameter[] ps = parameters;
		object[] args = ps.Length == 0 ? null : Array.ConvertAll(ps, p => p != null ? p.value : null);
		mMethod.Invoke(mTarget, args);
		return true;
	}

	// Runs every delegate of the list; an exception is logged and the rest still run. One-shot
	// delegates leave the list after running.
	public static void Execute(List<EventDelegate> list)
	{
		if (list == null) return;
		for (int i = 0; i < list.Count;)
		{
			EventDelegate del = list[i];
			if (del != null)
			{
				try { del.Execute(); }
				catch (Exception ex) { Debug.LogException(ex is TargetInvocationException && ex.InnerException != null ? ex.InnerException : ex); }
				if (i >= list.Count) break;
				if (list[i] != del) continue;
				if (del.oneShot) { list.RemoveAt(i); continue; }
			}
			++i;
		}
	}

	public static void Set(List<EventDelegate> list, Callback callback)
	{
		if (list == null) return;
		list.Clear();
		if (callback != null) list.Add(new EventDelegate(callback));
	}

	public static EventDelegate Add(List<EventDelegate> list, Callback callback) { return Add(list, callback, false); }
	public static EventDelegate Add(List<EventDelegate> list, Callback callback, bool oneShot)
	{
		if (list == null) return null;
		foreach (EventDelegate d in list)
			if (d != null && d.Equals(callback)) return d;
		EventDelegate ed = new EventDelegate(callback) { oneShot = oneShot };
		list.Add(ed);
		return ed;
	}

	public static void Add(List<EventDelegate> list, EventDelegate ev) { Add(list, ev, ev.oneShot); }
	public static void Add(List<EventDelegate> list, EventDelegate ev, bool oneShot)
	{
		if (list == null || list.Exists(d => ev.Equals(d))) return;
		EventDelegate copy = new EventDelegate { mTarget = ev.mTarget, mMethodName = ev.mMethodName, mCallback = ev.mCallback, mParameters = ev.mParameters, oneShot = oneShot };
		list.Add(copy);
	}

	public static bool Remove(List<EventDelegate> list, Callback callback)
	{
		return list != null && list.RemoveAll(d => d != null && d.Equals(callback)) > 0;
	}
	public static bool Remove(List<EventDelegate> list, EventDelegate ev)
	{
		return list != null && list.RemoveAll(d => d != null && d.Equals(ev)) > 0;
	}

	// The same callback, or the same method of the same script.
	public override bool Equals(object obj)
	{
		Callback call = obj as Callback;
		EventDelegate del = obj as EventDelegate;
		if (call != null && call.Equals(mCallback)) return true;
		if (del != null && del.mCallback != null && del.mCallback.Equals(mCallback)) return true;
		if (call != null) del = new EventDelegate(call);
		return del != null && mTarget != null && mTarget == del.mTarget && mMethodName == del.mMethodName;
	}
	public override int GetHashCode() { return mMethodName != null ? mMethodName.GetHashCode() : 0; }
}

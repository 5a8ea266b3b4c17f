// Stands in for the Unity engine (not the engine): the player loop. The host and the tests drive
// the same frames: Step() runs one frame of a fixed length, Reset() clears the scene.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class PlayerLoop
	{
		// The length of one frame in seconds (before Time.timeScale).
		public static float frameTime = 0.02f;
		// When set, a frame lasts at least frameTime of real time (the host plays in real time;
		// tests run frames as fast as they go).
		public static bool realTime;
		static readonly System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew();
		static double frameEnd;
		internal static readonly List<Transform> roots = new List<Transform>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
		internal static readonly List<Animation> animations = new List<Animation>();
		internal static int stamp, phaseStamp;

		internal class Invocation { public MonoBehaviour owner; public string method; public float due, rate; }

		// Runs one frame: FixedUpdate, Start, Update, Invoke, coroutines, LateUpdate, end of frame
		// (WaitForEndOfFrame, Destroy, a level load).
		public static void Step()
		{
			if (realTime)
			{
				double wait = frameEnd - clock.Elapsed.TotalSeconds;
				if (wait > 0) System.Threading.Thread.Sleep(TimeSpan.FromSeconds(wait));
				frameEnd = clock.Elapsed.TotalSeconds + frameTime;
			}
			Time.Advance(frameTime);
			// New objects get their Start before the frame's FixedUpdate, as in Unity's order.
			StartNew();
			if (Time.timeScale > 0f)
			{
				Phase();
				ForEach(mb => Call(mb, "FixedUpdate", null, false));
				Resume(Coroutine.Phase.Fixed);
			}
			Phase();
			StartNew();
			ForEach(mb => { if (mb.started) Call(mb, "Update", null, false); });
			foreach (Invocation i in invokes.ToArray())
			{
				if (i.due > Time.time + 1E-05f || !invokes.Contains(i)) continue;
				if (i.rate >= 0f) i.due += Math.Max(i.rate, frameTime); else invokes.Remove(i);
				if (i.owner.destroyed) invokes.Remove(i); else Invoke(i.owner, i.method, null);
			}
			Resume(Coroutine.Phase.Update);
			animations.RemoveAll(a => !a.Tick());
			ForEach(mb => { if (mb.started) Call(mb, "LateUpdate", null, false); });
			Phase();
			Resume(Coroutine.Phase.End);
			foreach (KeyValuePair<Object, float> d in destroyQueue.ToArray())
				if (d.Value <= Time.time)
				{
					destroyQueue.Remove(d);
					Object.DestroyImmediate(d.Key);
				}
			Application.FinishLoad();
		}

		// Runs frames for the given seconds of game time.
		public static void Run(float seconds)
		{
			float end = Time.realtimeSinceStartup + seconds;
			do Step(); while (Time.realtimeSinceStartup < end - frameTime / 2);
		}

		// Destroys every object (also those kept by DontDestroyOnLoad) and starts the clock again.
		public static void Reset()
		{
			foreach (Transform t in roots.ToArray()) Object.DestroyImmediate(t.gameObject);
			roots.Clear();
			behaviours.Clear();
			coroutines.Clear();
			invokes.Clear();
			destroyQueue.Clear();
			animations.Clear();
			Time.Reset();
			realTime = false;
			Application.Reset();
			PlayerPrefs.Reload();
		}

		// Objects made by a Start get their own Start in the same frame, before any Update.
		static void StartNew()
		{
			while (behaviours.Exists(mb => mb.running && !mb.destroyed && !mb.started))
				ForEach(mb => { if (!mb.started) { mb.started = true; Call(mb, "Start", null, false); } });
		}

		static void Phase() { phaseStamp = ++stamp; }

		static void ForEach(Action<MonoBehaviour> call)
		{
			behaviours.RemoveAll(mb => mb.destroyed);
			foreach (MonoBehaviour mb in behaviours.ToArray())
				if (mb.running && !mb.destroyed) call(mb);
		}

		static void Resume(Coroutine.Phase phase)
		{
			coroutines.RemoveAll(c => c.done);
			foreach (Coroutine c in coroutines.ToArray())
				if (c.Ready(phase) && coroutines.Contains(c)) c.Advance();
		}

		internal static void StopCoroutines(Predicate<Coroutine> match)
		{
			foreach (Coroutine c in coroutines.FindAll(match)) c.done = true;
			coroutines.RemoveAll(match);
		}

		internal static List<GameObject> AllObjects()
		{
			List<GameObject> all = new List<GameObject>();
			foreach (Transform t in roots.ToArray()) Collect(t, all);
			return all;
		}
		static void Collect(Transform t, List<GameObject> all)
		{
			all.Add(t.gameObject);
			foreach (Transform c in t.children) Collect(c, all);
		}

		// Calls a method of a script by name (a message): with no parameter or with the value, as
		// the method takes it; a method returning IEnumerator runs as a coroutine. Exceptions are
		// logged as the player does and the frame goes on.
		internal static bool Call(Component target, string method, object value, bool withValue)
		{
			MethodInfo m = FindMethod(target.GetType(), method);
			if (m == null) return false;
			try
			{
				object result = m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { value });
				if (result is IEnumerator e && target is MonoBehaviour mb && mb.gameObject.live) mb.StartCoroutine(e);
			}
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
			return true;
		}

		internal static object Invoke(Component target, string method, object value)
		{
			MethodInfo m = FindMethod(target.GetType(), method);
			if (m == null) { Debug.LogError("Trying to Invoke method: " + target.GetType().Name + "." + method + " couldn't be called."); return null; }
			try { return m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { value }); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return null; }
		}

		static readonly Dictionary<KeyValuePair<Type, string>, MethodInfo> methods = new Dictionary<KeyValuePair<Type, string>, MethodInfo>();
		static MethodInfo FindMethod(Type type, string name)
		{
			KeyValuePair<Type, string> key = new KeyValuePair<Type, string>(type, name);
			if (methods.TryGetValue(key, out MethodInfo found)) return found;
			for (Type t = type; t != null && found == null && t.Assembly != typeof(PlayerLoop).Assembly; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethodDefinition) { found = m; break; }
			return methods[key] = found;
		}

		// Makes a scene object stand for what the scene file wires: like a placeholder prefab, it
		// supplies the components asked of it and fills its scripts' null object fields.
		public static void MakePlaceholder(GameObject go)
		{
			go.placeholder = true;
			foreach (Component c in go.components.ToArray()) Placeholder.Wire(c);
		}

		// Finds a script type by its name in the loaded assemblies.
		public static Type FindType(string name)
		{
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type t = a.GetType(name, false);
				if (t != null) return t;
			}
			return null;
		}
		internal static bool IsNamed(Type t, string name)
		{
			for (; t != null; t = t.BaseType) if (t.Name == name || t.FullName == name) return true;
			return false;
		}
	}
}

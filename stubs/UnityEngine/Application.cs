// Stands in for the Unity engine (not the engine): Application (folders under a working folder the
// host sets, LoadLevel through the host), Time driven by the player loop, Debug, PlayerPrefs in a file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public enum RuntimePlatform { IPhonePlayer = 8, Android = 11, WP8Player = 20, BB10Player = 21 }

	public static class Application
	{
		// Settings of the stand-in: the working folder (persistent data, streaming assets) and the
		// data folder that text assets are read from.
		public static string workFolder = Path.Combine(Path.GetTempPath(), "game-work");
		public static string dataFolder = "data";
		// The folder shipped with the player (streamingAssetsPath); a folder under workFolder if unset.
		public static string streamingAssetsFolder;
		// Asked at the end of the frame to create the named scene's objects.
		public static Action<string> sceneLoader;
		// Asked when a placeholder prefab is loaded, to add the scripts the prefab carries.
		public static Action<string, GameObject> prefabLoader;
		public static List<string> levels = new List<string>();

		public static string persistentDataPath { get { return Folder("persistent"); } }
		public static string streamingAssetsPath { get { return streamingAssetsFolder ?? Folder("StreamingAssets"); } }
		static string Folder(string name)
		{
			string path = Path.Combine(workFolder, name).Replace('\\', '/');
			Directory.CreateDirectory(path);
			return path;
		}

		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static string version = "1.0";
		public static int targetFrameRate = -1;
		public static string loadedLevelName = "";
		public static int loadedLevel;
		public static string openedURL;
		public static bool quit;
		public static void OpenURL(string url) { openedURL = url; }
		public static void Quit() { quit = true; }

		static string pending;
		static AsyncOperation pendingOp;
		public static bool isLoadingLevel { get { return pending != null; } }
		public static void LoadLevel(string name) { pending = name; pendingOp = null; }
		public static void LoadLevel(int index) { LoadLevel(levels[index]); }
		public static AsyncOperation LoadLevelAsync(string name)
		{
			LoadLevel(name);
			return pendingOp = new AsyncOperation();
		}
		public static AsyncOperation LoadLevelAsync(int index) { return LoadLevelAsync(levels[index]); }

		// End of frame: the old scene's objects go (not those kept by DontDestroyOnLoad), the host
		// creates the new scene, and every script hears OnLevelWasLoaded.
		internal static void FinishLoad()
		{
			if (pending == null) return;
			string name = pending;
			AsyncOperation op = pendingOp;
			pending = null;
			foreach (Transform t in PlayerLoop.roots.ToArray())
				if (!t.gameObject.keep) Object.DestroyImmediate(t.gameObject);
			loadedLevelName = name;
			loadedLevel = levels.IndexOf(name);
			if (sceneLoader != null) sceneLoader(name);
			foreach (GameObject go in PlayerLoop.AllObjects()) go.Send("OnLevelWasLoaded", loadedLevel);
			if (op != null) { op.progress = 1f; op.isDone = true; }
		}
		// The app sent to the background (paused) or back: every active script hears
		// OnApplicationFocus(false) then OnApplicationPause(true), or OnApplicationPause(false) then
		// OnApplicationFocus(true).
		public static void SendPause(bool paused)
		{
			foreach (string message in paused ? new[] { "OnApplicationFocus", "OnApplicationPause" } : new[] { "OnApplicationPause", "OnApplicationFocus" })
				foreach (GameObject go in PlayerLoop.AllObjects()) go.Send(message, message == "OnApplicationPause" ? paused : !paused);
		}
		internal static void Reset() { pending = null; pendingOp = null; loadedLevelName = ""; quit = false; }
	}

	public static class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime, unscaledDeltaTime, time, unscaledTime, realtimeSinceStartup;
		static double scaled, unscaled;
		internal static void Advance(float step)
		{
			unscaledDeltaTime = step;
			deltaTime = step * timeScale;
			scaled += (double)step * timeScale;
			unscaled += step;
			time = (float)scaled;
			unscaledTime = realtimeSinceStartup = (float)unscaled;
		}
		internal static void Reset()
		{
			timeScale = 1f;
			deltaTime = unscaledDeltaTime = time = unscaledTime = realtimeSinceStartup = 0f;
			scaled = unscaled = 0;
		}
	}

	public static class Debug
	{
		public static bool isDebugBuild = true;
		// Where the log goes; the host and the tests may point it elsewhere.
		public static TextWriter output = Console.Error;
		public static void Log(object message) { output.WriteLine(message); }
		public static void Log(object message, Object context) { Log(message); }
		public static void LogWarning(object message) { output.WriteLine("Warning: " + message); }
		public static void LogWarning(object message, Object context) { LogWarning(message); }
		public static void LogError(object message) { output.WriteLine("Error: " + message); }
		public static void LogError(object message, Object context) { LogError(message); }
		public static void LogException(Exception exception) { output.WriteLine("Exception: " + exception); }
		public static void LogException(Exception exception, Object context) { LogException(exception); }
		public static void Break() { }
	}

	// Kept in one file under Application.persistentDataPath, written on every change.
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;
		static string loadedFrom;
		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }
		static Dictionary<string, string> Values
		{
			get
			{
				if (values != null && loadedFrom == FilePath) return values;
				values = new Dictionary<string, string>();
				loadedFrom = FilePath;
				if (File.Exists(FilePath))
					foreach (string line in File.ReadAllLines(FilePath))
					{
						int tab = line.IndexOf('\t');
						if (tab > 0) values[Unescape(line.Substring(0, tab))] = Unescape(line.Substring(tab + 1));
					}
				return values;
			}
		}
		static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }
		static string Unescape(string s)
		{
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				char c = s[i];
				if (c == '\\' && i + 1 < s.Length) { c = s[++i]; c = c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c; }
				sb.Append(c);
			}
			return sb.ToString();
		}
		internal static void Reload() { values = null; }
		public static void Save()
		{
			StringBuilder sb = new StringBuilder();
			foreach (KeyValuePair<string, string> kv in Values) sb.Append(Escape(kv.Key)).Append('\t').Append(Escape(kv.Value)).Append('\n');
			File.WriteAllText(FilePath, sb.ToString());
		}
		static void Set(string key, string value) { Values[key] = value; Save(); }
		public static void SetString(string key, string value) { Set(key, value); }
		public static void SetInt(string key, int value) { Set(key, value.ToString()); }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { return Values.TryGetValue(key, out string v) ? v : defaultValue; }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { return Values.TryGetValue(key, out string v) && int.TryParse(v, out int i) ? i : defaultValue; }
		public static float GetFloat(string key, float defaultValue)
		{
			return Values.TryGetValue(key, out string v) && float.TryParse(v, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float f) ? f : defaultValue;
		}
		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void DeleteKey(string key) { if (Values.Remove(key)) Save(); }
	}
}

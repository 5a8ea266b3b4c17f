// Stands in for the Unity engine (not the engine): cameras, renderers, materials, audio, physics,
// input, screen and the other parts with no behaviour here: they keep the values set on them.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Depth = 3, Nothing = 4 }
	public enum LightType { Spot = 0, Directional = 1, Point = 2, Area = 3 }
	public enum ScreenOrientation { Unknown = 0, Portrait = 1, PortraitUpsideDown = 2, LandscapeLeft = 3, LandscapeRight = 4, AutoRotation = 5, Landscape = 3 }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum KeyCode { None = 0, Backspace = 8, Return = 13, Escape = 27, Space = 32, Mouse0 = 323 }
	public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
	public enum FilterMode { Point, Bilinear, Trilinear }
	public enum TextureFormat { Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }
	public enum RenderTextureFormat { ARGB32 = 0, Depth = 1 }

	public class Camera : Behaviour
	{
		public static Camera main { get { foreach (Camera c in allCameras) if (c.tag == "MainCamera") return c; return null; } }
		public static Camera current { get { return main; } }
		public static Camera[] allCameras { get { return Array.ConvertAll(Object.FindObjectsOfType(typeof(Camera)), c => (Camera)c); } }
		public float fieldOfView = 60f, nearClipPlane = 0.3f, farClipPlane = 1000f, orthographicSize = 5f, depth, aspect = 16f / 9f;
		public bool orthographic;
		public int cullingMask = -1;
		public Color backgroundColor;
		public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
		public RenderTexture targetTexture;
		public Rect rect = new Rect(0f, 0f, 1f, 1f);
		public float pixelWidth { get { return Screen.width; } }
		public float pixelHeight { get { return Screen.height; } }
		public void Render() { }
		// A perspective camera looking along its forward axis over the whole screen.
		public Ray ScreenPointToRay(Vector3 p)
		{
			Vector3 d = ViewportDirection(p.x / Screen.width, p.y / Screen.height);
			return new Ray(transform.position, transform.rotation * d);
		}
		Vector3 ViewportDirection(float vx, float vy)
		{
			float h = Mathf.Tan(fieldOfView * Mathf.Deg2Rad / 2f), w = h * Screen.width / Screen.height;
			return new Vector3((vx * 2f - 1f) * w, (vy * 2f - 1f) * h, 1f);
		}
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 v = ViewportDirection(p.x / Screen.width, p.y / Screen.height) * p.z;
			return transform.TransformPoint(new Vector3(v.x / transform.lossyScale.x, v.y / transform.lossyScale.y, v.z / transform.lossyScale.z));
		}
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 v = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			float h = Mathf.Tan(fieldOfView * Mathf.Deg2Rad / 2f), w = h * Screen.width / Screen.height;
			if (v.z == 0f) return new Vector3(Screen.width / 2f, Screen.height / 2f, 0f);
			return new Vector3((v.x / v.z / w + 1f) / 2f * Screen.width, (v.y / v.z / h + 1f) / 2f * Screen.height, v.z);
		}
		public Vector3 WorldToViewportPoint(Vector3 p)
		{
			Vector3 s = WorldToScreenPoint(p);
			return new Vector3(s.x / Screen.width, s.y / Screen.height, s.z);
		}
		public Vector3 ViewportToWorldPoint(Vector3 p) { return ScreenToWorldPoint(new Vector3(p.x * Screen.width, p.y * Screen.height, p.z)); }
	}

	public class Renderer : Component
	{
		public bool enabled = true, castShadows, receiveShadows;
		public int sortingOrder;
		public Material material = new Material((Shader)null);
		public Material sharedMaterial { get { return material; } set { material = value; } }
		public Material[] materials { get { return new[] { material }; } set { material = value.Length > 0 ? value[0] : null; } }
		public Material[] sharedMaterials { get { return materials; } set { materials = value; } }
	}
	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer { }
	public class ParticleRenderer : Renderer { }
	public class ParticleSystemRenderer : Renderer { }
	public class LineRenderer : Renderer { }
	public class TrailRenderer : Renderer { }
	public class SpriteRenderer : Renderer { }

	public class ParticleSystem : Component
	{
		bool playing;
		public float startDelay, playbackSpeed = 1f, duration = 1f;
		public bool loop, playOnAwake = true;
		public bool isPlaying { get { return playing; } }
		public bool isStopped { get { return !playing; } }
		public void Play() { playing = true; }
		public void Play(bool withChildren) { playing = true; }
		public void Stop() { playing = false; }
		public void Stop(bool withChildren) { playing = false; }
		public void Pause() { playing = false; }
		public void Clear() { }
		public void Simulate(float t) { }
	}

	public class Shader : Object
	{
		public static Shader Find(string name) { return new Shader { name = name }; }
	}
	public class Material : Object
	{
		readonly Dictionary<string, object> properties = new Dictionary<string, object>();
		public Shader shader;
		public Texture mainTexture;
		public int renderQueue;
		public Material(Shader shader) { this.shader = shader; }
		public Material(Material source) { shader = source.shader; mainTexture = source.mainTexture; properties = new Dictionary<string, object>(source.properties); }
		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public bool HasProperty(string name) { return properties.ContainsKey(name); }
		public void SetColor(string name, Color c) { properties[name] = c; }
		public Color GetColor(string name) { return properties.TryGetValue(name, out object c) ? (Color)c : Color.white; }
		public void SetFloat(string name, float v) { properties[name] = v; }
		public float GetFloat(string name) { return properties.TryGetValue(name, out object v) ? (float)v : 0f; }
		public void SetTexture(string name, Texture t) { properties[name] = t; }
		public Texture GetTexture(string name) { return properties.TryGetValue(name, out object t) ? (Texture)t : null; }
	}
	public class Texture : Object
	{
		public int width = 1, height = 1;
		public FilterMode filterMode;
	}
	public class Texture2D : Texture
	{
		public Texture2D() { }
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { }
		public bool LoadImage(byte[] data) { return data != null && data.Length > 0; }
		public void Apply() { }
		public byte[] EncodeToPNG() { return new byte[0]; }
	}
	public class RenderTexture : Texture
	{
		public int depth;
		public static RenderTexture active;
		public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; this.depth = depth; }
		public RenderTexture(int width, int height, int depth, RenderTextureFormat format) : this(width, height, depth) { }
		public bool Create() { return true; }
		public void Release() { }
	}
	public class Font : Object { public Material material; }
	public class Sprite : Object { }
	public class Mesh : Object { }

	public class Light : Behaviour
	{
		public LightType type = LightType.Point;
		public float intensity = 1f, range = 10f, spotAngle = 30f;
		public Color color = Color.white;
		public static Light[] GetLights(LightType type, int layer)
		{
			return Array.FindAll(Array.ConvertAll(Object.FindObjectsOfType(typeof(Light)), l => (Light)l), l => l.type == type);
		}
	}

	public static class RenderSettings
	{
		public static Color ambientLight = new Color(0.2f, 0.2f, 0.2f);
		public static bool fog;
		public static Color fogColor = Color.gray;
		public static float fogDensity = 0.01f, fogStartDistance, fogEndDistance = 300f;
	}

	public class AudioClip : Object { public float length = 1f; }
	public class AudioListener : Behaviour
	{
		public static float volume = 1f;
		public static bool pause;
	}
	public class AudioSource : Behaviour
	{
		float started = -1f;
		public AudioClip clip;
		public float volume = 1f, pitch = 1f, time;
		public bool loop, mute, playOnAwake = true;
		public bool isPlaying { get { return started >= 0f && clip != null && (loop || Time.time - started < clip.length); } }
		public void Play() { started = Time.time; }
		public void Play(ulong delay) { Play(); }
		public void PlayOneShot(AudioClip c) { }
		public void PlayOneShot(AudioClip c, float volumeScale) { }
		public void Stop() { started = -1f; }
		public void Pause() { started = -1f; }
		public static void PlayClipAtPoint(AudioClip c, Vector3 position) { }
	}

	public class Collider : Component
	{
		public bool enabled = true, isTrigger;
		// Rays hit colliders as spheres around their position with this radius.
		internal float radius = 0.5f;
	}
	public class BoxCollider : Collider
	{
		public Vector3 center, size = Vector3.one;
	}
	public class BoxCollider2D : Collider { }
	public class SphereCollider : Collider { }
	public class CapsuleCollider : Collider { }
	public class MeshCollider : Collider { }
	public class Rigidbody : Component
	{
		public bool isKinematic, useGravity = true;
		public Vector3 velocity;
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
		public Vector3 GetPoint(float distance) { return origin + direction * distance; }
	}
	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public float distance;
		public Transform transform { get { return collider != null ? collider.transform : null; } }
	}
	public struct LayerMask
	{
		static readonly List<string> names = new List<string> { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };
		public int value;
		public static implicit operator int(LayerMask m) { return m.value; }
		public static implicit operator LayerMask(int v) { return new LayerMask { value = v }; }
		public static int NameToLayer(string name)
		{
			int i = names.IndexOf(name);
			if (i < 0 && !string.IsNullOrEmpty(name)) { names.Add(name); i = names.Count - 1; }
			return i;
		}
		public static string LayerToName(int layer) { return layer >= 0 && layer < names.Count ? names[layer] : ""; }
		public static int GetMask(params string[] layerNames) { int m = 0; foreach (string n in layerNames) m |= 1 << NameToLayer(n); return m; }
	}

	public static class Physics
	{
		// Hits the enabled colliders of active objects in the mask along the ray, nearest first.
		public static RaycastHit[] RaycastAll(Ray ray, float maxDistance = float.PositiveInfinity, int layerMask = -1)
		{
			List<RaycastHit> hits = new List<RaycastHit>();
			foreach (Object o in Object.FindObjectsOfType(typeof(Collider)))
			{
				Collider c = (Collider)o;
				if (!c.enabled || (layerMask & (1 << c.gameObject.layer)) == 0) continue;
				Vector3 to = c.transform.position - ray.origin;
				float along = Vector3.Dot(to, ray.direction);
				if (along < 0f || along > maxDistance || (to - ray.direction * along).magnitude > c.radius) continue;
				hits.Add(new RaycastHit { collider = c, distance = along, point = ray.GetPoint(along) });
			}
			hits.Sort((a, b) => a.distance.CompareTo(b.distance));
			return hits.ToArray();
		}
		public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance = float.PositiveInfinity, int layerMask = -1)
		{
			return RaycastAll(new Ray(origin, direction), maxDistance, layerMask);
		}
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance = float.PositiveInfinity, int layerMask = -1)
		{
			RaycastHit[] hits = RaycastAll(ray, maxDistance, layerMask);
			hit = hits.Length > 0 ? hits[0] : default(RaycastHit);
			return hits.Length > 0;
		}
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance = float.PositiveInfinity, int layerMask = -1)
		{
			return Raycast(new Ray(origin, direction), out hit, maxDistance, layerMask);
		}
	}

	public struct Touch
	{
		public int fingerId, tapCount;
		public Vector2 position, deltaPosition;
		public float deltaTime;
		public TouchPhase phase;
	}

	// Input keeps what the host or a test sets: pointer, buttons held, keys pressed this frame, touches.
	public static class Input
	{
		public static Vector3 mousePosition;
		public static Vector3 acceleration;
		public static bool multiTouchEnabled = true;
		public static readonly bool[] mouseButtons = new bool[3], mouseButtonsDown = new bool[3], mouseButtonsUp = new bool[3];
		public static readonly List<KeyCode> keysDown = new List<KeyCode>(), keysHeld = new List<KeyCode>();
		public static readonly List<Touch> touches = new List<Touch>();
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		public static bool anyKey { get { return keysHeld.Count > 0; } }
		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool GetMouseButton(int button) { return mouseButtons[button]; }
		public static bool GetMouseButtonDown(int button) { return mouseButtonsDown[button]; }
		public static bool GetMouseButtonUp(int button) { return mouseButtonsUp[button]; }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		public static bool GetKey(KeyCode key) { return keysHeld.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return false; }
		public static float GetAxis(string axisName) { return axes.TryGetValue(axisName, out float v) ? v : 0f; }
	}

	public static class Screen
	{
		public static int width = 1280, height = 720;
		public static float dpi = 160f;
		public static int sleepTimeout;
		public static ScreenOrientation orientation = ScreenOrientation.LandscapeLeft;
		public static bool autorotateToPortrait, autorotateToPortraitUpsideDown, autorotateToLandscapeLeft = true, autorotateToLandscapeRight = true;
		public static bool fullScreen = true;
		public static void SetResolution(int w, int h, bool full) { width = w; height = h; fullScreen = full; }
	}
	public static class SleepTimeout { public const int NeverSleep = -1, SystemSetting = -2; }

	public static class SystemInfo
	{
		public static string deviceUniqueIdentifier = "host-device-0001";
		public static string deviceModel = "host", deviceName = "host", operatingSystem = Environment.OSVersion.ToString();
		public static int systemMemorySize = 4096, graphicsMemorySize = 1024, processorCount = Environment.ProcessorCount;
	}

	public static class QualitySettings
	{
		public static int vSyncCount, antiAliasing;
	}

	public class GUIContent
	{
		public string text;
		public GUIContent() { }
		public GUIContent(string text) { this.text = text; }
	}
	// Measures text as a fixed-width font of fontSize pixels a character.
	public class GUIStyle
	{
		public Font font;
		public int fontSize = 12;
		public FontStyle fontStyle;
		public bool wordWrap;
		public TextAnchor alignment;
		public Vector2 CalcSize(GUIContent content)
		{
			int size = fontSize > 0 ? fontSize : 12;
			string[] lines = (content.text ?? "").Split('\n');
			int longest = 0;
			foreach (string l in lines) longest = Math.Max(longest, l.Length);
			return new Vector2(longest * size, lines.Length * size);
		}
	}
}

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
	public enum KeyCode { None = 0, Escape = 27 }
	public enum TextureFormat { Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }
	public enum RenderTextureFormat { ARGB32 = 0, Depth = 1 }

	public class Camera : Behaviour
	{
		// The cameras made, kept in a list as the engine does (not found by a scan of every object).
		static readonly List<Camera> cameras = new List<Camera>();
		public Camera() { cameras.Add(this); }
		public static Camera main { get { foreach (Camera c in allCameras) if (c.tag == "MainCamera") return c; return null; } }
		public static Camera[] allCameras { get { cameras.RemoveAll(c => c.destroyed); return cameras.FindAll(c => c.gameObject.activeInHierarchy).ToArray(); } }
		public float fieldOfView = 60f, depth;
		public int cullingMask = -1;
		public RenderTexture targetTexture;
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
	}

	public class Renderer : Component
	{
		/// <summary>
		/// A plain field: reading it never copies the material, unlike Unity, where
		/// renderer.material gives the renderer its own instance on first access.
		/// </summary>
		public Material material = new Material((Shader)null);
		public bool enabled = true;
		/// <summary>
		/// Only one material is kept. The getter gives a one-element array, and the setter keeps
		/// the first element, or null for an empty array. Unity keeps every material slot.
		/// </summary>
		public Material[] materials { get { return new[] { material }; } set { material = value.Length > 0 ? value[0] : null; } }
	}
	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer { }
	public class ParticleRenderer : Renderer { }
	public class ParticleSystemRenderer : Renderer { }
	public class LineRenderer : Renderer { }
	public class TrailRenderer : Renderer { }
	public class SpriteRenderer : Renderer { }


	public class Shader : Object
	{
		/// <summary>
		/// Always returns a new Shader with that name, unlike Unity, which gives null for a shader
		/// it cannot find.
		/// </summary>
		public static Shader Find(string name) { return new Shader { name = name }; }
	}
	public class Material : Object
	{
		readonly Dictionary<string, object> properties = new Dictionary<string, object>();
		public Shader shader;
		public Texture mainTexture;
		public Material(Shader shader) { this.shader = shader; }
		public Material(Material source) { shader = source.shader; mainTexture = source.mainTexture; properties = new Dictionary<string, object>(source.properties); }
		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		/// <summary>
		/// True here only after a SetColor, since Unity's answer comes from the shader's properties
		/// and none are kept.
		/// </summary>
		public bool HasProperty(string name) { return properties.ContainsKey(name); }
		public void SetColor(string name, Color c) { properties[name] = c; }
		public Color GetColor(string name) { return properties.TryGetValue(name, out object c) ? (Color)c : Color.white; }
	}
	public class Font : Object { }
	public class Texture : Object
	{
		public int width = 1, height = 1;
	}
	public class RenderTexture : Texture
	{
		public int depth;
		public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; this.depth = depth; }
		public bool Create() { return true; }
		public void Release() { }
	}

	public class Light : Behaviour
	{
		public LightType type = LightType.Point;
		public float intensity = 1f;
		public Color color = Color.white;
		public static Light[] GetLights(LightType type, int layer)
		{
			// The layer argument is ignored, unlike Unity, which returns only the lights of that
			// type affecting the layer.
			return Array.FindAll(Array.ConvertAll(Object.FindObjectsOfType(typeof(Light)), l => (Light)l), l => l.type == type);
		}
	}

	public static class RenderSettings
	{
		public static Color ambientLight = new Color(0.2f, 0.2f, 0.2f);
		public static bool fog;
	}

	public class AudioClip : Object { }
	public class AudioListener : Behaviour
	{
		public static float volume = 1f;
	}
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool isPlaying;
		public bool loop;
		public void Play() { isPlaying = true; }
		public void PlayOneShot(AudioClip c, float volumeScale) { }
		public void Stop() { isPlaying = false; }
		public void Pause() { isPlaying = false; }
	}

	public class Collider : Component
	{
		public bool enabled = true;
		// Rays hit colliders as spheres around their position with this radius.
		internal float radius = 0.5f;
	}
	public class BoxCollider : Collider
	{
		public Vector3 center, size = Vector3.one;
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
			// An unknown name is added as a new layer here, unlike Unity, which returns -1 for a
			// layer name that is not defined.
			if (i < 0 && !string.IsNullOrEmpty(name)) { names.Add(name); i = names.Count - 1; }
			return i;
		}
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
			// Unity gives RaycastAll hits in no set order; this stub sorts them by distance.
			hits.Sort((a, b) => a.distance.CompareTo(b.distance));
			return hits.ToArray();
		}
		/// <summary>
		/// The default mask of -1 also hits objects on the Ignore Raycast layer, which Unity's
		/// default raycast mask leaves out.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance = float.PositiveInfinity, int layerMask = -1)
		{
			RaycastHit[] hits = RaycastAll(ray, maxDistance, layerMask);
			hit = hits.Length > 0 ? hits[0] : default(RaycastHit);
			return hits.Length > 0;
		}
	}

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	// Input keeps what the host or a test sets: pointer, buttons held, keys pressed this frame, touches.
	public static class Input
	{
		public static Vector3 mousePosition;
		public static readonly List<KeyCode> keysDown = new List<KeyCode>();
		public static readonly bool[] mouseButtons = new bool[3], mouseButtonsDown = new bool[3], mouseButtonsUp = new bool[3];
		public static readonly List<Touch> touches = new List<Touch>();
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool GetMouseButton(int button) { return mouseButtons[button]; }
		public static bool GetMouseButtonDown(int button) { return mouseButtonsDown[button]; }
		public static bool GetMouseButtonUp(int button) { return mouseButtonsUp[button]; }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		public static float GetAxis(string axisName) { return axes.TryGetValue(axisName, out float v) ? v : 0f; }
	}

	public static class Screen
	{
		public static int width = 1280, height = 720;
		public static int sleepTimeout;
		public static ScreenOrientation orientation = ScreenOrientation.LandscapeLeft;
		public static bool autorotateToPortrait, autorotateToPortraitUpsideDown, autorotateToLandscapeLeft = true, autorotateToLandscapeRight = true;
		public static bool fullScreen = true;
		/// <summary>
		/// The new size takes effect at once here, while Unity applies a resolution change when the
		/// current frame ends.
		/// </summary>
		public static void SetResolution(int w, int h, bool full) { width = w; height = h; fullScreen = full; }
	}
	public static class SleepTimeout { public const int NeverSleep = -1, SystemSetting = -2; }

	public static class SystemInfo
	{
		public static string deviceUniqueIdentifier = "host-device-0001";
	}


	public class GUIContent
	{
		public string text;
		public GUIContent() { }
		public GUIContent(string text) { this.text = text; }
	}
	// Measures text as a fixed-width font of fontSize pixels a character.
	[Serializable]
	public class GUIStyle
	{
		public Font font;
		public int fontSize = 12;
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

// Stands in for NGUI (not NGUI itself): NGUITools — adding children (instantiated under a parent,
// keeping its layer), sprites, sounds, activation helpers.
using UnityEngine;

public static class NGUITools
{
	public static GameObject AddChild(GameObject parent) { return Place(parent, new GameObject()); }

	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		return Place(parent, (GameObject)Object.Instantiate(prefab));
	}

	// A new child named after the component ("UIGrid" gives "Grid").
	public static T AddChild<T>(GameObject parent) where T : Component
	{
		GameObject go = AddChild(parent);
		string name = typeof(T).Name;
		go.name = name.StartsWith("UI") ? name.Substring(2) : name;
		return go.AddComponent<T>();
	}

	static GameObject Place(GameObject parent, GameObject go)
	{
		if (parent == null) return go;
		Transform t = go.transform;
		t.parent = parent.transform;
		t.localPosition = Vector3.zero;
		t.localRotation = Quaternion.identity;
		t.localScale = Vector3.one;
		go.layer = parent.layer;
		return go;
	}

	// A sprite child drawn above the widgets already under the object.
	public static UISprite AddSprite(GameObject go, UIAtlas atlas, string spriteName)
	{
		int depth = -1;
		foreach (UIWidget w in go.GetComponentsInChildren<UIWidget>(true)) depth = Mathf.Max(depth, w.depth);
		UISprite sprite = AddChild<UISprite>(go);
		sprite.depth = depth + 1;
		sprite.atlas = atlas;
		sprite.spriteName = spriteName;
		return sprite;
	}

	// Plays the clip once through the active audio listener (added to the main camera if none).
	public static AudioSource PlaySound(AudioClip clip)
	{
		if (clip == null) return null;
		AudioListener listener = Object.FindObjectOfType<AudioListener>();
		if (listener == null && Camera.main != null) listener = Camera.main.gameObject.AddComponent<AudioListener>();
		if (listener == null || !listener.enabled) return null;
		AudioSource source = listener.GetComponent<AudioSource>();
		if (source == null) source = listener.gameObject.AddComponent<AudioSource>();
		source.PlayOneShot(clip, PlayerPrefs.GetFloat("Sound", 1f));
		return source;
	}

	// Both ends included.
	public static int RandomRange(int min, int max)
	{
		return min == max ? min : Random.Range(min, max + 1);
	}

	public static void SetActiveChildren(GameObject go, bool state)
	{
		foreach (Transform child in go.transform) child.gameObject.SetActive(state);
	}

	public static void SetActiveSelf(GameObject go, bool state)
	{
		if (go.activeSelf != state) go.SetActive(state);
	}
}

using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Taps on the 3D models of a scene (guild hall buildings, dungeon map, pet hub): the scene adds
/// its models with a handler and calls Update every frame. A press that hits a model (or a child
/// of it) through Camera.main tints it with its colour; the release over the same model calls its
/// handler. Presses on the UI and presses while enabled is off are ignored.
/// </summary>
public class UI3DButton
{
	public delegate void Callback();
	public delegate void ParamCallback(object param);

	private class Button
	{
		public GameObject obj;
		public Callback call;
		public ParamCallback paramCall;
		public object param;
		public Color color;
		public Material[] tinted;
		public Color[] colors;
	}

	public static bool enabled = true;
	private static List<Button> buttons = new List<Button>();
	private static Button pressed;

	public static void Add(GameObject obj, Callback call)
	{
		buttons.Add(new Button { obj = obj, call = call, color = Color.white });
	}

	public static void Add(GameObject obj, ParamCallback call, object param)
	{
		Add(obj, call, param, Color.white);
	}

	public static void Add(GameObject obj, ParamCallback call, object param, Color color)
	{
		buttons.Add(new Button { obj = obj, paramCall = call, param = param, color = color });
	}

	public static bool HaveSameHandler(GameObject obj)
	{
		return buttons.Exists(b => b.obj == obj);
	}

	public static void Remove(GameObject obj)
	{
		buttons.RemoveAll(b => b.obj == obj);
	}

	public static void Clear()
	{
		buttons.Clear();
		pressed = null;
	}

	public static void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			pressed = enabled && !UiManager.isHandClickUI ? Hit() : null;
			if (pressed != null)
				Tint(pressed);
		}
		else if (Input.GetMouseButtonUp(0) && pressed != null)
		{
			Button b = pressed;
			pressed = null;
			Untint(b);
			if (Hit() != b)
				return;
			if (b.call != null)
				b.call();
			else
				b.paramCall(b.param);
		}
	}

	// The nearest registered model under the pointer.
	private static Button Hit()
	{
		Camera cam = Camera.main;
		if (cam == null)
			return null;
		foreach (RaycastHit hit in Physics.RaycastAll(cam.ScreenPointToRay(Input.mousePosition)))
		{
			for (Transform t = hit.collider.transform; t != null; t = t.parent)
			{
				Button b = buttons.Find(x => x.obj == t.gameObject);
				if (b != null)
					return b;
			}
		}
		return null;
	}

	private static void Tint(Button b)
	{
		List<Material> mats = new List<Material>();
		foreach (Renderer r in b.obj.GetComponentsInChildren<Renderer>())
		{
			if (r.material.HasProperty("_Color"))
				mats.Add(r.material);
		}
		b.tinted = mats.ToArray();
		b.colors = new Color[b.tinted.Length];
		for (int i = 0; i < b.tinted.Length; i++)
		{
			b.colors[i] = b.tinted[i].color;
			b.tinted[i].color = b.colors[i] * b.color;
		}
	}

	private static void Untint(Button b)
	{
		for (int i = 0; i < b.tinted.Length; i++)
		{
			if (b.tinted[i] != null)
				b.tinted[i].color = b.colors[i];
		}
	}
}

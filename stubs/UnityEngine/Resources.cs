// Stands in for the Unity engine (not the engine): Resources, AssetBundle, TextAsset and the async
// requests. Text assets come from files under Application.dataFolder (or a bundle's folder); art
// does not exist, so any other load gives a blank placeholder.
using System;
using System.IO;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		byte[] data = new byte[0];
		public TextAsset() { }
		internal TextAsset(string name, byte[] data) { this.name = name; this.data = data; }
		public string text { get { return System.Text.Encoding.UTF8.GetString(data); } }
		public byte[] bytes { get { return data; } }
	}

	public class AsyncOperation : YieldInstruction
	{
		public bool isDone;
		public float progress;
		internal AsyncOperation Done() { isDone = true; progress = 1f; return this; }
	}
	public class ResourceRequest : AsyncOperation { public Object asset; }
	public class AssetBundleRequest : AsyncOperation { public Object asset; }

	public static class Resources
	{
		public static Object Load(string path) { return Placeholder.Load(Application.dataFolder, path, null); }
		public static Object Load(string path, Type type) { return Placeholder.Load(Application.dataFolder, path, type); }
		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
		public static ResourceRequest LoadAsync(string path) { return LoadAsync(path, null); }
		public static ResourceRequest LoadAsync(string path, Type type)
		{
			ResourceRequest r = new ResourceRequest { asset = Placeholder.Load(Application.dataFolder, path, type) };
			r.Done();
			return r;
		}
		// An editor-only call: a player finds nothing.
		public static T LoadAssetAtPath<T>(string path) where T : Object { return null; }
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation().Done(); }
	}

	// A bundle is a folder: its text assets are the files in it.
	public class AssetBundle : Object
	{
		readonly string folder;
		AssetBundle(string folder) { this.folder = folder; name = Path.GetFileName(folder); }
		public static AssetBundle CreateFromFile(string path) { return Directory.Exists(path) ? new AssetBundle(path) : null; }
		public Object Load(string name) { return Placeholder.Load(folder, name, null); }
		public Object Load(string name, Type type) { return Placeholder.Load(folder, name, type); }
		public AssetBundleRequest LoadAsync(string name, Type type)
		{
			AssetBundleRequest r = new AssetBundleRequest { asset = Load(name, type) };
			r.Done();
			return r;
		}
		public void Unload(bool unloadAllLoadedObjects) { destroyed = true; }
	}

	// Blank placeholders for art, and the supply of components and wiring they stand for.
	internal static class Placeholder
	{
		internal static string FindFile(string folder, string path)
		{
			string full = Path.Combine(folder, path);
			if (File.Exists(full)) return full;
			string dir = Path.GetDirectoryName(full);
			if (!Directory.Exists(dir)) return null;
			string[] found = Directory.GetFiles(dir, Path.GetFileName(full) + ".*");
			return found.Length > 0 ? found[0] : null;
		}

		internal static Object Load(string folder, string path, Type type)
		{
			string name = Path.GetFileName(path);
			if (type == null || type == typeof(TextAsset) || type == typeof(Object))
			{
				string file = FindFile(folder, path);
				if (file != null) return new TextAsset(name, File.ReadAllBytes(file));
				if (type == typeof(TextAsset)) return null;
				type = typeof(GameObject);
			}
			if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
			{
				GameObject prefab = new GameObject(name, true, true, true);
				if (Application.prefabLoader != null) Application.prefabLoader(path, prefab);
				return type == typeof(GameObject) ? prefab : (Object)prefab.GetComponent(type);
			}
			Object blank = (Object)Activator.CreateInstance(type, true);
			blank.name = name;
			return blank;
		}

		internal static bool CanSupply(Type type)
		{
			return typeof(Component).IsAssignableFrom(type) && !type.IsAbstract && !type.IsInterface && type != typeof(Transform);
		}

		// Fills each null serialized GameObject or Component field with the child named after the
		// field (a placeholder child made for it if there is none), as the prefab's wiring would. A
		// made child sits in rows of its own, FIELDGroup/FIELDRow/FIELD, as a prefab's widget sits in
		// a sub-row that the code may hide (field.transform.parent, parent.parent). The children it
		// makes go four levels deep (three wired objects a level). A field of a script type of the
		// same assembly that the object or a parent already carries is left to the code to set (a
		// Character's target, an AnimEvent's chara).
		internal static void Wire(Component c)
		{
			int depth = 0;
			for (Transform t = c.transform; t != null && t.gameObject.wired; t = t.parent) depth++;
			if (depth > 9) return;
			foreach (System.Reflection.FieldInfo f in Object.SerializedFields(c.GetType()))
			{
				Type ft = f.FieldType;
				// A [HideInInspector] field is never set in the editor, so a prefab holds it null.
				if (f.GetValue(c) != null || f.IsDefined(typeof(HideInInspector), false)) continue;
				// A [Serializable] class field (a GUIStyle, say) is never null on a loaded component.
				if (ft.IsClass && ft.IsSerializable && !typeof(Object).IsAssignableFrom(ft) && !typeof(Delegate).IsAssignableFrom(ft) && ft.Assembly != typeof(object).Assembly && ft.GetConstructor(Type.EmptyTypes) != null)
				{ f.SetValue(c, Activator.CreateInstance(ft)); continue; }
				if (!(ft == typeof(GameObject) || ft == typeof(Transform) || CanSupply(ft))) continue;
				if (ft.Assembly == c.GetType().Assembly && c.GetComponentInParent(ft) != null) continue;
				string rows = f.Name + "Group/" + f.Name + "Row/";
				GameObject child = (c.transform.Find(f.Name) ?? c.transform.Find(rows + f.Name))?.gameObject;
				if (child == null)
				{
					Transform parent = c.transform;
					foreach (string name in (rows + f.Name).Split('/'))
					{
						child = new GameObject(name, true, true, c.gameObject.asset);
						child.wired = true;
						child.transform.SetParentQuiet(parent, false);
						parent = child.transform;
					}
					if (c.gameObject.live) c.transform.Find(f.Name + "Group").RefreshActive(false);
				}
				f.SetValue(c, ft == typeof(GameObject) ? child : ft == typeof(Transform) ? child.transform : (object)(child.components.Find(ft.IsInstanceOfType) ?? child.AddComponent(ft)));
			}
		}
	}
}

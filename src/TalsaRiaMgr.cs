/*
 * Loads UI prefabs through DataMgr, instantiates them, and keeps a registry of open windows keyed
 * by prefab path. CreateWindow reuses a live window for a path, reactivating it if needed.
 * Otherwise it creates one under "UI Root" with a LuaBehaviour attached and records it. A registry
 * entry whose object has been destroyed is dropped and recreated on the next request.
 */
using System.Collections.Generic;
using UnityEngine;

using SLua;

[CustomLuaClass]
public class TalsaRiaMgr
{
    public static UIAtlas MainAltas = null;
    public static UIAtlas HeroAltas = null;
    public static UIAtlas OtherIconAltas = null;

    public static UIAtlas SkillIconAltas = null;

    /// <summary>
    /// Path to window instance; entries can hold destroyed objects until the next lookup for that
    /// path removes them.
    /// </summary>
    [SLua.DoNotToLua()]
    static public Dictionary<string, GameObject> wins = new Dictionary<string, GameObject>();

    static Dictionary<string, GameObject> resCache = new Dictionary<string, GameObject>();

    /// <summary>
    /// A path already cached is left unchanged, so each prefab is loaded once into the cache.
    /// </summary>
    [SLua.DoNotToLua()]
    static public void CacheResource(string path)
    {
        if (resCache.ContainsKey(path))
        {
            return;
        }
        GameObject o = LoadRes(path);
        resCache.Add(path, o);
    }

    [SLua.DoNotToLua()]
    static public GameObject LoadRes(string path)
    {
        return DataMgr.LoadUIRes(path);
    }

    /// <summary>
    /// Without a target the instance has no parent.
    /// </summary>
    static public GameObject LoadControl(string path)
    {
        GameObject temp = LoadRes(path);

        return GameObject.Instantiate(temp) as GameObject;
    }

    static public GameObject LoadControl(GameObject target, string path)
    {
        GameObject prefab = LoadRes(path);
      
        // Parents the instance under target.
        return NGUITools.AddChild(target, prefab);
    }

    static public T LoadControl<T>(GameObject target, string path) where  T : MonoBehaviour
    {
        GameObject prefab = LoadRes(path);
        return NGUITools.AddChild(target, prefab).GetComponent<T>();
    }

    static public GameObject CreateWindow(string path)
    {
        if (wins.ContainsKey(path))
        {
            GameObject temp = wins[path];
            // A destroyed Unity object compares equal to null, so its stale entry is removed and a
            // fresh window is built.
            if (temp != null)
            {
                if (!temp.activeSelf)
                {
                    temp.SetActive(true);
                }
                return temp;
            }
            else
            {
                wins.Remove(path);
            }
        }
        GameObject obj = LoadRes(path);

        GameObject newObj = NGUITools.AddChild(GameObject.Find("UI Root"), obj);
        LuaBehaviour lb = newObj.GetComponent<LuaBehaviour>();
        // A LuaBehaviour is added only when the prefab has none, so each window ends up with one.
        if (lb == null)
        {
            newObj.AddComponent<LuaBehaviour>();
        }
        wins[path] = newObj;
        return newObj;
    }

    static public T CreateWindow<T>(string path) where T : MonoBehaviour
    {
        if (wins.ContainsKey(path))
        {
            GameObject temp = wins[path];
            if (temp != null)
            {
                if (!temp.activeSelf)
                {
                    temp.SetActive(true);
                }
                return temp.GetComponent<T>();
            }
            else
            {
                wins.Remove(path);
            }
        }

        GameObject obj = LoadRes(path);

        GameObject newObj = NGUITools.AddChild(GameObject.Find("UI Root"), obj);
        if (newObj.GetComponent<LuaBehaviour>() == null)
        {
            newObj.AddComponent<LuaBehaviour>();
        }
        wins[path] = newObj;
        // Returns null if the window has no T component, though it is still registered.
        T script = newObj.GetComponent<T>();
        return script;
    }
    /// <summary>
    /// The loop stops right after Remove, because changing the dictionary while enumerating it
    /// would throw on the next step.
    /// </summary>
    [SLua.DoNotToLua()]
    static public void RemoveWindow(GameObject obj)
    {
        foreach (KeyValuePair<string ,GameObject> item in wins)
        {
            if (item.Value == obj)
            {
                wins.Remove(item.Key);
                break;
            }
        }
    }
    /// <summary>
    /// Drops references only; registered windows are not destroyed.
    /// </summary>
    [SLua.DoNotToLua()]
    static public void RemoveAll()
    {
        MainAltas = null;
        HeroAltas = null;
        OtherIconAltas = null;

        wins.Clear();
    }

    /// <summary>
    /// Destroys every live window before clearing the registry.
    /// </summary>
    static public void DestoryAllWindow()
    {
        foreach (KeyValuePair<string, GameObject> item in wins)
        {
            if (item.Value != null)
            {
                GameObject.Destroy(item.Value);
            }
        }
        wins.Clear();
    }
}

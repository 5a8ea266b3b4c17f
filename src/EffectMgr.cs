/*
 * Loads, caches and instantiates effect prefabs by path, synchronously or through a coroutine. The
 * effs dictionary keeps one prefab per path, and every request gets a fresh Instantiate copy. An
 * async load first hands back an empty "eff" placeholder that is also stored in loadList. When the
 * asset arrives, a copy is parented under the placeholder only if that placeholder is still listed
 * and not destroyed. RemoveEff delists a placeholder so a pending load skips it, and RemoveAll
 * drops both caches.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SLua;

[CustomLuaClass]
public class EffectObject
{
    public GameObject gameObject;
    public Transform transform;

    public Transform bind;//绑定到谁身上

    [DoNotToLua]
    public void UpdatePos()
    {
        if (bind != null)
        {
            transform.position = bind.position;
        }
    }

    [DoNotToLua]
    public EffectObject(GameObject obj)
    {
        gameObject = obj;
        transform = obj.transform;

        bind = null;
    }

    public Vector3 position
    {
        get { return transform.position; }
        set { transform.position = value; }
    }

    public Quaternion rotation
    {
        get { return transform.rotation; }
        set { transform.rotation = value; }
    }
}


/// <summary>
/// Adds begin and end object references to an effect; nothing here assigns them.
/// </summary>
public class ChainEffectObject : EffectObject
{
    public GameObject begin;
    public GameObject end;
	
    public ChainEffectObject (GameObject obj) : base(obj)
    {
    }
}


[CustomLuaClass]
public static class EffectMgr
{
    /// <summary>
    /// Holds prefabs, not instances; callers always get copies, so a cached prefab must not be
    /// edited or destroyed.
    /// </summary>
    static Dictionary<string, GameObject> effs = new Dictionary<string, GameObject>();
    /// <summary>
    /// Async placeholders still waiting for their asset; _LoadAsyn checks this list before it
    /// attaches the loaded copy.
    /// </summary>
    static List<GameObject> loadList = new List<GameObject>();
    
    public static GameObject Load(string path)
    {
        GameObject eff = null;
        if (effs.ContainsKey(path))
        {
            eff = effs[path] as GameObject;

            // Unity's overloaded null check is true for a destroyed prefab. In that case the stale
            // key is removed and the code falls through to reload from DataMgr.
            if (eff == null)
            {
                Debug.Log("EffectMgr Load Have Key But No Have Value! Key =" + path);
                effs.Remove(path);
            }
            else
            {
                var copy = (Object.Instantiate(eff)) as GameObject;
                if (copy == null)
                {
                    Debug.Log("Instantiate " + path + "error!");
                    effs.Remove(path);
                }
                else
                {
                    return copy;
                }
            }
        }
        
        eff = DataMgr.LoadEffectRes(path);
        
        // Unity's implicit bool is false for both null and destroyed objects. On failure an empty
        // GameObject is returned, so callers never receive null.
        if (eff)
        {
            effs.Add(path, eff);
        }
        else
        {
            Debug.LogError(path + " not find!");
            return new GameObject();
        }

        var instance = (Object.Instantiate(eff)) as GameObject;

        return instance;
    }
    [DoNotToLua]
    public static GameObject LoadAsyn(string path, MonoBehaviour mb)
    {
        // If DataMgr already has the asset synchronously, it takes the blocking path and returns a
        // real instance instead of a placeholder.
        if (DataMgr.GetEffectSync(path) != null)
        {
            return Load(path);
        }
        if (effs.ContainsKey(path))
        {
            return Object.Instantiate(effs[path] as GameObject) as GameObject;
        }

        //全局移除，继续使用共享脚本
        var parent = new GameObject("eff");
        loadList.Add(parent);
        mb.StartCoroutine(_LoadAsyn(path, parent, null));
        return parent;
    }

    private static IEnumerator _LoadAsyn(string path, GameObject parent, AsynCallback callback)
    {
        if( Debug.isDebugBuild ) Debug.Log("Effect load: "+path);
        var req = DataMgr.LoadEffectResAsync(path);
        if (req != null)
        {
            yield return req;
            var eff = req.asset as GameObject;
            //Instantiate很耗时，但是不知道如何优化，我这里允许Unload当前帧加载的包，使用没有引用的资源。但实际上还是影响当前帧。
            if (eff != null)
            {
                // Two pending loads of the same path can both finish; the indexer overwrite keeps
                // the second from throwing on Add.
                if (effs.ContainsKey(path))
                {
                    effs[path] = eff;
                }
                else
                {
                    effs.Add(path, eff);
                }

                // Attaches only if the placeholder is still listed and alive; after RemoveEff or
                // RemoveAll the asset is cached but no instance is made.
                if (loadList.Exists(v => v == parent) && parent)
                {
                    var obj = (Object.Instantiate(eff)) as GameObject;
                    if (obj != null)
                    {
                        // The instance is placed at the placeholder's local origin with no
                        // rotation, so moving the placeholder moves the effect.
                        var t = obj.transform;
                        t.parent = parent.transform;
                        t.localPosition = Vector3.zero;
                        t.localRotation = Quaternion.identity;

                        if (callback != null)
                        {
                            callback(obj);
                        }
                    }
                }
            }
        }
        else
        {
            Debug.LogError("Effect not found : " + path);
        }

    }
    [DoNotToLua]
    public static GameObject LoadAsyn(string path, MonoBehaviour mb, AsynCallback callback)
    {
        // On a cache hit the callback runs at once, before this method returns, with the same
        // object that is returned.
        if (effs.ContainsKey(path))
        {
            var obj = Object.Instantiate(effs[path] as GameObject) as GameObject;
            callback(obj);
            return obj;
        }
        // Unlike the overload without a callback, this one does not check DataMgr.GetEffectSync,
        // so uncached paths always load through the coroutine.
        var parent = new GameObject("eff");
        //全局移除，继续使用共享脚本
        loadList.Add(parent);
        mb.StartCoroutine(_LoadAsyn(path, parent, callback));
        return parent;
    }


    [DoNotToLua]
    public static void RemoveEff(GameObject obj)
    {
        loadList.Remove(obj);
    }

    [DoNotToLua]
    public static void RemoveAll()
    {
        effs.Clear();
        loadList.Clear();
    }


    [DoNotToLua]
    public delegate void AsynCallback(GameObject obj);
}

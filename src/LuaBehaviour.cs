/*
 * Binds a GameObject to a Lua script. Awake picks the script, creates its table, injects the
 * registered objects into it and calls its Awake; later Unity callbacks are forwarded to
 * same-named Lua functions, with the table as the first argument. When the loader finds no script,
 * the table stays null and every callback is skipped.
 */
using UnityEngine;
using SLua;

[CustomLuaClass]
public class LuaBehaviour : MonoBehaviour
{
    [DoNotToLua]
    public string luaScript;

    [DoNotToLua]
    public GameObject[] regObjs;

    public LuaTable table;

    /// <summary>
    /// Off by default, so the Lua Update isn't called every frame unless requested.
    /// </summary>
    public bool needUpdate = false;

    /// <summary>
    /// True runs the script file each time and uses the table it returns. False goes through
    /// LuaMgr.NewTable, which runs the file once per name and builds a new instance from it.
    /// </summary>
    [DoNotToLua]
    public bool dofile = true;

    [DoNotToLua]
    public void CallMethod(string funcName)
    {
        LuaMgr.CallMethod(table, funcName);
    }

    void Awake()
    {
        if (string.IsNullOrEmpty(luaScript))
        {
            // With no script set, the object name minus "(Clone)" is used; for example,
            // "ShopPanel(Clone)" loads "ShopPanel".
            int index = name.IndexOf("(Clone)");
            if (index >= 0)
            {
                luaScript = name.Remove(index, "(Clone)".Length);
            }
            else
            {
                luaScript = name;
            }
        }

        // Probes the loader first, so a missing script leaves the table null instead of running
        // anything; the returned bytes aren't used here.
        byte[] data = LuaState.loaderDelegate(luaScript);
        if (data != null)
        {
            if (dofile)
            {
                table = LuaMgr.DoFile(luaScript);
            }
            else
            {
                table = LuaMgr.NewTable(luaScript);
            }
        }
        if (table != null)
        {
            if (regObjs != null)
            {
                foreach (GameObject item in regObjs)
                {
                    if (item != null)
                    {
                        // The component type comes from the first of these substrings found in the
                        // name, checked in this order. For example, "UILabelTitle" stores its
                        // UILabel under the key "UILabelTitle", and a name with none of them
                        // stores the GameObject itself.
                        if (item.name.Contains("UIButton"))
                        {
                            table[item.name] = item.GetComponent<UIButton>();
                        }
                        else if (item.name.Contains("UISprite"))
                        {
                            table[item.name] = item.GetComponent<UISprite>();
                        }
                        else if (item.name.Contains("UILabel"))
                        {
                            table[item.name] = item.GetComponent<UILabel>();
                        }
                        else if (item.name.Contains("UIGrid"))
                        {
                            table[item.name] = item.GetComponent<UIGrid>();
                        }
                        else if (item.name.Contains("UIScrollView"))
                        {
                            table[item.name] = item.GetComponent<UIScrollView>();
                        }
                        else if (item.name.Contains("UIPanel"))
                        {
                            table[item.name] = item.GetComponent<UIPanel>();
                        }
                        else
                        {
                            table[item.name] = item;
                        }
                    }
                }
            }
            LuaMgr.CallMethod(table, "Awake", table, gameObject);
        }
    }

    void Start()
    {
        if (table != null)
        {
            LuaMgr.CallMethod(table, "Start", table);
        }
    }

    void Update()
    {
        if (needUpdate && table != null)
        {
            LuaMgr.CallMethod(table, "Update", table);
        }
    }

    void OnEnable()
    {
        if(table != null)
        {
            LuaMgr.CallMethod(table, "OnEnable", table);
        }
    }

    void OnDisable()
    {
        if(table != null)
        {
            LuaMgr.CallMethod(table, "OnDisable", table);
        }
    }

    void OnDestroy()
    {
        // Runs whether or not a script was loaded, so the window is always unregistered.
        TalsaRiaMgr.RemoveWindow(this.gameObject);
        if (table != null)
        {
            LuaMgr.CallMethod(table, "OnDestroy", table);
        }
    }
}

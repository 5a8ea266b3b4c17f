/*
 * Owns the single SLua state and feeds it scripts from an asset bundle. Init creates the state and
 * installs luaLoader; InitLua then (re)loads the bundle, runs the bootstrap scripts and fetches
 * newObject. luaLoader caches each script's bytes and records its name in the Lua requireFiles
 * table. The other helpers look up Lua functions and call them, returning null when a function is
 * absent.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using SLua;

public class LuaMgr
{
    public static LuaSvr luaSvr;
    public static LuaState luaState;
    public static string luaPath;
    public static LuaFunction newObjectFunc;
    /// <summary>
    /// Script bytes by name. luaLoader fills it and InitLua clears it, so a new bundle is read
    /// fresh.
    /// </summary>
    public static Dictionary < string, byte[] > resDict = new Dictionary<string,byte[]>();
    /// <summary>
    /// Module tables by name for NewTable, so each script file runs once until InitLua clears the
    /// cache.
    /// </summary>
    public static Dictionary<string, LuaTable> tables = new Dictionary<string, LuaTable>();
    static LuaTable requireFiles;
    static AssetBundle bundle = null;
    public static void InitLua()
    {
        resDict.Clear();
        tables.Clear();
        if (bundle != null)
        {
            // Unload(false) frees the bundle but keeps any assets already loaded from it.
            bundle.Unload(false);
            bundle = null;
        }
        // Without the update check no bundle is loaded, so luaLoader returns null for every
        // script.
        if (InstallRes.CheckUpdate)
        {
            try
            {
                bundle = DataMgr.LoadBundle("lua.bytes");
            }
            catch (UnityException e)
            {
                Debug.LogException(e);
            }
        }
        // "unity" runs only on the first call; the requireFiles table fetched then is kept for
        // later calls.
        if (requireFiles == null)
        {
            luaState.doFile("unity");
            requireFiles = luaState.getTable("requireFiles");
        }
        luaState.doFile("init");
        newObjectFunc = luaState.getFunction("newObject");
    }

    public static void Init()
    {
        LuaState.loaderDelegate = luaLoader;

        string result = string.Empty;
        DateTime time = DateTime.Now;

        luaSvr = new LuaSvr();
        result += "init LuaSvr:" + (DateTime.Now - time).TotalMilliseconds + "\n";
        Debug.Log(result);
        luaState = luaSvr.luaState;
    }

    static byte[] ReadFile(string sSourcePath, string script)
    {
        DirectoryInfo dir = new DirectoryInfo(sSourcePath);
        DirectoryInfo[] dirs = dir.GetDirectories();
        foreach (DirectoryInfo d in dirs)
        {
            // Searches depth-first, visiting subdirectories before the current folder; the first
            // matching .lua file wins.
            byte[] data = ReadFile(d.FullName, script);
            if (data != null)
            {
                return data;
            }
        }
        FileInfo[] files = dir.GetFiles(script, SearchOption.TopDirectoryOnly);
        foreach (FileInfo f in files)
        {
            if (f.Extension != ".lua")
            {
                continue;
            }

            // Returns the file's raw bytes.
            byte[] data = EncryptSingle(f.FullName);
            if (data != null)
            {
                return data;
            }
        }

        return null;
    }

    static byte[] EncryptSingle(string script)
    {
        if (File.Exists(script))
        {
            FileStream fs = File.Open(script, FileMode.Open);
            long length = fs.Length;
            byte[] byteArray = new byte[length];
            fs.Read(byteArray, 0, byteArray.Length);
            fs.Close();
            return byteArray;
        }
        
        return null;
    }

    static byte[] luaLoader(string fn)
    {
        if (bundle == null)
            return null;
        if (resDict.ContainsKey(fn))
            return resDict[fn];
        // Loads the script as a TextAsset by name. Names missing from the bundle return null and
        // aren't cached, so they are looked up again on the next request.
        TextAsset textAsset = bundle.Load(fn) as TextAsset;
        if (textAsset == null)
            return null;
        resDict.Add(fn, textAsset.bytes);
        if (requireFiles != null)
            requireFiles[fn] = 1;
        return textAsset.bytes;
    }




    public static object CallMethod(LuaTable table, string function, params object[] args)
    {
        // Returns null when the table is null or the entry is missing or not a function, so
        // callers can invoke optional hooks freely.
        if (table == null || table[function] == null || !(table[function] is LuaFunction))
            return null;
        LuaFunction func = (LuaFunction)table[function];
        if (func == null)
            return null;
        try
        {
            if (args != null)
                return func.call(args);
            else
                return func.call();
        }
        catch (System.Exception e)
        {
            // Lua errors are logged as warnings and become a null result instead of being thrown.
            Debug.LogWarning(e);
        }

        return null;
    }

    public static object CallMethod(LuaTable table, string function)
    {
        // Passing null selects the no-argument call in the overload above.
        return CallMethod(table, function, null);
    }

    public static LuaTable DoFile(string filename)
    {
        return (LuaTable)luaState.doFile(filename);
    }
    public static LuaTable NewTable(string name)
    {
        LuaTable table = null;
        if (tables.ContainsKey(name))
        {
            table = tables[name];
        }
        else
        {
            table = (LuaTable)luaState.doFile(name);
            tables.Add(name, table);
        }
        // newObject receives the cached module table, and its result is a new instance on every
        // call.
        return (LuaTable)newObjectFunc.call(table);
    }
	public static int CallInt(LuaFunction fun,params object[] args){
		object b=fun.call(args);
		// Convert.ToInt32 gives 0 for a null result and rounds non-integral numbers.
		return System.Convert.ToInt32(b);
	}
    public static LuaFunction GetFunc(LuaTable table, string func)
    {
        return (LuaFunction)table[func];
    }

    public static object CallFunc(string func, params object[] args)
    {
        // Looks up a global function by name; returns null when no such function exists.
        LuaFunction f = luaState.getFunction(func);
        if (f != null)
        {
            return f.call(args);
        }
        return null;
    }

    public static object CallFunc(string func)
    {
        LuaFunction f = luaState.getFunction(func);
        if (f != null)
        {
            return f.call();
        }
        return null;
    }
}

/*
 * Static logging calls, exposed to Lua, that forward to Unity's Debug log at info, error and
 * warning level; d writes nothing.
 */
using UnityEngine;
using SLua;

[CustomLuaClass]
public class Log
{
    public static void i(string log)
    {
        Debug.Log(log);
    }

    public static void d(string log)
    {
    }

    public static void e(string log)
    {
        Debug.LogError(log);
    }

    public static void e(System.Exception e)
    {
        Debug.LogException(e);
    }

    public static void w(string log)
    {
        Debug.LogWarning(log);
    }
}

// Lua binding of UnityEngine.SleepTimeout: registers the type (see LuaUnityType).
public class Lua_UnityEngine_SleepTimeout : LuaUnityType { public static void reg(System.IntPtr l) { regType(l, typeof(UnityEngine.SleepTimeout)); } }

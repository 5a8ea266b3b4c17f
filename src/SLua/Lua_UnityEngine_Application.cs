// Lua binding of UnityEngine.Application: registers the type (see LuaUnityType).
public class Lua_UnityEngine_Application : LuaUnityType { public static void reg(System.IntPtr l) { regType(l, typeof(UnityEngine.Application)); } }

// Lua binding of UnityEngine.RenderSettings: registers the type (see LuaUnityType).
public class Lua_UnityEngine_RenderSettings : LuaUnityType { public static void reg(System.IntPtr l) { regType(l, typeof(UnityEngine.RenderSettings)); } }

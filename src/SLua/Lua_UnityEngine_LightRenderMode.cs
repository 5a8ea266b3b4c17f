// Lua binding of UnityEngine.LightRenderMode: registers the type (see LuaUnityType).
public class Lua_UnityEngine_LightRenderMode : LuaUnityType { public static void reg(System.IntPtr l) { regType(l, typeof(UnityEngine.LightRenderMode)); } }

// Lua binding of UnityEngine.LightShadows: registers the type (see LuaUnityType).
public class Lua_UnityEngine_LightShadows : LuaUnityType { public static void reg(System.IntPtr l) { regType(l, typeof(UnityEngine.LightShadows)); } }

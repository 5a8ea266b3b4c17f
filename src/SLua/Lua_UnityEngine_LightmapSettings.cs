// Lua binding of UnityEngine.LightmapSettings: registers the type (see LuaUnityType).
public class Lua_UnityEngine_LightmapSettings : LuaUnityType { public static void reg(System.IntPtr l) { regType(l, typeof(UnityEngine.LightmapSettings)); } }

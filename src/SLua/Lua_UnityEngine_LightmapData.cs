// Lua binding of UnityEngine.LightmapData: registers the type (see LuaUnityType).
public class Lua_UnityEngine_LightmapData : LuaUnityType { public static void reg(System.IntPtr l) { regType(l, typeof(UnityEngine.LightmapData)); } }

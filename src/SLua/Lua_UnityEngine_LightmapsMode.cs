// Lua binding of UnityEngine.LightmapsMode: registers the type (see LuaUnityType).
public class Lua_UnityEngine_LightmapsMode : LuaUnityType { public static void reg(System.IntPtr l) { regType(l, typeof(UnityEngine.LightmapsMode)); } }

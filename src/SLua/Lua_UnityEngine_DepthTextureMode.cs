// Lua binding of UnityEngine.DepthTextureMode: registers the type (see LuaUnityType).
public class Lua_UnityEngine_DepthTextureMode : LuaUnityType { public static void reg(System.IntPtr l) { regType(l, typeof(UnityEngine.DepthTextureMode)); } }

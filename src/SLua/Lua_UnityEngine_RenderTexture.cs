// Lua binding of UnityEngine.RenderTexture: registers the type (see LuaUnityType).
public class Lua_UnityEngine_RenderTexture : LuaUnityType { public static void reg(System.IntPtr l) { regType(l, typeof(UnityEngine.RenderTexture)); } }

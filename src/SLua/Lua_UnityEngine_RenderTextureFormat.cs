// Lua binding of UnityEngine.RenderTextureFormat: registers the type (see LuaUnityType).
public class Lua_UnityEngine_RenderTextureFormat : LuaUnityType { public static void reg(System.IntPtr l) { regType(l, typeof(UnityEngine.RenderTextureFormat)); } }

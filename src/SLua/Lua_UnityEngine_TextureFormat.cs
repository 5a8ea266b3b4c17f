// Lua binding of UnityEngine.TextureFormat: registers the type (see LuaUnityType).
public class Lua_UnityEngine_TextureFormat : LuaUnityType { public static void reg(System.IntPtr l) { regType(l, typeof(UnityEngine.TextureFormat)); } }

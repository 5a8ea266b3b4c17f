// Lua binding of UnityEngine.TextureWrapMode: registers the type (see LuaUnityType).
public class Lua_UnityEngine_TextureWrapMode : LuaUnityType { public static void reg(System.IntPtr l) { regType(l, typeof(UnityEngine.TextureWrapMode)); } }

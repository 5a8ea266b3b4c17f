// Lua binding of UnityEngine.Texture: registers the type (see LuaUnityType).
public class Lua_UnityEngine_Texture : LuaUnityType { public static void reg(System.IntPtr l) { regType(l, typeof(UnityEngine.Texture)); } }

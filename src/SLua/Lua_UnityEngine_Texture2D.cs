// Lua binding of UnityEngine.Texture2D: registers the type (see LuaUnityType).
public class Lua_UnityEngine_Texture2D : LuaUnityType { public static void reg(System.IntPtr l) { regType(l, typeof(UnityEngine.Texture2D)); } }

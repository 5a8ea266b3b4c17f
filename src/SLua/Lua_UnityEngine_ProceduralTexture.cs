// Lua binding of UnityEngine.ProceduralTexture: registers the type (see LuaUnityType).
public class Lua_UnityEngine_ProceduralTexture : LuaUnityType { public static void reg(System.IntPtr l) { regType(l, typeof(UnityEngine.ProceduralTexture)); } }

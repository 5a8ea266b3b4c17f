// Lua binding of UnityEngine.Texture3D: registers the type (see LuaUnityType).
public class Lua_UnityEngine_Texture3D : LuaUnityType { public static void reg(System.IntPtr l) { regType(l, typeof(UnityEngine.Texture3D)); } }

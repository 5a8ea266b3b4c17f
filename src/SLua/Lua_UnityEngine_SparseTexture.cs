// Lua binding of UnityEngine.SparseTexture: registers the type (see LuaUnityType).
public class Lua_UnityEngine_SparseTexture : LuaUnityType { public static void reg(System.IntPtr l) { regType(l, typeof(UnityEngine.SparseTexture)); } }

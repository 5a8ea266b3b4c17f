// Lua binding of UnityEngine.SkinnedMeshRenderer: registers the type (see LuaUnityType).
public class Lua_UnityEngine_SkinnedMeshRenderer : LuaUnityType { public static void reg(System.IntPtr l) { regType(l, typeof(UnityEngine.SkinnedMeshRenderer)); } }

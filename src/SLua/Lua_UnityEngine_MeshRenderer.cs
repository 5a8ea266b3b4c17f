// Lua binding of UnityEngine.MeshRenderer: registers the type (see LuaUnityType).
public class Lua_UnityEngine_MeshRenderer : LuaUnityType { public static void reg(System.IntPtr l) { regType(l, typeof(UnityEngine.MeshRenderer)); } }

// Lua binding of UnityEngine.TrailRenderer: registers the type (see LuaUnityType).
public class Lua_UnityEngine_TrailRenderer : LuaUnityType { public static void reg(System.IntPtr l) { regType(l, typeof(UnityEngine.TrailRenderer)); } }

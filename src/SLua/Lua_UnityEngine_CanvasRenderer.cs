// Lua binding of UnityEngine.CanvasRenderer: registers the type (see LuaUnityType).
public class Lua_UnityEngine_CanvasRenderer : LuaUnityType { public static void reg(System.IntPtr l) { regType(l, typeof(UnityEngine.CanvasRenderer)); } }

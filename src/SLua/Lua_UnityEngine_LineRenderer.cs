// Lua binding of UnityEngine.LineRenderer: registers the type (see LuaUnityType).
public class Lua_UnityEngine_LineRenderer : LuaUnityType { public static void reg(System.IntPtr l) { regType(l, typeof(UnityEngine.LineRenderer)); } }

// Lua binding of UnityEngine.Renderer: registers the type (see LuaUnityType).
public class Lua_UnityEngine_Renderer : LuaUnityType { public static void reg(System.IntPtr l) { regType(l, typeof(UnityEngine.Renderer)); } }

// Lua binding of UnityEngine.Camera: registers the type (see LuaUnityType).
public class Lua_UnityEngine_Camera : LuaUnityType { public static void reg(System.IntPtr l) { regType(l, typeof(UnityEngine.Camera)); } }

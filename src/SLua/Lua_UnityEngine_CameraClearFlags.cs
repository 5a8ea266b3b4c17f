// Lua binding of UnityEngine.CameraClearFlags: registers the type (see LuaUnityType).
public class Lua_UnityEngine_CameraClearFlags : LuaUnityType { public static void reg(System.IntPtr l) { regType(l, typeof(UnityEngine.CameraClearFlags)); } }

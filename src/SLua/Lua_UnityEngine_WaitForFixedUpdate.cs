// Lua binding of UnityEngine.WaitForFixedUpdate: registers the type (see LuaUnityType).
public class Lua_UnityEngine_WaitForFixedUpdate : LuaUnityType { public static void reg(System.IntPtr l) { regType(l, typeof(UnityEngine.WaitForFixedUpdate)); } }

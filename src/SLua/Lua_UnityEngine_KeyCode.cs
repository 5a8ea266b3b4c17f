// Lua binding of UnityEngine.KeyCode: registers the type (see LuaUnityType).
public class Lua_UnityEngine_KeyCode : LuaUnityType { public static void reg(System.IntPtr l) { regType(l, typeof(UnityEngine.KeyCode)); } }

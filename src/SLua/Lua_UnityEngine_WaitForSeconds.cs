// Lua binding of UnityEngine.WaitForSeconds: registers the type (see LuaUnityType).
public class Lua_UnityEngine_WaitForSeconds : LuaUnityType { public static void reg(System.IntPtr l) { regType(l, typeof(UnityEngine.WaitForSeconds)); } }

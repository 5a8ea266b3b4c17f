// Lua binding of UnityEngine.WaitForEndOfFrame: registers the type (see LuaUnityType).
public class Lua_UnityEngine_WaitForEndOfFrame : LuaUnityType { public static void reg(System.IntPtr l) { regType(l, typeof(UnityEngine.WaitForEndOfFrame)); } }

// Lua binding of UnityEngine.Input: registers the type (see LuaUnityType).
public class Lua_UnityEngine_Input : LuaUnityType { public static void reg(System.IntPtr l) { regType(l, typeof(UnityEngine.Input)); } }

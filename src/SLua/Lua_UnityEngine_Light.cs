// Lua binding of UnityEngine.Light: registers the type (see LuaUnityType).
public class Lua_UnityEngine_Light : LuaUnityType { public static void reg(System.IntPtr l) { regType(l, typeof(UnityEngine.Light)); } }

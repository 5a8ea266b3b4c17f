// Lua binding of UnityEngine.Time: registers the type (see LuaUnityType).
public class Lua_UnityEngine_Time : LuaUnityType { public static void reg(System.IntPtr l) { regType(l, typeof(UnityEngine.Time)); } }

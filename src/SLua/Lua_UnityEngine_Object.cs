// Lua binding of UnityEngine.Object: registers the type (see LuaUnityType).
public class Lua_UnityEngine_Object : LuaUnityType { public static void reg(System.IntPtr l) { regType(l, typeof(UnityEngine.Object)); } }

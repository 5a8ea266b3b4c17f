// Lua binding of UnityEngine.MissingComponentException: registers the type (see LuaUnityType).
public class Lua_UnityEngine_MissingComponentException : LuaUnityType { public static void reg(System.IntPtr l) { regType(l, typeof(UnityEngine.MissingComponentException)); } }

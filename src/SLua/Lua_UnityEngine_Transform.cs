// Lua binding of UnityEngine.Transform: registers the type (see LuaUnityType).
public class Lua_UnityEngine_Transform : LuaUnityType { public static void reg(System.IntPtr l) { regType(l, typeof(UnityEngine.Transform)); } }

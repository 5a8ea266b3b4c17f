// Lua binding of UnityEngine.GradientColorKey: registers the type (see LuaUnityType).
public class Lua_UnityEngine_GradientColorKey : LuaUnityType { public static void reg(System.IntPtr l) { regType(l, typeof(UnityEngine.GradientColorKey)); } }

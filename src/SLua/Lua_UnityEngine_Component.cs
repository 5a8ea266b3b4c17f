// Lua binding of UnityEngine.Component: registers the type (see LuaUnityType).
public class Lua_UnityEngine_Component : LuaUnityType { public static void reg(System.IntPtr l) { regType(l, typeof(UnityEngine.Component)); } }

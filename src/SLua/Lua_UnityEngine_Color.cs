// Lua binding of UnityEngine.Color: registers the type (see LuaUnityType).
public class Lua_UnityEngine_Color : LuaUnityType { public static void reg(System.IntPtr l) { regType(l, typeof(UnityEngine.Color)); } }

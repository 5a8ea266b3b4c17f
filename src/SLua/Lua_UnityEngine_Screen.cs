// Lua binding of UnityEngine.Screen: registers the type (see LuaUnityType).
public class Lua_UnityEngine_Screen : LuaUnityType { public static void reg(System.IntPtr l) { regType(l, typeof(UnityEngine.Screen)); } }

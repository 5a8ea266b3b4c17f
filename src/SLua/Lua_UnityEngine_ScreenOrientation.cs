// Lua binding of UnityEngine.ScreenOrientation: registers the type (see LuaUnityType).
public class Lua_UnityEngine_ScreenOrientation : LuaUnityType { public static void reg(System.IntPtr l) { regType(l, typeof(UnityEngine.ScreenOrientation)); } }

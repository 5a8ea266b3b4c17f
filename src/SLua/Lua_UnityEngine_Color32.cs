// Lua binding of UnityEngine.Color32: registers the type (see LuaUnityType).
public class Lua_UnityEngine_Color32 : LuaUnityType { public static void reg(System.IntPtr l) { regType(l, typeof(UnityEngine.Color32)); } }

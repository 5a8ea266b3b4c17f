// Lua binding of UnityEngine.RectTransform: registers the type (see LuaUnityType).
public class Lua_UnityEngine_RectTransform : LuaUnityType { public static void reg(System.IntPtr l) { regType(l, typeof(UnityEngine.RectTransform)); } }

// Lua binding of UnityEngine.RectTransformUtility: registers the type (see LuaUnityType).
public class Lua_UnityEngine_RectTransformUtility : LuaUnityType { public static void reg(System.IntPtr l) { regType(l, typeof(UnityEngine.RectTransformUtility)); } }

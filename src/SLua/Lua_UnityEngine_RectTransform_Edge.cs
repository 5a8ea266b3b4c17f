// Lua binding of UnityEngine.RectTransform.Edge: registers the type (see LuaUnityType).
public class Lua_UnityEngine_RectTransform_Edge : LuaUnityType { public static void reg(System.IntPtr l) { regType(l, typeof(UnityEngine.RectTransform.Edge)); } }

// Lua binding of UnityEngine.RectTransform.Axis: registers the type (see LuaUnityType).
public class Lua_UnityEngine_RectTransform_Axis : LuaUnityType { public static void reg(System.IntPtr l) { regType(l, typeof(UnityEngine.RectTransform.Axis)); } }

// Lua binding of UnityEngine.DrivenRectTransformTracker: registers the type (see LuaUnityType).
public class Lua_UnityEngine_DrivenRectTransformTracker : LuaUnityType { public static void reg(System.IntPtr l) { regType(l, typeof(UnityEngine.DrivenRectTransformTracker)); } }

// Lua binding of UnityEngine.AnimationCurve: registers the type (see LuaUnityType).
public class Lua_UnityEngine_AnimationCurve : LuaUnityType { public static void reg(System.IntPtr l) { regType(l, typeof(UnityEngine.AnimationCurve)); } }

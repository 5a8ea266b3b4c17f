// Lua binding of UnityEngine.AnimationInfo: registers the type (see LuaUnityType).
public class Lua_UnityEngine_AnimationInfo : LuaUnityType { public static void reg(System.IntPtr l) { regType(l, typeof(UnityEngine.AnimationInfo)); } }

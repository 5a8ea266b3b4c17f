// Lua binding of UnityEngine.AnimationBlendMode: registers the type (see LuaUnityType).
public class Lua_UnityEngine_AnimationBlendMode : LuaUnityType { public static void reg(System.IntPtr l) { regType(l, typeof(UnityEngine.AnimationBlendMode)); } }

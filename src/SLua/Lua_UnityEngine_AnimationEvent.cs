// Lua binding of UnityEngine.AnimationEvent: registers the type (see LuaUnityType).
public class Lua_UnityEngine_AnimationEvent : LuaUnityType { public static void reg(System.IntPtr l) { regType(l, typeof(UnityEngine.AnimationEvent)); } }

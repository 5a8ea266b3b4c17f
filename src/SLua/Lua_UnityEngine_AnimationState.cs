// Lua binding of UnityEngine.AnimationState: registers the type (see LuaUnityType).
public class Lua_UnityEngine_AnimationState : LuaUnityType { public static void reg(System.IntPtr l) { regType(l, typeof(UnityEngine.AnimationState)); } }

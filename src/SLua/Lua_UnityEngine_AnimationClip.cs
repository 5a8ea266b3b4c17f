// Lua binding of UnityEngine.AnimationClip: registers the type (see LuaUnityType).
public class Lua_UnityEngine_AnimationClip : LuaUnityType { public static void reg(System.IntPtr l) { regType(l, typeof(UnityEngine.AnimationClip)); } }

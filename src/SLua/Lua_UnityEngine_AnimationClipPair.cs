// Lua binding of UnityEngine.AnimationClipPair: registers the type (see LuaUnityType).
public class Lua_UnityEngine_AnimationClipPair : LuaUnityType { public static void reg(System.IntPtr l) { regType(l, typeof(UnityEngine.AnimationClipPair)); } }

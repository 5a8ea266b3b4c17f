// Lua binding of UnityEngine.AnimationPlayMode: registers the type (see LuaUnityType).
public class Lua_UnityEngine_AnimationPlayMode : LuaUnityType { public static void reg(System.IntPtr l) { regType(l, typeof(UnityEngine.AnimationPlayMode)); } }

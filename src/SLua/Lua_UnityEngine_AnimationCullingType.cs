// Lua binding of UnityEngine.AnimationCullingType: registers the type (see LuaUnityType).
public class Lua_UnityEngine_AnimationCullingType : LuaUnityType { public static void reg(System.IntPtr l) { regType(l, typeof(UnityEngine.AnimationCullingType)); } }

// Lua binding of UnityEngine.AudioClip: registers the type (see LuaUnityType).
public class Lua_UnityEngine_AudioClip : LuaUnityType { public static void reg(System.IntPtr l) { regType(l, typeof(UnityEngine.AudioClip)); } }

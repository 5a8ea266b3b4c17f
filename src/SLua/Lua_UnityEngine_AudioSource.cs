// Lua binding of UnityEngine.AudioSource: registers the type (see LuaUnityType).
public class Lua_UnityEngine_AudioSource : LuaUnityType { public static void reg(System.IntPtr l) { regType(l, typeof(UnityEngine.AudioSource)); } }

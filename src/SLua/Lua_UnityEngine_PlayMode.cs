// Lua binding of UnityEngine.PlayMode: registers the type (see LuaUnityType).
public class Lua_UnityEngine_PlayMode : LuaUnityType { public static void reg(System.IntPtr l) { regType(l, typeof(UnityEngine.PlayMode)); } }

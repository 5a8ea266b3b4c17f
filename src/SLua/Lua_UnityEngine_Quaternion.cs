// Lua binding of UnityEngine.Quaternion: registers the type (see LuaUnityType).
public class Lua_UnityEngine_Quaternion : LuaUnityType { public static void reg(System.IntPtr l) { regType(l, typeof(UnityEngine.Quaternion)); } }

// Lua binding of UnityEngine.Animation: registers the type (see LuaUnityType).
public class Lua_UnityEngine_Animation : LuaUnityType { public static void reg(System.IntPtr l) { regType(l, typeof(UnityEngine.Animation)); } }

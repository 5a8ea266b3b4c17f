// Lua binding of UnityEngine.GameObject: registers the type (see LuaUnityType).
public class Lua_UnityEngine_GameObject : LuaUnityType { public static void reg(System.IntPtr l) { regType(l, typeof(UnityEngine.GameObject)); } }

// Lua binding of UnityEngine.Vector2: registers the type (see LuaUnityType).
public class Lua_UnityEngine_Vector2 : LuaUnityType { public static void reg(System.IntPtr l) { regType(l, typeof(UnityEngine.Vector2)); } }

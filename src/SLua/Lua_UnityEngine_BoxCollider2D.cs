// Lua binding of UnityEngine.BoxCollider2D: registers the type (see LuaUnityType).
public class Lua_UnityEngine_BoxCollider2D : LuaUnityType { public static void reg(System.IntPtr l) { regType(l, typeof(UnityEngine.BoxCollider2D)); } }

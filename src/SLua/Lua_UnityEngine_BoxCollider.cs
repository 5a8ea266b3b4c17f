// Lua binding of UnityEngine.BoxCollider: registers the type (see LuaUnityType).
public class Lua_UnityEngine_BoxCollider : LuaUnityType { public static void reg(System.IntPtr l) { regType(l, typeof(UnityEngine.BoxCollider)); } }

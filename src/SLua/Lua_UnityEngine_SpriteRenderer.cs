// Lua binding of UnityEngine.SpriteRenderer: registers the type (see LuaUnityType).
public class Lua_UnityEngine_SpriteRenderer : LuaUnityType { public static void reg(System.IntPtr l) { regType(l, typeof(UnityEngine.SpriteRenderer)); } }

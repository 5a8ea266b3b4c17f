// Lua binding of UnityEngine.Mathf: registers the type (see LuaUnityType).
public class Lua_UnityEngine_Mathf : LuaUnityType { public static void reg(System.IntPtr l) { regType(l, typeof(UnityEngine.Mathf)); } }

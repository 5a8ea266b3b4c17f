// Lua binding of UnityEngine.ScriptableObject: registers the type (see LuaUnityType).
public class Lua_UnityEngine_ScriptableObject : LuaUnityType { public static void reg(System.IntPtr l) { regType(l, typeof(UnityEngine.ScriptableObject)); } }

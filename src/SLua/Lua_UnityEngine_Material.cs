// Lua binding of UnityEngine.Material: registers the type (see LuaUnityType).
public class Lua_UnityEngine_Material : LuaUnityType { public static void reg(System.IntPtr l) { regType(l, typeof(UnityEngine.Material)); } }

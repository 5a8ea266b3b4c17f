// Lua binding of UnityEngine.Vector3: registers the type (see LuaUnityType).
public class Lua_UnityEngine_Vector3 : LuaUnityType { public static void reg(System.IntPtr l) { regType(l, typeof(UnityEngine.Vector3)); } }

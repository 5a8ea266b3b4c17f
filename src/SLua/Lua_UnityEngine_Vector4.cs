// Lua binding of UnityEngine.Vector4: registers the type (see LuaUnityType).
public class Lua_UnityEngine_Vector4 : LuaUnityType { public static void reg(System.IntPtr l) { regType(l, typeof(UnityEngine.Vector4)); } }

// Lua binding of UnityEngine.ColorSpace: registers the type (see LuaUnityType).
public class Lua_UnityEngine_ColorSpace : LuaUnityType { public static void reg(System.IntPtr l) { regType(l, typeof(UnityEngine.ColorSpace)); } }

// Lua binding of UnityEngine.LightType: registers the type (see LuaUnityType).
public class Lua_UnityEngine_LightType : LuaUnityType { public static void reg(System.IntPtr l) { regType(l, typeof(UnityEngine.LightType)); } }

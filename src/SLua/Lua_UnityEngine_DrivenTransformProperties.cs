// Lua binding of UnityEngine.DrivenTransformProperties: registers the type (see LuaUnityType).
public class Lua_UnityEngine_DrivenTransformProperties : LuaUnityType { public static void reg(System.IntPtr l) { regType(l, typeof(UnityEngine.DrivenTransformProperties)); } }

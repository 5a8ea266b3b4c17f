// Lua binding of UnityEngine.LightProbeGroup: registers the type (see LuaUnityType).
public class Lua_UnityEngine_LightProbeGroup : LuaUnityType { public static void reg(System.IntPtr l) { regType(l, typeof(UnityEngine.LightProbeGroup)); } }

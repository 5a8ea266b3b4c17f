// Lua binding of UnityEngine.LightProbes: registers the type (see LuaUnityType).
public class Lua_UnityEngine_LightProbes : LuaUnityType { public static void reg(System.IntPtr l) { regType(l, typeof(UnityEngine.LightProbes)); } }

// Lua binding of UnityEngine.TouchPhase: registers the type (see LuaUnityType).
public class Lua_UnityEngine_TouchPhase : LuaUnityType { public static void reg(System.IntPtr l) { regType(l, typeof(UnityEngine.TouchPhase)); } }

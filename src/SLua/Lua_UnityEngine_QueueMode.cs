// Lua binding of UnityEngine.QueueMode: registers the type (see LuaUnityType).
public class Lua_UnityEngine_QueueMode : LuaUnityType { public static void reg(System.IntPtr l) { regType(l, typeof(UnityEngine.QueueMode)); } }

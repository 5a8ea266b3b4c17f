// Lua binding of UnityEngine.Behaviour: registers the type (see LuaUnityType).
public class Lua_UnityEngine_Behaviour : LuaUnityType { public static void reg(System.IntPtr l) { regType(l, typeof(UnityEngine.Behaviour)); } }

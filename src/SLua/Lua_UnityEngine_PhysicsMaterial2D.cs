// Lua binding of UnityEngine.PhysicsMaterial2D: registers the type (see LuaUnityType).
public class Lua_UnityEngine_PhysicsMaterial2D : LuaUnityType { public static void reg(System.IntPtr l) { regType(l, typeof(UnityEngine.PhysicsMaterial2D)); } }

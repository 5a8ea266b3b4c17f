// Lua binding of UnityEngine.PhysicMaterial: registers the type (see LuaUnityType).
public class Lua_UnityEngine_PhysicMaterial : LuaUnityType { public static void reg(System.IntPtr l) { regType(l, typeof(UnityEngine.PhysicMaterial)); } }

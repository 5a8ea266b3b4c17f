// Lua binding of UnityEngine.PhysicMaterialCombine: registers the type (see LuaUnityType).
public class Lua_UnityEngine_PhysicMaterialCombine : LuaUnityType { public static void reg(System.IntPtr l) { regType(l, typeof(UnityEngine.PhysicMaterialCombine)); } }

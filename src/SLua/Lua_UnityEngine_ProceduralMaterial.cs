// Lua binding of UnityEngine.ProceduralMaterial: registers the type (see LuaUnityType).
public class Lua_UnityEngine_ProceduralMaterial : LuaUnityType { public static void reg(System.IntPtr l) { regType(l, typeof(UnityEngine.ProceduralMaterial)); } }

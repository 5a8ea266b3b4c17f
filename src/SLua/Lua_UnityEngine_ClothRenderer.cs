// Lua binding of UnityEngine.ClothRenderer: registers the type (see LuaUnityType).
public class Lua_UnityEngine_ClothRenderer : LuaUnityType { public static void reg(System.IntPtr l) { regType(l, typeof(UnityEngine.ClothRenderer)); } }

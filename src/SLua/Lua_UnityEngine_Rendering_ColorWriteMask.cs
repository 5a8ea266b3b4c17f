// Lua binding of UnityEngine.Rendering.ColorWriteMask: registers the type (see LuaUnityType).
public class Lua_UnityEngine_Rendering_ColorWriteMask : LuaUnityType { public static void reg(System.IntPtr l) { regType(l, typeof(UnityEngine.Rendering.ColorWriteMask)); } }

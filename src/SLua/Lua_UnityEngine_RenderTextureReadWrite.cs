// Lua binding of UnityEngine.RenderTextureReadWrite: registers the type (see LuaUnityType).
public class Lua_UnityEngine_RenderTextureReadWrite : LuaUnityType { public static void reg(System.IntPtr l) { regType(l, typeof(UnityEngine.RenderTextureReadWrite)); } }

// Lua binding of UnityEngine.ParticleRenderer: registers the type (see LuaUnityType).
public class Lua_UnityEngine_ParticleRenderer : LuaUnityType { public static void reg(System.IntPtr l) { regType(l, typeof(UnityEngine.ParticleRenderer)); } }

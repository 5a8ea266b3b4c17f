// Lua binding of UnityEngine.ParticleSystemRenderer: registers the type (see LuaUnityType).
public class Lua_UnityEngine_ParticleSystemRenderer : LuaUnityType { public static void reg(System.IntPtr l) { regType(l, typeof(UnityEngine.ParticleSystemRenderer)); } }

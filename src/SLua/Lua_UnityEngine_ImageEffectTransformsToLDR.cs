// Lua binding of UnityEngine.ImageEffectTransformsToLDR: registers the type (see LuaUnityType).
public class Lua_UnityEngine_ImageEffectTransformsToLDR : LuaUnityType { public static void reg(System.IntPtr l) { regType(l, typeof(UnityEngine.ImageEffectTransformsToLDR)); } }

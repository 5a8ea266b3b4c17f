// Lua binding of UnityEngine.MonoBehaviour: registers the type (see LuaUnityType).
public class Lua_UnityEngine_MonoBehaviour : LuaUnityType { public static void reg(System.IntPtr l) { regType(l, typeof(UnityEngine.MonoBehaviour)); } }

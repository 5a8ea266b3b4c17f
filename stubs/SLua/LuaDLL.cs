// Stands in for SLua's native-call layer (LuaInterface.LuaDLL, not the real one): the two calls the
// wrappers in src/ make, on KeraLua's Lua 5.4. luaL_error does not raise: a Lua error must never
// unwind through managed frames, so it records the message, the wrapper returns, and the function
// Lua called hands the message to a small Lua wrapper that raises it (see LuaObject.trampoline).
using System;
using KeraLua;

namespace LuaInterface
{
	public delegate int LuaCSFunction(IntPtr luaState);

	public static class LuaDLL
	{
		[ThreadStatic]
		internal static string pendingError;

		public static int luaL_error(IntPtr luaState, string message)
		{
			pendingError = message;
			return 0;
		}

		public static int lua_gettop(IntPtr luaState)
		{
			return Lua.FromIntPtr(luaState).GetTop();
		}
	}
}

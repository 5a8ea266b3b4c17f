/// <summary>
/// Exposes TalentlimitData to Lua scripts through SLua, with a constructor plus read and write
/// access to six string members, talent1 through talent6. Each static callback receives the raw Lua
/// state, takes the target object and any argument off the Lua stack, touches one member, and
/// returns how many values it pushed back. The reg method builds the type table, attaches each
/// getter and setter pair by member name, and then turns the table into a metatable bound to the
/// constructor below. An exception inside any callback becomes a Lua error carrying the exception
/// text.
/// </summary>
public class Lua_TalentlimitData : SLua.LuaObject {
	public Lua_TalentlimitData() {
	}
	/// <summary>
	/// The MonoPInvokeCallback attribute lets native Lua code call this static method on
	/// ahead-of-time compiled Mono platforms; each callback in this class carries it for that
	/// reason.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int constructor(System.IntPtr l) {
		try {
			// No Lua arguments are read, so any values passed to the constructor call are ignored
			// and a default TalentlimitData is created.
			TalentlimitData o = new TalentlimitData();
			SLua.LuaObject.pushValue(l, o);
			// Returning 1 tells Lua that one value, the new object, was left on the stack as the
			// call's result.
			return 1;
		} catch (System.Exception e) {
			// luaL_error raises a Lua error with the full exception text, so the failure surfaces
			// in the calling script; the return 0 that follows gives the method a value on every
			// path.
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int get_talent1(System.IntPtr l) {
		try {
			// checkSelf reads the object in stack slot 1, the value the member was accessed on; if
			// that is not a TalentlimitData the cast throws and the catch turns it into a Lua
			// error.
			TalentlimitData o = (TalentlimitData) SLua.LuaObject.checkSelf(l);
			SLua.LuaObject.pushValue(l, o.talent1);
			// One value pushed, so the Lua expression evaluates to talent1.
			return 1;
		} catch (System.Exception e) {
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int set_talent1(System.IntPtr l) {
		try {
			TalentlimitData o = (TalentlimitData) SLua.LuaObject.checkSelf(l);
			string v;
			// Setter calls arrive with the object in slot 1 and the new value in slot 2; if
			// reading slot 2 as a string throws, the assignment below is skipped and talent1 keeps
			// its old value.
			SLua.LuaObject.checkType(l, 2, out v);
			o.talent1 = v;
			// Returning 0 because an assignment yields no values back to Lua.
			return 0;
		} catch (System.Exception e) {
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int get_talent2(System.IntPtr l) {
		try {
			TalentlimitData o = (TalentlimitData) SLua.LuaObject.checkSelf(l);
			// Same pattern as talent1: object from slot 1, member pushed, one result.
			SLua.LuaObject.pushValue(l, o.talent2);
			return 1;
		} catch (System.Exception e) {
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int set_talent2(System.IntPtr l) {
		try {
			TalentlimitData o = (TalentlimitData) SLua.LuaObject.checkSelf(l);
			string v;
			// The string for talent2 comes from slot 2, as with talent1.
			SLua.LuaObject.checkType(l, 2, out v);
			o.talent2 = v;
			return 0;
		} catch (System.Exception e) {
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int get_talent3(System.IntPtr l) {
		try {
			TalentlimitData o = (TalentlimitData) SLua.LuaObject.checkSelf(l);
			SLua.LuaObject.pushValue(l, o.talent3);
			return 1;
		} catch (System.Exception e) {
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int set_talent3(System.IntPtr l) {
		try {
			TalentlimitData o = (TalentlimitData) SLua.LuaObject.checkSelf(l);
			string v;
			SLua.LuaObject.checkType(l, 2, out v);
			o.talent3 = v;
			return 0;
		} catch (System.Exception e) {
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int get_talent4(System.IntPtr l) {
		try {
			TalentlimitData o = (TalentlimitData) SLua.LuaObject.checkSelf(l);
			// talent4 is read the same way as the other five members.
			SLua.LuaObject.pushValue(l, o.talent4);
			return 1;
		} catch (System.Exception e) {
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int set_talent4(System.IntPtr l) {
		try {
			TalentlimitData o = (TalentlimitData) SLua.LuaObject.checkSelf(l);
			string v;
			SLua.LuaObject.checkType(l, 2, out v);
			o.talent4 = v;
			return 0;
		} catch (System.Exception e) {
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int get_talent5(System.IntPtr l) {
		try {
			TalentlimitData o = (TalentlimitData) SLua.LuaObject.checkSelf(l);
			SLua.LuaObject.pushValue(l, o.talent5);
			return 1;
		} catch (System.Exception e) {
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int set_talent5(System.IntPtr l) {
		try {
			TalentlimitData o = (TalentlimitData) SLua.LuaObject.checkSelf(l);
			string v;
			SLua.LuaObject.checkType(l, 2, out v);
			// talent5 changes only once slot 2 has been read successfully.
			o.talent5 = v;
			return 0;
		} catch (System.Exception e) {
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int get_talent6(System.IntPtr l) {
		try {
			TalentlimitData o = (TalentlimitData) SLua.LuaObject.checkSelf(l);
			SLua.LuaObject.pushValue(l, o.talent6);
			return 1;
		} catch (System.Exception e) {
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int set_talent6(System.IntPtr l) {
		try {
			TalentlimitData o = (TalentlimitData) SLua.LuaObject.checkSelf(l);
			string v;
			SLua.LuaObject.checkType(l, 2, out v);
			// talent6 is the last member registered by reg below.
			o.talent6 = v;
			return 0;
		} catch (System.Exception e) {
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Needs a live Lua state, and the three steps must run in order: getTypeTable opens the table
	/// named TalentlimitData, each addMember adds a getter and setter under a member name, and
	/// createTypeMetatable finishes it.
	/// </summary>
	public static void reg(System.IntPtr l) {
		SLua.LuaObject.getTypeTable(l, "TalentlimitData");
		// The trailing true registers the member as an instance member, so a script writing
		// obj.talent1 = "x" reaches set_talent1 with obj in slot 1 and "x" in slot 2.
		SLua.LuaObject.addMember(l, "talent1",new LuaInterface.LuaCSFunction(get_talent1),new LuaInterface.LuaCSFunction(set_talent1),true);
		SLua.LuaObject.addMember(l, "talent2",new LuaInterface.LuaCSFunction(get_talent2),new LuaInterface.LuaCSFunction(set_talent2),true);
		SLua.LuaObject.addMember(l, "talent3",new LuaInterface.LuaCSFunction(get_talent3),new LuaInterface.LuaCSFunction(set_talent3),true);
		SLua.LuaObject.addMember(l, "talent4",new LuaInterface.LuaCSFunction(get_talent4),new LuaInterface.LuaCSFunction(set_talent4),true);
		SLua.LuaObject.addMember(l, "talent5",new LuaInterface.LuaCSFunction(get_talent5),new LuaInterface.LuaCSFunction(set_talent5),true);
		SLua.LuaObject.addMember(l, "talent6",new LuaInterface.LuaCSFunction(get_talent6),new LuaInterface.LuaCSFunction(set_talent6),true);
		// Called after every addMember so the metatable it builds holds all six members; it also
		// ties the constructor callback to the TalentlimitData type.
		SLua.LuaObject.createTypeMetatable(l, new LuaInterface.LuaCSFunction(constructor), typeof(TalentlimitData));
	}
}

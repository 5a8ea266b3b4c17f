/// <summary>
/// Exposes TalentuseData to Lua scripts through SLua, with a constructor and read and write access
/// to five integer members: talentlv, num, returnnum, specnum and returnspecnum. Each callback
/// takes the Lua state, casts the object in stack slot 1, and either pushes one member's value or
/// reads a new integer from slot 2 and stores it. reg builds the TalentuseData type table, adds the
/// five getter and setter pairs, and then creates the metatable that binds the constructor. An
/// exception in any callback becomes a Lua error carrying the exception text.
/// </summary>
public class Lua_TalentuseData : SLua.LuaObject {
	public Lua_TalentuseData() {
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int constructor(System.IntPtr l) {
		try {
			// Constructor arguments from Lua are not read, so every new object starts with the
			// default values of TalentuseData.
			TalentuseData o = new TalentuseData();
			SLua.LuaObject.pushValue(l, o);
			// One result, the new object, is left for Lua.
			return 1;
		} catch (System.Exception e) {
			// The exception text becomes a Lua error in the calling script; the return 0 after it
			// gives the method a value on every path.
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int get_talentlv(System.IntPtr l) {
		try {
			// A value in slot 1 that is not a TalentuseData makes the cast throw, which the catch
			// reports to Lua.
			TalentuseData o = (TalentuseData) SLua.LuaObject.checkSelf(l);
			SLua.LuaObject.pushValue(l, o.talentlv);
			return 1;
		} catch (System.Exception e) {
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int set_talentlv(System.IntPtr l) {
		try {
			TalentuseData o = (TalentuseData) SLua.LuaObject.checkSelf(l);
			int v;
			// Slot 2 holds the value being assigned; checkType reads it as an int, and if that
			// throws, talentlv keeps its old value.
			SLua.LuaObject.checkType(l, 2, out v);
			o.talentlv = v;
			// Returning 0 because an assignment gives no results back to Lua.
			return 0;
		} catch (System.Exception e) {
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int get_num(System.IntPtr l) {
		try {
			TalentuseData o = (TalentuseData) SLua.LuaObject.checkSelf(l);
			// num is pushed as a single result, like talentlv.
			SLua.LuaObject.pushValue(l, o.num);
			return 1;
		} catch (System.Exception e) {
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int set_num(System.IntPtr l) {
		try {
			TalentuseData o = (TalentuseData) SLua.LuaObject.checkSelf(l);
			int v;
			// num is set from slot 2 with the same int read as talentlv.
			SLua.LuaObject.checkType(l, 2, out v);
			o.num = v;
			return 0;
		} catch (System.Exception e) {
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int get_returnnum(System.IntPtr l) {
		try {
			TalentuseData o = (TalentuseData) SLua.LuaObject.checkSelf(l);
			SLua.LuaObject.pushValue(l, o.returnnum);
			return 1;
		} catch (System.Exception e) {
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int set_returnnum(System.IntPtr l) {
		try {
			TalentuseData o = (TalentuseData) SLua.LuaObject.checkSelf(l);
			int v;
			SLua.LuaObject.checkType(l, 2, out v);
			o.returnnum = v;
			return 0;
		} catch (System.Exception e) {
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int get_specnum(System.IntPtr l) {
		try {
			TalentuseData o = (TalentuseData) SLua.LuaObject.checkSelf(l);
			// specnum follows the same one-result getter pattern.
			SLua.LuaObject.pushValue(l, o.specnum);
			return 1;
		} catch (System.Exception e) {
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int set_specnum(System.IntPtr l) {
		try {
			TalentuseData o = (TalentuseData) SLua.LuaObject.checkSelf(l);
			int v;
			SLua.LuaObject.checkType(l, 2, out v);
			o.specnum = v;
			return 0;
		} catch (System.Exception e) {
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int get_returnspecnum(System.IntPtr l) {
		try {
			TalentuseData o = (TalentuseData) SLua.LuaObject.checkSelf(l);
			SLua.LuaObject.pushValue(l, o.returnspecnum);
			return 1;
		} catch (System.Exception e) {
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int set_returnspecnum(System.IntPtr l) {
		try {
			TalentuseData o = (TalentuseData) SLua.LuaObject.checkSelf(l);
			int v;
			SLua.LuaObject.checkType(l, 2, out v);
			// returnspecnum changes only after slot 2 has been read as an int.
			o.returnspecnum = v;
			return 0;
		} catch (System.Exception e) {
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Needs a live Lua state; the table is opened first, members are added next, and the metatable
	/// is created last.
	/// </summary>
	public static void reg(System.IntPtr l) {
		SLua.LuaObject.getTypeTable(l, "TalentuseData");
		// The trailing true makes talentlv an instance member, so obj.talentlv = 3 in a script
		// reaches set_talentlv with 3 in slot 2.
		SLua.LuaObject.addMember(l, "talentlv",new LuaInterface.LuaCSFunction(get_talentlv),new LuaInterface.LuaCSFunction(set_talentlv),true);
		SLua.LuaObject.addMember(l, "num",new LuaInterface.LuaCSFunction(get_num),new LuaInterface.LuaCSFunction(set_num),true);
		SLua.LuaObject.addMember(l, "returnnum",new LuaInterface.LuaCSFunction(get_returnnum),new LuaInterface.LuaCSFunction(set_returnnum),true);
		SLua.LuaObject.addMember(l, "specnum",new LuaInterface.LuaCSFunction(get_specnum),new LuaInterface.LuaCSFunction(set_specnum),true);
		SLua.LuaObject.addMember(l, "returnspecnum",new LuaInterface.LuaCSFunction(get_returnspecnum),new LuaInterface.LuaCSFunction(set_returnspecnum),true);
		// Runs after all five addMember calls so the metatable includes them, and links the
		// constructor callback to the TalentuseData type.
		SLua.LuaObject.createTypeMetatable(l, new LuaInterface.LuaCSFunction(constructor), typeof(TalentuseData));
	}
}

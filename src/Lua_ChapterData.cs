/*
 * Lets Lua scripts create ChapterData objects and read or write its seven fields. reg registers a
 * type table, one accessor pair per field, and a metatable holding the constructor. Accessors take
 * the instance from stack slot 1 and any new value from slot 2, push at most one result, and
 * report failures to Lua as errors through luaL_error.
 */
using System;
using LuaInterface;
using SLua;
using Object = UnityEngine.Object;
public class Lua_ChapterData : LuaObject {
	public Lua_ChapterData()
		: base() {
	}
	/// <summary>
	/// The attribute marks the method as a native callback of type LuaCSFunction, which
	/// ahead-of-time compiled platforms need in order to call it from Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			ChapterData o;
			o=new ChapterData();
			// The new object is handed to Lua as the call's only result, matching the return of 1.
			pushValue(l,o);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_id(IntPtr l) {
		try {
			ChapterData self=(ChapterData)checkSelf(l);
			// Pushes the field's current value and returns 1 so Lua sees exactly one result; c.id
			// in a script yields the stored integer.
			pushValue(l,self.id);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_id(IntPtr l) {
		try {
			ChapterData self=(ChapterData)checkSelf(l);
			System.Int32 v;
			// id and playerlv are read from slot 2 as System.Int32, while zhang, name, level,
			// image and boxid are read as System.String.
			checkType(l,2,out v);
			self.id=v;
			return 0;
		}
		catch(Exception e) {
			// If an exception escapes, its text becomes a Lua error, so a wrong argument shows up
			// as a script error.
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_zhang(IntPtr l) {
		try {
			ChapterData self=(ChapterData)checkSelf(l);
			pushValue(l,self.zhang);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_zhang(IntPtr l) {
		try {
			ChapterData self=(ChapterData)checkSelf(l);
			System.String v;
			checkType(l,2,out v);
			self.zhang=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_playerlv(IntPtr l) {
		try {
			ChapterData self=(ChapterData)checkSelf(l);
			pushValue(l,self.playerlv);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_playerlv(IntPtr l) {
		try {
			ChapterData self=(ChapterData)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			// The setter pushes nothing, so it returns 0 results; in c.playerlv = 10, slot 1 is c
			// and slot 2 is 10.
			self.playerlv=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_name(IntPtr l) {
		try {
			ChapterData self=(ChapterData)checkSelf(l);
			pushValue(l,self.name);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_name(IntPtr l) {
		try {
			ChapterData self=(ChapterData)checkSelf(l);
			System.String v;
			checkType(l,2,out v);
			self.name=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_level(IntPtr l) {
		try {
			ChapterData self=(ChapterData)checkSelf(l);
			pushValue(l,self.level);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_level(IntPtr l) {
		try {
			ChapterData self=(ChapterData)checkSelf(l);
			System.String v;
			checkType(l,2,out v);
			self.level=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_image(IntPtr l) {
		try {
			ChapterData self=(ChapterData)checkSelf(l);
			pushValue(l,self.image);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_image(IntPtr l) {
		try {
			ChapterData self=(ChapterData)checkSelf(l);
			System.String v;
			checkType(l,2,out v);
			self.image=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_boxid(IntPtr l) {
		try {
			ChapterData self=(ChapterData)checkSelf(l);
			pushValue(l,self.boxid);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_boxid(IntPtr l) {
		try {
			ChapterData self=(ChapterData)checkSelf(l);
			System.String v;
			checkType(l,2,out v);
			self.boxid=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	static public void reg(IntPtr l) {
		// Opens the ChapterData type table; the addMember calls that follow fill it, and
		// createTypeMetatable must come last to attach the constructor.
		getTypeTable(l,"ChapterData");
		// The true flag makes id an instance member, used on a ChapterData object rather than on
		// the type table.
		addMember(l,"id",get_id,set_id,true);
		addMember(l,"zhang",get_zhang,set_zhang,true);
		addMember(l,"playerlv",get_playerlv,set_playerlv,true);
		addMember(l,"name",get_name,set_name,true);
		addMember(l,"level",get_level,set_level,true);
		addMember(l,"image",get_image,set_image,true);
		addMember(l,"boxid",get_boxid,set_boxid,true);
		// After this, calling ChapterData() from Lua runs the constructor above.
		createTypeMetatable(l,constructor, typeof(ChapterData));
	}
}

/*
 * Exposes IntensifyData to Lua as a type with seven read-write fields: type, ilv, gamecoin, item,
 * souls, lv and repeatgetnum. reg builds the type table, attaches a getter and setter pair under
 * each field name, then creates the metatable with the constructor. Each getter reads the
 * receiver, pushes one field and reports one result. Each setter converts argument 2 to the
 * field's C# type, assigns it and reports no results. Any exception inside a wrapper becomes a Lua
 * error carrying the exception text.
 */
using System;
using SLua;
using LuaInterface;

public class Lua_IntensifyData : LuaObject {
	public Lua_IntensifyData() {
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			IntensifyData o;
			o=new IntensifyData();
			pushValue(l,o);
			return 1;
		}
		catch(Exception e) {
			// The exception's full text, including its stack trace, becomes the Lua error message,
			// so Lua callers see failures as ordinary errors.
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_type(IntPtr l) {
		try {
			// checkSelf reads the receiver object from the Lua stack, and the cast fails with an
			// exception if it is not an IntensifyData.
			IntensifyData self=(IntensifyData)checkSelf(l);
			pushValue(l,self.type);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_type(IntPtr l) {
		try {
			IntensifyData self=(IntensifyData)checkSelf(l);
			System.Int32 v;
			// Index 2 holds the new value because index 1 is the receiver; for example, assigning
			// 5 to lv from Lua calls set_lv with 5 there, which is converted to an Int32 and
			// stored.
			checkType(l,2,out v);
			self.type=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_ilv(IntPtr l) {
		try {
			IntensifyData self=(IntensifyData)checkSelf(l);
			pushValue(l,self.ilv);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_ilv(IntPtr l) {
		try {
			IntensifyData self=(IntensifyData)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			self.ilv=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_gamecoin(IntPtr l) {
		try {
			IntensifyData self=(IntensifyData)checkSelf(l);
			pushValue(l,self.gamecoin);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_gamecoin(IntPtr l) {
		try {
			IntensifyData self=(IntensifyData)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			self.gamecoin=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_item(IntPtr l) {
		try {
			IntensifyData self=(IntensifyData)checkSelf(l);
			pushValue(l,self.item);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_item(IntPtr l) {
		try {
			IntensifyData self=(IntensifyData)checkSelf(l);
			// item is the only field converted as a string; every other setter converts to Int32.
			System.String v;
			// A value that cannot convert to a string raises an exception here, which the catch
			// turns into a Lua error, and the field keeps its old value.
			checkType(l,2,out v);
			self.item=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_souls(IntPtr l) {
		try {
			IntensifyData self=(IntensifyData)checkSelf(l);
			pushValue(l,self.souls);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_souls(IntPtr l) {
		try {
			IntensifyData self=(IntensifyData)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			self.souls=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_lv(IntPtr l) {
		try {
			IntensifyData self=(IntensifyData)checkSelf(l);
			pushValue(l,self.lv);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_lv(IntPtr l) {
		try {
			IntensifyData self=(IntensifyData)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			self.lv=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_repeatgetnum(IntPtr l) {
		try {
			IntensifyData self=(IntensifyData)checkSelf(l);
			// Like every getter, this pushes exactly one value and returns 1 so Lua takes it as
			// the single result.
			pushValue(l,self.repeatgetnum);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_repeatgetnum(IntPtr l) {
		try {
			IntensifyData self=(IntensifyData)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			self.repeatgetnum=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Each member is added between getTypeTable and createTypeMetatable, which is the order this
	/// method follows; a new field needs its own getter, setter and addMember line here before the
	/// metatable is created.
	/// </summary>
	static public void reg(IntPtr l) {
		getTypeTable(l,"IntensifyData");
		addMember(l,"type",get_type,set_type,true);
		addMember(l,"ilv",get_ilv,set_ilv,true);
		addMember(l,"gamecoin",get_gamecoin,set_gamecoin,true);
		addMember(l,"item",get_item,set_item,true);
		addMember(l,"souls",get_souls,set_souls,true);
		addMember(l,"lv",get_lv,set_lv,true);
		addMember(l,"repeatgetnum",get_repeatgetnum,set_repeatgetnum,true);
		// The constructor is passed here so Lua code can create new IntensifyData instances.
		createTypeMetatable(l,constructor, typeof(IntensifyData));
	}
}

/*
 * Exposes FightData objects to Lua scripts through SLua: Lua can construct one and read or assign
 * its seven fields as properties. reg builds the Lua type table and links each field name to a
 * getter/setter pair, then attaches the constructor. Every callback follows one pattern: it takes
 * the object from stack slot 1, reads any new value from slot 2, and returns how many values it
 * pushed back. Any CLR exception is turned into a Lua error so it never crosses into native code.
 */
using System;
using LuaInterface;
using SLua;
public class Lua_FightData : LuaObject {
	/// <summary>
	/// The attribute marks each static callback as invocable from native Lua code, which
	/// ahead-of-time compiled builds require. Calling FightData() in Lua lands here; the new object
	/// is pushed so Lua receives one result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			FightData o;
			o = new FightData();
			pushValue(l, o);
			return 1;
		}
		catch(Exception e) {
			// luaL_error raises a Lua error whose message is the full exception text, so the
			// script sees an ordinary Lua error.
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// checkSelf reads the FightData in stack slot 1 and the cast rejects other types; the id is
	/// pushed and 1 is returned as the result count.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_id(IntPtr l) {
		try {
			FightData self=(FightData)checkSelf(l);
			pushValue(l,self.id);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// For Lua code `d.id = 7`, slot 1 holds d and slot 2 holds 7; checkType reads it as an Int32,
	/// the field is assigned, and 0 is returned because nothing is pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_id(IntPtr l) {
		try {
			FightData self=(FightData)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			self.id=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// info is a string field, so Lua receives a string value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_info(IntPtr l) {
		try {
			FightData self=(FightData)checkSelf(l);
			pushValue(l,self.info);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// The value in slot 2 is read as a System.String before assignment.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_info(IntPtr l) {
		try {
			FightData self=(FightData)checkSelf(l);
			System.String v;
			checkType(l,2,out v);
			self.info=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_buff(IntPtr l) {
		try {
			FightData self=(FightData)checkSelf(l);
			pushValue(l,self.buff);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// buff takes an Int32 like id, while herolv, heroq, skilllv and equiplv below are strings.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_buff(IntPtr l) {
		try {
			FightData self=(FightData)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			self.buff=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_herolv(IntPtr l) {
		try {
			FightData self=(FightData)checkSelf(l);
			pushValue(l,self.herolv);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// A script that stores a level here must pass it as a string, because checkType reads slot 2
	/// as System.String, not Int32.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_herolv(IntPtr l) {
		try {
			FightData self=(FightData)checkSelf(l);
			System.String v;
			checkType(l,2,out v);
			self.herolv=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_heroq(IntPtr l) {
		try {
			FightData self=(FightData)checkSelf(l);
			pushValue(l,self.heroq);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_heroq(IntPtr l) {
		try {
			FightData self=(FightData)checkSelf(l);
			System.String v;
			checkType(l,2,out v);
			self.heroq=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_skilllv(IntPtr l) {
		try {
			FightData self=(FightData)checkSelf(l);
			pushValue(l,self.skilllv);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_skilllv(IntPtr l) {
		try {
			FightData self=(FightData)checkSelf(l);
			System.String v;
			checkType(l,2,out v);
			self.skilllv=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_equiplv(IntPtr l) {
		try {
			FightData self=(FightData)checkSelf(l);
			pushValue(l,self.equiplv);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_equiplv(IntPtr l) {
		try {
			FightData self=(FightData)checkSelf(l);
			System.String v;
			checkType(l,2,out v);
			self.equiplv=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// getTypeTable must run first, since addMember fills the table it opens and
	/// createTypeMetatable finishes it.
	/// </summary>
	static public void reg(IntPtr l) {
		getTypeTable(l,"FightData");
		// Each name given here is the property name Lua code uses, and it is bound to its getter
		// and setter.
		addMember(l,"id",get_id,set_id,true);
		addMember(l,"info",get_info,set_info,true);
		addMember(l,"buff",get_buff,set_buff,true);
		addMember(l,"herolv",get_herolv,set_herolv,true);
		addMember(l,"heroq",get_heroq,set_heroq,true);
		addMember(l,"skilllv",get_skilllv,set_skilllv,true);
		addMember(l,"equiplv",get_equiplv,set_equiplv,true);
		// Runs last: binds constructor so calling the type from Lua creates a FightData, and ties
		// the table to typeof(FightData).
		createTypeMetatable(l,constructor, typeof(FightData));
	}
}

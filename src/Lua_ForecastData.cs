/*
 * Lets Lua scripts create ForecastData objects and read or write their seven fields, using SLua.
 * reg fills a Lua type table named ForecastData: each field name is paired with a getter and a
 * setter, and the constructor is added last. Getters take the object from stack slot 1, push the
 * field, and return 1. Setters read the new value from slot 2, assign it, and return 0. A caught
 * exception becomes a Lua error carrying its text.
 */
using System;
using LuaInterface;
using SLua;
public class Lua_ForecastData : LuaObject {
	/// <summary>
	/// Lua code calling ForecastData() runs this method, which pushes the new instance and returns
	/// 1, the number of results.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			ForecastData o;
			o = new ForecastData();
			pushValue(l, o);
			return 1;
		}
		catch(Exception e) {
			// The exception is reported to Lua as an error carrying its full text rather than
			// escaping through the native callback.
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// checkSelf gets the receiver from slot 1; a value of another type fails the cast and takes
	/// the catch path.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_id(IntPtr l) {
		try {
			ForecastData self=(ForecastData)checkSelf(l);
			pushValue(l,self.id);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// For `f.id = 12` in Lua, checkType reads 12 from slot 2 into an Int32, the field is set, and
	/// 0 results are returned.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_id(IntPtr l) {
		try {
			ForecastData self=(ForecastData)checkSelf(l);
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
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_lv(IntPtr l) {
		try {
			ForecastData self=(ForecastData)checkSelf(l);
			pushValue(l,self.lv);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// lv is read as an Int32 here, so a numeric Lua value is expected.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_lv(IntPtr l) {
		try {
			ForecastData self=(ForecastData)checkSelf(l);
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
	/// <summary>
	/// name, info and image are string fields and go through System.String reads in their setters.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_name(IntPtr l) {
		try {
			ForecastData self=(ForecastData)checkSelf(l);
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
			ForecastData self=(ForecastData)checkSelf(l);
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
	static public int get_info(IntPtr l) {
		try {
			ForecastData self=(ForecastData)checkSelf(l);
			pushValue(l,self.info);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_info(IntPtr l) {
		try {
			ForecastData self=(ForecastData)checkSelf(l);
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
	static public int get_image(IntPtr l) {
		try {
			ForecastData self=(ForecastData)checkSelf(l);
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
			ForecastData self=(ForecastData)checkSelf(l);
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
	static public int get_go(IntPtr l) {
		try {
			ForecastData self=(ForecastData)checkSelf(l);
			pushValue(l,self.go);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// go is read from slot 2 as an Int32 and stored as it is.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_go(IntPtr l) {
		try {
			ForecastData self=(ForecastData)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			self.go=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_gotype(IntPtr l) {
		try {
			ForecastData self=(ForecastData)checkSelf(l);
			pushValue(l,self.gotype);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// gotype is the last field bound in reg and follows the same Int32 setter pattern as go.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_gotype(IntPtr l) {
		try {
			ForecastData self=(ForecastData)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			self.gotype=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// The type table must be open before the addMember calls, and createTypeMetatable must come
	/// after them.
	/// </summary>
	static public void reg(IntPtr l) {
		getTypeTable(l,"ForecastData");
		addMember(l,"id",get_id,set_id,true);
		addMember(l,"lv",get_lv,set_lv,true);
		addMember(l,"name",get_name,set_name,true);
		addMember(l,"info",get_info,set_info,true);
		addMember(l,"image",get_image,set_image,true);
		// The Lua names match the C# field names exactly, so a script's `f.go` calls get_go or
		// set_go.
		addMember(l,"go",get_go,set_go,true);
		addMember(l,"gotype",get_gotype,set_gotype,true);
		// Finishes the type by attaching constructor and binding the table to
		// typeof(ForecastData), after all members are in place.
		createTypeMetatable(l,constructor, typeof(ForecastData));
	}
}

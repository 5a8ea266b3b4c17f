using System;
using SLua;
using LuaInterface;

public class Lua_TalentheroData : LuaObject{
	public Lua_TalentheroData():base() {}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try{
			TalentheroData o =new TalentheroData();
			pushValue(l,o);
			return 1;
		}
		catch(Exception e){
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_heroid(IntPtr l) {
		try {
			TalentheroData self=(TalentheroData)checkSelf(l);
			pushValue(l,self.heroid);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_heroid(IntPtr l) {
		try {
			TalentheroData self=(TalentheroData)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			self.heroid=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_talent1(IntPtr l) {
		try {
			TalentheroData self=(TalentheroData)checkSelf(l);
			pushValue(l,self.talent1);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_talent1(IntPtr l) {
		try {
			TalentheroData self=(TalentheroData)checkSelf(l);
			System.String v;
			checkType(l,2,out v);
			self.talent1=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_talent2(IntPtr l) {
		try {
			TalentheroData self=(TalentheroData)checkSelf(l);
			pushValue(l,self.talent2);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_talent2(IntPtr l) {
		try {
			TalentheroData self=(TalentheroData)checkSelf(l);
			System.String v;
			checkType(l,2,out v);
			self.talent2=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_talent3(IntPtr l) {
		try {
			TalentheroData self=(TalentheroData)checkSelf(l);
			pushValue(l,self.talent3);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_talent3(IntPtr l) {
		try {
			TalentheroData self=(TalentheroData)checkSelf(l);
			System.String v;
			checkType(l,2,out v);
			self.talent3=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_talent4(IntPtr l) {
		try {
			TalentheroData self=(TalentheroData)checkSelf(l);
			pushValue(l,self.talent4);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_talent4(IntPtr l) {
		try {
			TalentheroData self=(TalentheroData)checkSelf(l);
			System.String v;
			checkType(l,2,out v);
			self.talent4=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_talent5(IntPtr l) {
		try {
			TalentheroData self=(TalentheroData)checkSelf(l);
			pushValue(l,self.talent5);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_talent5(IntPtr l) {
		try {
			TalentheroData self=(TalentheroData)checkSelf(l);
			System.String v;
			checkType(l,2,out v);
			self.talent5=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_talent6(IntPtr l) {
		try {
			TalentheroData self=(TalentheroData)checkSelf(l);
			pushValue(l,self.talent6);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_talent6(IntPtr l) {
		try {
			TalentheroData self=(TalentheroData)checkSelf(l);
			System.String v;
			checkType(l,2,out v);
			self.talent6=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"TalentheroData");
		addMember(l,"heroid",get_heroid,set_heroid,true);
		addMember(l,"talent1",get_talent1,set_talent1,true);
		addMember(l,"talent2",get_talent2,set_talent2,true);
		addMember(l,"talent3",get_talent3,set_talent3,true);
		addMember(l,"talent4",get_talent4,set_talent4,true);
		addMember(l,"talent5",get_talent5,set_talent5,true);
		addMember(l,"talent6",get_talent6,set_talent6,true);
		createTypeMetatable(l,constructor, typeof(TalentheroData));
	}
}

using System;
using SLua;
using LuaInterface;

public class Lua_SoulsData : LuaObject{
	public Lua_SoulsData():base() {}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try{
			SoulsData o =new SoulsData();
			pushValue(l,o);
			return 1;
		}
		catch(Exception e){
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_id(IntPtr l) {
		try {
			SoulsData self=(SoulsData)checkSelf(l);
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
			SoulsData self=(SoulsData)checkSelf(l);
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
	static public int get_name(IntPtr l) {
		try {
			SoulsData self=(SoulsData)checkSelf(l);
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
			SoulsData self=(SoulsData)checkSelf(l);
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
			SoulsData self=(SoulsData)checkSelf(l);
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
			SoulsData self=(SoulsData)checkSelf(l);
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
	static public int get_quality(IntPtr l) {
		try {
			SoulsData self=(SoulsData)checkSelf(l);
			pushValue(l,self.quality);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_quality(IntPtr l) {
		try {
			SoulsData self=(SoulsData)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			self.quality=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_num(IntPtr l) {
		try {
			SoulsData self=(SoulsData)checkSelf(l);
			pushValue(l,self.num);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_num(IntPtr l) {
		try {
			SoulsData self=(SoulsData)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			self.num=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_hero(IntPtr l) {
		try {
			SoulsData self=(SoulsData)checkSelf(l);
			pushValue(l,self.hero);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_hero(IntPtr l) {
		try {
			SoulsData self=(SoulsData)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			self.hero=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_needcoin(IntPtr l) {
		try {
			SoulsData self=(SoulsData)checkSelf(l);
			pushValue(l,self.needcoin);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_needcoin(IntPtr l) {
		try {
			SoulsData self=(SoulsData)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			self.needcoin=v;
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
			SoulsData self=(SoulsData)checkSelf(l);
			pushValue(l,self.gotype);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_gotype(IntPtr l) {
		try {
			SoulsData self=(SoulsData)checkSelf(l);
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
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_go(IntPtr l) {
		try {
			SoulsData self=(SoulsData)checkSelf(l);
			pushValue(l,self.go);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_go(IntPtr l) {
		try {
			SoulsData self=(SoulsData)checkSelf(l);
			System.String v;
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
	static public int get_gotype2(IntPtr l) {
		try {
			SoulsData self=(SoulsData)checkSelf(l);
			pushValue(l,self.gotype2);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_gotype2(IntPtr l) {
		try {
			SoulsData self=(SoulsData)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			self.gotype2=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_go2(IntPtr l) {
		try {
			SoulsData self=(SoulsData)checkSelf(l);
			pushValue(l,self.go2);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_go2(IntPtr l) {
		try {
			SoulsData self=(SoulsData)checkSelf(l);
			System.String v;
			checkType(l,2,out v);
			self.go2=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"SoulsData");
		addMember(l,"id",get_id,set_id,true);
		addMember(l,"name",get_name,set_name,true);
		addMember(l,"info",get_info,set_info,true);
		addMember(l,"quality",get_quality,set_quality,true);
		addMember(l,"num",get_num,set_num,true);
		addMember(l,"hero",get_hero,set_hero,true);
		addMember(l,"needcoin",get_needcoin,set_needcoin,true);
		addMember(l,"gotype",get_gotype,set_gotype,true);
		addMember(l,"go",get_go,set_go,true);
		addMember(l,"gotype2",get_gotype2,set_gotype2,true);
		addMember(l,"go2",get_go2,set_go2,true);
		createTypeMetatable(l,constructor, typeof(SoulsData));
	}
}

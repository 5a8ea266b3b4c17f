using System;
using SLua;
using LuaInterface;

public class Lua_SkillgradeData : LuaObject{
	public Lua_SkillgradeData():base() {}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try{
			SkillgradeData o =new SkillgradeData();
			pushValue(l,o);
			return 1;
		}
		catch(Exception e){
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_grade(IntPtr l) {
		try {
			SkillgradeData self=(SkillgradeData)checkSelf(l);
			pushValue(l,self.grade);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_grade(IntPtr l) {
		try {
			SkillgradeData self=(SkillgradeData)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			self.grade=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_skill1(IntPtr l) {
		try {
			SkillgradeData self=(SkillgradeData)checkSelf(l);
			pushValue(l,self.skill1);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_skill1(IntPtr l) {
		try {
			SkillgradeData self=(SkillgradeData)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			self.skill1=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_skill2(IntPtr l) {
		try {
			SkillgradeData self=(SkillgradeData)checkSelf(l);
			pushValue(l,self.skill2);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_skill2(IntPtr l) {
		try {
			SkillgradeData self=(SkillgradeData)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			self.skill2=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_skill3(IntPtr l) {
		try {
			SkillgradeData self=(SkillgradeData)checkSelf(l);
			pushValue(l,self.skill3);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_skill3(IntPtr l) {
		try {
			SkillgradeData self=(SkillgradeData)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			self.skill3=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"SkillgradeData");
		addMember(l,"grade",get_grade,set_grade,true);
		addMember(l,"skill1",get_skill1,set_skill1,true);
		addMember(l,"skill2",get_skill2,set_skill2,true);
		addMember(l,"skill3",get_skill3,set_skill3,true);
		createTypeMetatable(l,constructor, typeof(SkillgradeData));
	}
}

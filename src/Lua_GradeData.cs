/// <summary>
/// Exposes the four integer fields of GradeData (id, type, grade, exp) to Lua scripts through SLua.
/// reg fills the "GradeData" type table with getter and setter pairs, then builds its metatable
/// with constructor, so it has to run before any script uses the type. Every callback receives the
/// Lua state pointer, finds its target object with checkSelf, and returns how many values it pushed
/// onto the Lua stack. Any exception is caught and raised as a Lua error through luaL_error.
/// </summary>
public class Lua_GradeData : SLua.LuaObject {
	public Lua_GradeData() {
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int constructor(System.IntPtr l) {
		try {
			GradeData o;
			o=new GradeData();
			SLua.LuaObject.pushValue(l,o);
			return 1;
		}
		catch(System.Exception e) {
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
		}
		// The compiler requires this return path after the catch; the value it returns reports no
		// results.
		return 0;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int get_id(System.IntPtr l) {
		try {
			GradeData self=(GradeData)SLua.LuaObject.checkSelf(l);
			// Getters push the field's current int and return 1 so Lua receives exactly that one
			// value.
			SLua.LuaObject.pushValue(l,self.id);
			return 1;
		}
		catch(System.Exception e) {
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
		}
		return 0;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int set_id(System.IntPtr l) {
		try {
			GradeData self=(GradeData)SLua.LuaObject.checkSelf(l);
			int v;
			// Stack index 1 holds the object and index 2 the assigned value; checkType reads it as
			// an int, and if that fails the catch reports it as a Lua error.
			SLua.LuaObject.checkType(l,2,out v);
			self.id=v;
			// Setters push nothing, so they report zero results.
			return 0;
		}
		catch(System.Exception e) {
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
		}
		return 0;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int get_type(System.IntPtr l) {
		try {
			GradeData self=(GradeData)SLua.LuaObject.checkSelf(l);
			SLua.LuaObject.pushValue(l,self.type);
			return 1;
		}
		catch(System.Exception e) {
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
		}
		return 0;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int set_type(System.IntPtr l) {
		try {
			GradeData self=(GradeData)SLua.LuaObject.checkSelf(l);
			int v;
			SLua.LuaObject.checkType(l,2,out v);
			self.type=v;
			return 0;
		}
		catch(System.Exception e) {
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
		}
		return 0;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int get_grade(System.IntPtr l) {
		try {
			GradeData self=(GradeData)SLua.LuaObject.checkSelf(l);
			SLua.LuaObject.pushValue(l,self.grade);
			return 1;
		}
		catch(System.Exception e) {
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
		}
		return 0;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int set_grade(System.IntPtr l) {
		try {
			GradeData self=(GradeData)SLua.LuaObject.checkSelf(l);
			int v;
			SLua.LuaObject.checkType(l,2,out v);
			self.grade=v;
			return 0;
		}
		catch(System.Exception e) {
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
		}
		return 0;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int get_exp(System.IntPtr l) {
		try {
			GradeData self=(GradeData)SLua.LuaObject.checkSelf(l);
			SLua.LuaObject.pushValue(l,self.exp);
			return 1;
		}
		catch(System.Exception e) {
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
		}
		return 0;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int set_exp(System.IntPtr l) {
		try {
			GradeData self=(GradeData)SLua.LuaObject.checkSelf(l);
			int v;
			SLua.LuaObject.checkType(l,2,out v);
			self.exp=v;
			return 0;
		}
		catch(System.Exception e) {
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
		}
		return 0;
	}
	public static void reg(System.IntPtr l) {
		SLua.LuaObject.getTypeTable(l,"GradeData");
		// Each addMember binds a field name, so reading obj.id in Lua calls get_id and assigning
		// to it calls set_id.
		SLua.LuaObject.addMember(l,"id",get_id,set_id,true);
		SLua.LuaObject.addMember(l,"type",get_type,set_type,true);
		SLua.LuaObject.addMember(l,"grade",get_grade,set_grade,true);
		SLua.LuaObject.addMember(l,"exp",get_exp,set_exp,true);
		// Runs after all members are added to the table opened by getTypeTable, and binds
		// constructor so that calling GradeData from Lua creates an instance.
		SLua.LuaObject.createTypeMetatable(l,constructor, typeof(GradeData));
	}
}

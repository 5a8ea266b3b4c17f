/*
 * Exposes BulletData to Lua scripts through SLua. reg builds a Lua type table named BulletData,
 * attaches a getter and setter pair for each of its ten fields, and installs a metatable whose
 * constructor creates new instances. Each accessor reads the instance from the Lua stack with
 * checkSelf, then either pushes a field or reads a new value from stack slot 2, and returns how
 * many values it left for Lua. Any exception is turned into a Lua error, so a bad call surfaces in
 * the script.
 */
using System;
using LuaInterface;
using SLua;
using Object = UnityEngine.Object;
public class Lua_BulletData : LuaObject {
	public Lua_BulletData()
		: base() {
	}
	/// <summary>
	/// The attribute lets native Lua call this static method through a LuaCSFunction pointer, which
	/// ahead-of-time compiled platforms need for callbacks.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		// Runs when a script calls the type as a function, e.g. BulletData(); the new object is
		// pushed as the single result, hence the return of 1.
		try {
			BulletData o;
			o=new BulletData();
			pushValue(l,o);
			return 1;
		}
		catch(Exception e) {
			// luaL_error raises a Lua error carrying the full exception text and does not return
			// normally in the Lua C API, so the return 0 after it mainly satisfies C#'s rule that
			// every path returns a value.
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_ID(IntPtr l) {
		try {
			// checkSelf takes the object at stack index 1, the receiver of the Lua field access,
			// and a value of another type there ends in a Lua error.
			BulletData self=(BulletData)checkSelf(l);
			pushValue(l,self.ID);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_ID(IntPtr l) {
		try {
			BulletData self=(BulletData)checkSelf(l);
			System.Int32 v;
			// For a Lua assignment such as b.ID = 7, slot 1 holds b and slot 2 holds 7, so the new
			// value is read from index 2 into the Int32.
			checkType(l,2,out v);
			self.ID=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Type(IntPtr l) {
		try {
			BulletData self=(BulletData)checkSelf(l);
			pushValue(l,self.Type);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_Type(IntPtr l) {
		try {
			BulletData self=(BulletData)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			self.Type=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Range(IntPtr l) {
		try {
			BulletData self=(BulletData)checkSelf(l);
			pushValue(l,self.Range);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_Range(IntPtr l) {
		try {
			BulletData self=(BulletData)checkSelf(l);
			// Range, Model, Bone and Eff are read as System.String, Speed, G, Radius and Dist as
			// System.Single, and ID and Type as System.Int32, each matching the type its setter
			// assigns.
			System.String v;
			checkType(l,2,out v);
			self.Range=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Model(IntPtr l) {
		try {
			BulletData self=(BulletData)checkSelf(l);
			pushValue(l,self.Model);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_Model(IntPtr l) {
		try {
			BulletData self=(BulletData)checkSelf(l);
			System.String v;
			checkType(l,2,out v);
			self.Model=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Speed(IntPtr l) {
		try {
			BulletData self=(BulletData)checkSelf(l);
			pushValue(l,self.Speed);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_Speed(IntPtr l) {
		try {
			BulletData self=(BulletData)checkSelf(l);
			System.Single v;
			checkType(l,2,out v);
			self.Speed=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_G(IntPtr l) {
		try {
			BulletData self=(BulletData)checkSelf(l);
			pushValue(l,self.G);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_G(IntPtr l) {
		try {
			BulletData self=(BulletData)checkSelf(l);
			System.Single v;
			checkType(l,2,out v);
			self.G=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Radius(IntPtr l) {
		try {
			BulletData self=(BulletData)checkSelf(l);
			pushValue(l,self.Radius);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_Radius(IntPtr l) {
		try {
			BulletData self=(BulletData)checkSelf(l);
			System.Single v;
			checkType(l,2,out v);
			self.Radius=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Dist(IntPtr l) {
		try {
			BulletData self=(BulletData)checkSelf(l);
			pushValue(l,self.Dist);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_Dist(IntPtr l) {
		try {
			BulletData self=(BulletData)checkSelf(l);
			System.Single v;
			checkType(l,2,out v);
			self.Dist=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Bone(IntPtr l) {
		try {
			BulletData self=(BulletData)checkSelf(l);
			pushValue(l,self.Bone);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_Bone(IntPtr l) {
		try {
			BulletData self=(BulletData)checkSelf(l);
			System.String v;
			checkType(l,2,out v);
			self.Bone=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Eff(IntPtr l) {
		try {
			BulletData self=(BulletData)checkSelf(l);
			pushValue(l,self.Eff);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_Eff(IntPtr l) {
		try {
			BulletData self=(BulletData)checkSelf(l);
			System.String v;
			checkType(l,2,out v);
			self.Eff=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	static public void reg(IntPtr l) {
		// getTypeTable opens the table for BulletData before any member is added, and
		// createTypeMetatable at the end completes it with the constructor, so the addMember calls
		// have to sit between those two.
		getTypeTable(l,"BulletData");
		// Each call maps a Lua field name to its getter and setter, and the true flag registers it
		// as an instance member, read and written on a BulletData object rather than on the type
		// itself.
		addMember(l,"ID",get_ID,set_ID,true);
		addMember(l,"Type",get_Type,set_Type,true);
		addMember(l,"Range",get_Range,set_Range,true);
		addMember(l,"Model",get_Model,set_Model,true);
		addMember(l,"Speed",get_Speed,set_Speed,true);
		addMember(l,"G",get_G,set_G,true);
		addMember(l,"Radius",get_Radius,set_Radius,true);
		addMember(l,"Dist",get_Dist,set_Dist,true);
		addMember(l,"Bone",get_Bone,set_Bone,true);
		addMember(l,"Eff",get_Eff,set_Eff,true);
		createTypeMetatable(l,constructor, typeof(BulletData));
	}
}

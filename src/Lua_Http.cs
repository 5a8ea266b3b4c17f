/*
 * Exposes Http to Lua: reg registers a constructor and two static functions, and each wrapper
 * reads its Lua arguments, calls Http, and pushes any result back, turning any exception into a
 * Lua error.
 */
using System;
using SLua;
using LuaInterface;
using Object = UnityEngine.Object;

public class Lua_Http : LuaObject {
	public Lua_Http() {
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			Http o;
			o=new Http();
			pushValue(l,o);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int CreateSendVar_s(IntPtr l) {
		try {
			LuaTable o;
			o=Http.CreateSendVar();
			pushValue(l,o);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Send_s(IntPtr l) {
		try {
			System.Byte[] a1;
			// Argument 1 must convert to a byte array and argument 2 to an Http.OnRecv delegate;
			// Send pushes nothing, so zero results are returned.
			checkType(l,1,out a1);
			Http.OnRecv a2;
			LuaDelegation.checkDelegate(l,2,out a2);
			Http.Send(a1,a2);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	static public void reg(IntPtr l) {
		getTypeTable(l,"Http");
		addMember(l,CreateSendVar_s);
		addMember(l,Send_s);
		createTypeMetatable(l,constructor, typeof(Http));
	}
}

/// <summary>
/// Exposes HeadiconData to Lua scripts through SLua: reg fills a type table named HeadiconData with
/// id and icon properties, then creates its metatable with constructor. Each callback reads its
/// object and arguments from the Lua stack, works on the HeadiconData, and returns how many values
/// it pushed back. Both properties are read and written as int.
/// </summary>
public class Lua_HeadiconData : SLua.LuaObject {
	public Lua_HeadiconData() {}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int constructor(System.IntPtr l) {
		try {
			HeadiconData o = new HeadiconData();
			SLua.LuaObject.pushValue(l,o);
			// Returning 1 tells Lua that one value, the new object, is on the stack.
			return 1;
		}
		catch(System.Exception e) {
			// Exceptions become Lua errors carrying the exception text.
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_id(System.IntPtr l) {
		try {
			HeadiconData self = (HeadiconData)SLua.LuaObject.checkSelf(l);
			SLua.LuaObject.pushValue(l,self.id);
			return 1;
		}
		catch(System.Exception e) {
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int set_id(System.IntPtr l) {
		try {
			HeadiconData self = (HeadiconData)SLua.LuaObject.checkSelf(l);
			int v;
			// Argument 1 is the object, read by checkSelf; argument 2 is the value assigned.
			SLua.LuaObject.checkType(l,2,out v);
			self.id = v;
			// Setters push nothing, so they return 0.
			return 0;
		}
		catch(System.Exception e) {
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_icon(System.IntPtr l) {
		try {
			HeadiconData self = (HeadiconData)SLua.LuaObject.checkSelf(l);
			SLua.LuaObject.pushValue(l,self.icon);
			return 1;
		}
		catch(System.Exception e) {
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int set_icon(System.IntPtr l) {
		try {
			HeadiconData self = (HeadiconData)SLua.LuaObject.checkSelf(l);
			int v;
			SLua.LuaObject.checkType(l,2,out v);
			self.icon = v;
			return 0;
		}
		catch(System.Exception e) {
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	static public void reg(System.IntPtr l) {
		SLua.LuaObject.getTypeTable(l,"HeadiconData");
		SLua.LuaObject.addMember(l,"id",get_id,set_id,true);
		SLua.LuaObject.addMember(l,"icon",get_icon,set_icon,true);
		// Runs after the members are added, binding constructor as the Lua way to create a
		// HeadiconData.
		SLua.LuaObject.createTypeMetatable(l, constructor, typeof(HeadiconData));
	}
}

/*
 * Exposes the Pet class to Lua through SLua. Each static function reads its arguments from the Lua
 * stack, calls the matching Pet member, pushes any result and returns how many values it pushed.
 * Any exception becomes a Lua error carrying the exception text. Lua sees none of this until reg
 * fills the "Pet" type table and builds its metatable.
 */
using System;
using SLua;
using LuaInterface;

public class Lua_Pet : LuaObject
{
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l)
	{
		try
		{
			// The constructor takes no Lua arguments and pushes the new Pet as its only result, so
			// it returns 1.
			var self = new Pet();
			pushValue(l, self);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int CalcAtti_UP(IntPtr l)
	{
		try
		{
			// CalcAtti_UP returns nothing, so nothing is pushed and 0 results are reported.
			Pet self = (Pet)checkSelf(l);
			self.CalcAtti_UP();
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int CanAddSkill(IntPtr l)
	{
		try
		{
			Pet self = (Pet)checkSelf(l);
			System.Int32 a1;
			// Slot 2 holds the first real argument because slot 1 is the Pet itself. A value that
			// can't be read as Int32 throws and ends in the catch.
			checkType(l, 2, out a1);
			System.Boolean ret = self.CanAddSkill(a1);
			pushValue(l, ret);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int InitFromJson(IntPtr l)
	{
		try
		{
			Pet self = (Pet)checkSelf(l);
			LitJson.JsonData a1;
			checkType<LitJson.JsonData>(l, 2, out a1);
			self.InitFromJson(a1);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int NotifySkillCanAdd(IntPtr l)
	{
		try
		{
			Pet self = (Pet)checkSelf(l);
			System.Int32 a1;
			checkType(l, 2, out a1);
			System.Boolean ret = self.NotifySkillCanAdd(a1);
			pushValue(l, ret);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int InitFromMercenary(IntPtr l)
	{
		try
		{
			Pet self = (Pet)checkSelf(l);
			Mercenary a1;
			checkType<Mercenary>(l, 2, out a1);
			self.InitFromMercenary(a1);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_GUID(IntPtr l)
	{
		try
		{
			Pet self = (Pet)checkSelf(l);
			pushValue(l, self.GUID);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_GUID(IntPtr l)
	{
		try
		{
			Pet self = (Pet)checkSelf(l);
			System.Int32 v;
			// The properties use the same layout: the getter pushes one value, and the setter
			// reads the new value from slot 2.
			checkType(l, 2, out v);
			self.GUID = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_PARBDID(IntPtr l)
	{
		try
		{
			Pet self = (Pet)checkSelf(l);
			pushValue(l, self.PARBDID);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_PARBDID(IntPtr l)
	{
		try
		{
			Pet self = (Pet)checkSelf(l);
			System.Int32 v;
			checkType(l, 2, out v);
			self.PARBDID = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	public static void reg(IntPtr l)
	{
		getTypeTable(l, "Pet");
		addMember(l, CalcAtti_UP);
		addMember(l, CanAddSkill);
		addMember(l, InitFromJson);
		addMember(l, NotifySkillCanAdd);
		addMember(l, InitFromMercenary);
		addMember(l, "GUID", get_GUID, set_GUID, true);
		addMember(l, "PARBDID", get_PARBDID, set_PARBDID, true);
		// Passing the constructor lets Lua create a Pet. typeof(Hero) links this type table to
		// Hero's as its base.
		createTypeMetatable(l, constructor, typeof(Pet), typeof(Hero));
	}
}

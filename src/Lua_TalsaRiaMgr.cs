/*
 * Exposes the static side of TalsaRiaMgr to Lua through SLua: LoadControl, CreateWindow and
 * DestoryAllWindow as static calls, the three atlas fields as static properties, plus a
 * constructor. Every callback converts a thrown exception into a Lua error with the exception
 * text, so failures surface in the calling script.
 */
using System;
using SLua;
using LuaInterface;

/// <summary>
/// Lua binding for TalsaRiaMgr. reg publishes it under the name "TalsaRiaMgr", so Lua scripts must use the
/// names registered here exactly as spelled, including MainAltas and DestoryAllWindow.
/// </summary>
public class Lua_TalsaRiaMgr : LuaObject
{
	public Lua_TalsaRiaMgr()
	{
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l)
	{
		try 
		{
			// Runs the parameterless C# constructor and hands the new object to Lua as the single
			// result.
			TalsaRiaMgr o = new TalsaRiaMgr();
			pushValue(l,o);
			return 1;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
		}
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int LoadControl_s(IntPtr l)
	{
		try 
		{
			// The argument count picks the overload. One argument must be a string; two must be a
			// GameObject followed by a string. For example, LoadControl(parent, name) takes the
			// second branch, while a call with three arguments falls through to the error below.
			int argc = LuaDLL.lua_gettop(l);
			if(argc==1)
			{
			
				System.String a1;
				checkType(l,1,out a1);
				UnityEngine.GameObject o = TalsaRiaMgr.LoadControl(a1);
				pushValue(l,o);
				return 1;
			}
			else if(argc==2)
			{
			
				UnityEngine.GameObject a1;
				checkType(l,1,out a1);
				System.String a2;
				checkType(l,2,out a2);
				// Both results are returned the same way, so the Lua caller gets one GameObject
				// from either overload.
				UnityEngine.GameObject o = TalsaRiaMgr.LoadControl(a1,a2);
				pushValue(l,o);
				return 1;
			}
			LuaDLL.luaL_error(l, "No matched override function to call");
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
		}
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int CreateWindow_s(IntPtr l)
	{
		try 
		{
			System.String a1;
			// Only slot 1 is read and there is no count check, so any extra arguments are ignored.
			checkType(l,1,out a1);
			UnityEngine.GameObject o = TalsaRiaMgr.CreateWindow(a1);
			pushValue(l,o);
			return 1;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
		}
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int DestoryAllWindow_s(IntPtr l)
	{
		try 
		{
			// Nothing is pushed, so Lua sees this call return no values.
			TalsaRiaMgr.DestoryAllWindow();
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
		}
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_MainAltas(IntPtr l)
	{
		try 
		{
			// The atlas fields are static, so no receiver is read; the getter pushes the class's
			// current value.
			pushValue(l, TalsaRiaMgr.MainAltas);
			return 1;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
		}
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_MainAltas(IntPtr l)
	{
		try 
		{
			UIAtlas v;
			// The new atlas is taken from slot 2, as in the other setters; a value that isn't a
			// UIAtlas makes the conversion fail and the catch raises it.
			checkType(l,2,out v);
			TalsaRiaMgr.MainAltas=v;
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
		}
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_HeroAltas(IntPtr l)
	{
		try 
		{
			pushValue(l, TalsaRiaMgr.HeroAltas);
			return 1;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
		}
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_HeroAltas(IntPtr l)
	{
		try 
		{
			UIAtlas v;
			checkType(l,2,out v);
			TalsaRiaMgr.HeroAltas=v;
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
		}
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_OtherIconAltas(IntPtr l)
	{
		try 
		{
			pushValue(l, TalsaRiaMgr.OtherIconAltas);
			return 1;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
		}
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_OtherIconAltas(IntPtr l)
	{
		try 
		{
			UIAtlas v;
			checkType(l,2,out v);
			TalsaRiaMgr.OtherIconAltas=v;
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
		}
		return 0;
	}

	static public void reg(IntPtr l)
	{
		getTypeTable(l,"TalsaRiaMgr");
		addMember(l,LoadControl_s);
		addMember(l,CreateWindow_s);
		addMember(l,DestoryAllWindow_s);
		// The false flag registers the atlases as static members, reached on TalsaRiaMgr itself
		// instead of on an instance.
		addMember(l,"MainAltas",get_MainAltas,set_MainAltas,false);
		addMember(l,"HeroAltas",get_HeroAltas,set_HeroAltas,false);
		addMember(l,"OtherIconAltas",get_OtherIconAltas,set_OtherIconAltas,false);
		// This closes the type table, so every member must be added before it. Passing constructor
		// lets Lua create TalsaRiaMgr instances directly.
		createTypeMetatable(l,constructor, typeof(TalsaRiaMgr));
	}
}

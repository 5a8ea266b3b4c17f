/*
 * Exposes TalsaRiaCheckinInfoShowPanel to Lua through SLua: a static Create that builds a panel
 * from a show type, and a getter and setter for each of title, infoLbl, closeBtn and drap. Each
 * callback runs in a try block and turns any exception into a Lua error carrying the exception
 * text. reg must run on a Lua state before scripts can reach any of these members.
 */
using System;
using SLua;
using LuaInterface;
using UnityEngine;

/// <summary>
/// Lua binding for the TalsaRiaCheckinInfoShowPanel component. It exposes a static Create plus instance
/// fields for the title, info label, close button and drap collider.
/// </summary>
public class Lua_TalsaRiaCheckinInfoShowPanel : LuaObject
{
	public Lua_TalsaRiaCheckinInfoShowPanel()
	{
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Create_s(IntPtr l)
	{
		try 
		{
			TalsaRiaCheckinInfoShowPanel.ShowType a1;
			// The show type must convert to TalsaRiaCheckinInfoShowPanel.ShowType. If it doesn't,
			// checkEnum fails and the catch turns that into a Lua error.
			checkEnum(l,1,out a1);
			// The new panel is pushed as the only result, and returning 1 tells Lua how many
			// values the callback left on the stack.
			TalsaRiaCheckinInfoShowPanel o = TalsaRiaCheckinInfoShowPanel.Create(a1);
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
	static public int get_title(IntPtr l)
	{
		try 
		{
			// Slot 1 holds the receiver, and checkSelf casts it to the panel type, so calling this
			// getter on any other value throws and lands in the catch.
			TalsaRiaCheckinInfoShowPanel self=(TalsaRiaCheckinInfoShowPanel)checkSelf(l);
			pushValue(l, self.title);
			return 1;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
		}
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_title(IntPtr l)
	{
		try 
		{
			TalsaRiaCheckinInfoShowPanel self=(TalsaRiaCheckinInfoShowPanel)checkSelf(l);
			UILabel v;
			// Setters take the new value from slot 2, after the receiver in slot 1, and push
			// nothing back, hence the return of 0.
			checkType(l,2,out v);
			self.title=v;
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
		}
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_infoLbl(IntPtr l)
	{
		try 
		{
			TalsaRiaCheckinInfoShowPanel self=(TalsaRiaCheckinInfoShowPanel)checkSelf(l);
			pushValue(l, self.infoLbl);
			return 1;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
		}
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_infoLbl(IntPtr l)
	{
		try 
		{
			TalsaRiaCheckinInfoShowPanel self=(TalsaRiaCheckinInfoShowPanel)checkSelf(l);
			UILabel v;
			checkType(l,2,out v);
			self.infoLbl=v;
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
		}
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_closeBtn(IntPtr l)
	{
		try 
		{
			TalsaRiaCheckinInfoShowPanel self=(TalsaRiaCheckinInfoShowPanel)checkSelf(l);
			pushValue(l, self.closeBtn);
			return 1;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
		}
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_closeBtn(IntPtr l)
	{
		try 
		{
			TalsaRiaCheckinInfoShowPanel self=(TalsaRiaCheckinInfoShowPanel)checkSelf(l);
			UIButton v;
			checkType(l,2,out v);
			self.closeBtn=v;
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
		}
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_drap(IntPtr l)
	{
		try 
		{
			TalsaRiaCheckinInfoShowPanel self=(TalsaRiaCheckinInfoShowPanel)checkSelf(l);
			pushValue(l, self.drap);
			return 1;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
		}
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_drap(IntPtr l)
	{
		try 
		{
			TalsaRiaCheckinInfoShowPanel self=(TalsaRiaCheckinInfoShowPanel)checkSelf(l);
			BoxCollider v;
			checkType(l,2,out v);
			self.drap=v;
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
		getTypeTable(l,"TalsaRiaCheckinInfoShowPanel");
		// Registered under the method's own name; SLua strips the _s suffix and files it as
		// static, so Lua calls it as TalsaRiaCheckinInfoShowPanel.Create.
		addMember(l,Create_s);
		// The true flag makes each of these an instance member, reached through a panel object
		// rather than through the type table.
		addMember(l,"title",get_title,set_title,true);
		addMember(l,"infoLbl",get_infoLbl,set_infoLbl,true);
		addMember(l,"closeBtn",get_closeBtn,set_closeBtn,true);
		addMember(l,"drap",get_drap,set_drap,true);
		// No constructor is passed, so Lua cannot make a panel by calling the type. Naming
		// MonoBehaviour as the base lets the same objects reach the members registered for that
		// type.
		createTypeMetatable(l,null, typeof(TalsaRiaCheckinInfoShowPanel),typeof(MonoBehaviour));
	}
}

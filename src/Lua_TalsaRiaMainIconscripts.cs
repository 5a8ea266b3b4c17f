/*
 * Exposes TalsaRiaMainIconscripts to Lua through SLua. Lua gets a static UpdateMainIconsDatas that
 * picks its C# overload by argument count, a static selfScript field, and a getter and setter for
 * each of the instance fields paomapos, uilabeltexts, powerlabeltexts, _powerinforpanel,
 * addMoneyBtn, addStrengthBtn, addCrystalBtn, rlCoinObject and rlCoinLabel. Each callback catches
 * every exception and re-raises it as a Lua error with the exception text. reg builds the Lua type
 * table from these callbacks and must run before any script uses them.
 */
using System;
using SLua;
using LuaInterface;
using UnityEngine;

/// <summary>
/// Lua binding for TalsaRiaMainIconscripts. It exposes a static refresh call, the static selfScript,
/// and instance fields for the main screen's labels, buttons and objects.
/// </summary>
public class Lua_TalsaRiaMainIconscripts : LuaObject
{
	public Lua_TalsaRiaMainIconscripts()
	{
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int UpdateMainIconsDatas_s(IntPtr l)
	{
		try 
		{
			// Lua has no overloading, so the number of arguments on the stack picks the C#
			// overload: a call with no arguments runs the parameterless form, and a call with one
			// string runs the string form.
			int argc = LuaDLL.lua_gettop(l);
			if(argc==0)
			{
				// Nothing is pushed, so Lua sees the call return no values.
				TalsaRiaMainIconscripts.UpdateMainIconsDatas();
				return 0;
			}
			else if(argc==1)
			{
			
				System.String a1;
				// The single argument must convert to a string; any other value makes checkType
				// fail and the catch raises it as a Lua error.
				checkType(l,1,out a1);
				TalsaRiaMainIconscripts.UpdateMainIconsDatas(a1);
				return 0;
			}
			// Any other count, for example a call with two arguments, matches neither branch and
			// raises this error instead of calling C#.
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
	static public int get_paomapos(IntPtr l)
	{
		try 
		{
			// Slot 1 must hold a TalsaRiaMainIconscripts object; checkSelf casts it, and any other
			// value throws into the catch.
			TalsaRiaMainIconscripts self=(TalsaRiaMainIconscripts)checkSelf(l);
			pushValue(l, self.paomapos);
			return 1;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
		}
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_paomapos(IntPtr l)
	{
		try 
		{
			TalsaRiaMainIconscripts self=(TalsaRiaMainIconscripts)checkSelf(l);
			GameObject v;
			// The new value comes from slot 2, after the receiver. Returning 0 means the setter
			// leaves no result for Lua.
			checkType(l,2,out v);
			self.paomapos=v;
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
		}
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_uilabeltexts(IntPtr l)
	{
		try 
		{
			TalsaRiaMainIconscripts self=(TalsaRiaMainIconscripts)checkSelf(l);
			pushValue(l, self.uilabeltexts);
			return 1;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
		}
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_uilabeltexts(IntPtr l)
	{
		try 
		{
			TalsaRiaMainIconscripts self=(TalsaRiaMainIconscripts)checkSelf(l);
			UILabel[] v;
			// Here the Lua value must convert to a UILabel array, unlike the single-label fields;
			// the same holds for powerlabeltexts.
			checkType(l,2,out v);
			self.uilabeltexts=v;
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
		}
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_powerlabeltexts(IntPtr l)
	{
		try 
		{
			TalsaRiaMainIconscripts self=(TalsaRiaMainIconscripts)checkSelf(l);
			pushValue(l, self.powerlabeltexts);
			return 1;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
		}
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_powerlabeltexts(IntPtr l)
	{
		try 
		{
			TalsaRiaMainIconscripts self=(TalsaRiaMainIconscripts)checkSelf(l);
			UILabel[] v;
			checkType(l,2,out v);
			self.powerlabeltexts=v;
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
		}
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get__powerinforpanel(IntPtr l)
	{
		try 
		{
			TalsaRiaMainIconscripts self=(TalsaRiaMainIconscripts)checkSelf(l);
			pushValue(l, self._powerinforpanel);
			return 1;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
		}
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set__powerinforpanel(IntPtr l)
	{
		try 
		{
			TalsaRiaMainIconscripts self=(TalsaRiaMainIconscripts)checkSelf(l);
			GameObject v;
			checkType(l,2,out v);
			self._powerinforpanel=v;
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
		}
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_addMoneyBtn(IntPtr l)
	{
		try 
		{
			TalsaRiaMainIconscripts self=(TalsaRiaMainIconscripts)checkSelf(l);
			pushValue(l, self.addMoneyBtn);
			return 1;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
		}
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_addMoneyBtn(IntPtr l)
	{
		try 
		{
			TalsaRiaMainIconscripts self=(TalsaRiaMainIconscripts)checkSelf(l);
			UIButton v;
			checkType(l,2,out v);
			self.addMoneyBtn=v;
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
		}
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_addStrengthBtn(IntPtr l)
	{
		try 
		{
			TalsaRiaMainIconscripts self=(TalsaRiaMainIconscripts)checkSelf(l);
			pushValue(l, self.addStrengthBtn);
			return 1;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
		}
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_addStrengthBtn(IntPtr l)
	{
		try 
		{
			TalsaRiaMainIconscripts self=(TalsaRiaMainIconscripts)checkSelf(l);
			UIButton v;
			checkType(l,2,out v);
			self.addStrengthBtn=v;
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
		}
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_addCrystalBtn(IntPtr l)
	{
		try 
		{
			TalsaRiaMainIconscripts self=(TalsaRiaMainIconscripts)checkSelf(l);
			pushValue(l, self.addCrystalBtn);
			return 1;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
		}
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_addCrystalBtn(IntPtr l)
	{
		try 
		{
			TalsaRiaMainIconscripts self=(TalsaRiaMainIconscripts)checkSelf(l);
			UIButton v;
			checkType(l,2,out v);
			self.addCrystalBtn=v;
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
		}
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_rlCoinObject(IntPtr l)
	{
		try 
		{
			TalsaRiaMainIconscripts self=(TalsaRiaMainIconscripts)checkSelf(l);
			pushValue(l, self.rlCoinObject);
			return 1;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
		}
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_rlCoinObject(IntPtr l)
	{
		try 
		{
			TalsaRiaMainIconscripts self=(TalsaRiaMainIconscripts)checkSelf(l);
			GameObject v;
			checkType(l,2,out v);
			self.rlCoinObject=v;
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
		}
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_rlCoinLabel(IntPtr l)
	{
		try 
		{
			TalsaRiaMainIconscripts self=(TalsaRiaMainIconscripts)checkSelf(l);
			pushValue(l, self.rlCoinLabel);
			return 1;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
		}
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_rlCoinLabel(IntPtr l)
	{
		try 
		{
			TalsaRiaMainIconscripts self=(TalsaRiaMainIconscripts)checkSelf(l);
			UILabel v;
			checkType(l,2,out v);
			self.rlCoinLabel=v;
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
		}
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_selfScript(IntPtr l)
	{
		try 
		{
			// selfScript is a static field, so there is no checkSelf and no receiver is read; the
			// value is read straight from the class.
			pushValue(l, TalsaRiaMainIconscripts.selfScript);
			return 1;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
		}
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_selfScript(IntPtr l)
	{
		try 
		{
			TalsaRiaMainIconscripts v;
			// As in the instance setters, the value is read from slot 2; slot 1 is never read
			// here.
			checkType(l,2,out v);
			TalsaRiaMainIconscripts.selfScript=v;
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
		getTypeTable(l,"TalsaRiaMainIconscripts");
		// Registered by method name; SLua strips the _s suffix and files it as static, so Lua
		// calls TalsaRiaMainIconscripts.UpdateMainIconsDatas.
		addMember(l,UpdateMainIconsDatas_s);
		// The true flag registers these nine fields as instance members, read and written through
		// a script object.
		addMember(l,"paomapos",get_paomapos,set_paomapos,true);
		addMember(l,"uilabeltexts",get_uilabeltexts,set_uilabeltexts,true);
		addMember(l,"powerlabeltexts",get_powerlabeltexts,set_powerlabeltexts,true);
		addMember(l,"_powerinforpanel",get__powerinforpanel,set__powerinforpanel,true);
		addMember(l,"addMoneyBtn",get_addMoneyBtn,set_addMoneyBtn,true);
		addMember(l,"addStrengthBtn",get_addStrengthBtn,set_addStrengthBtn,true);
		addMember(l,"addCrystalBtn",get_addCrystalBtn,set_addCrystalBtn,true);
		addMember(l,"rlCoinObject",get_rlCoinObject,set_rlCoinObject,true);
		addMember(l,"rlCoinLabel",get_rlCoinLabel,set_rlCoinLabel,true);
		// The false flag marks selfScript as static, matching its accessors, so Lua reaches it on
		// TalsaRiaMainIconscripts itself rather than on an instance.
		addMember(l,"selfScript",get_selfScript,set_selfScript,false);
		// No constructor is passed, so Lua cannot create this component by calling the type;
		// MonoBehaviour is named as the base so its registered members are reachable on the same
		// objects.
		createTypeMetatable(l,null, typeof(TalsaRiaMainIconscripts),typeof(MonoBehaviour));
	}
}

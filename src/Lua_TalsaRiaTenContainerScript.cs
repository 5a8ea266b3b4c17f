/*
 * Lets Lua scripts drive a TalsaRiaTenContainerScript. Lua can call HideUiOneAgain on an instance,
 * create one through the static CreateFromLua, read and replace its UI reference fields, attach
 * handlers to CloseDelegateEvent, and get or set the static inst reference. Instance functions
 * take the object from stack slot 1 and a new value from slot 2. CreateFromLua_s has no self and
 * reads its five arguments from slots 1 to 5. Any exception, including a wrong argument type,
 * becomes a Lua error with the exception text. Nothing is visible to Lua until reg has filled the
 * type table and built the metatable.
 */
using System;
using SLua;
using LuaInterface;

/// <summary>
/// Lua binding for TalsaRiaTenContainerScript. Every static function here is a Lua C function, and its
/// return value is the number of results it left on the Lua stack.
/// </summary>
public class Lua_TalsaRiaTenContainerScript : LuaObject
{
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int HideUiOneAgain(IntPtr l)
	{
		try
		{
			// checkSelf throws if slot 1 is not an TalsaRiaTenContainerScript, and the catch below
			// turns that into a Lua error.
			TalsaRiaTenContainerScript self = (TalsaRiaTenContainerScript)checkSelf(l);
			// HideUiOneAgain returns nothing, so nothing is pushed and 0 results are reported.
			self.HideUiOneAgain();
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int CreateFromLua_s(IntPtr l)
	{
		try
		{
			// The arguments are read in order: a string, two Int32 values, a Boolean and a Lua
			// function. If any read throws, CreateFromLua is never called.
			System.String a1;
			checkType(l, 1, out a1);
			System.Int32 a2;
			checkType(l, 2, out a2);
			System.Int32 a3;
			checkType(l, 3, out a3);
			System.Boolean a4;
			checkType(l, 4, out a4);
			System.Action a5;
			// checkDelegate turns the Lua function in slot 5 into a System.Action. Its returned
			// operation code is ignored here, unlike in set_CloseDelegateEvent.
			LuaDelegation.checkDelegate(l, 5, out a5);
			var ret = TalsaRiaTenContainerScript.CreateFromLua(a1, a2, a3, a4, a5);
			// Whatever CreateFromLua returns is pushed as the single result.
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
	static public int get_iconList(IntPtr l)
	{
		try
		{
			TalsaRiaTenContainerScript self = (TalsaRiaTenContainerScript)checkSelf(l);
			// The getter passes whatever the iconList field currently holds straight to pushValue.
			pushValue(l, self.iconList);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_iconList(IntPtr l)
	{
		try
		{
			TalsaRiaTenContainerScript self = (TalsaRiaTenContainerScript)checkSelf(l);
			UnityEngine.GameObject[] v;
			// The array read from slot 2 replaces the field. A value that is not a GameObject[]
			// throws before the assignment, so the field keeps its old contents.
			checkType<UnityEngine.GameObject[]>(l, 2, out v);
			self.iconList = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_ten_isSuiPian(IntPtr l)
	{
		try
		{
			TalsaRiaTenContainerScript self = (TalsaRiaTenContainerScript)checkSelf(l);
			// ten_isSuiPian is typed GameObject[], so Lua receives an array here, not a Boolean.
			pushValue(l, self.ten_isSuiPian);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_ten_isSuiPian(IntPtr l)
	{
		try
		{
			TalsaRiaTenContainerScript self = (TalsaRiaTenContainerScript)checkSelf(l);
			UnityEngine.GameObject[] v;
			// Assigning a Lua boolean fails here, because only a GameObject[] is accepted for
			// ten_isSuiPian.
			checkType<UnityEngine.GameObject[]>(l, 2, out v);
			self.ten_isSuiPian = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_ten_isEgg(IntPtr l)
	{
		try
		{
			TalsaRiaTenContainerScript self = (TalsaRiaTenContainerScript)checkSelf(l);
			// ten_isEgg is also typed GameObject[], not Boolean.
			pushValue(l, self.ten_isEgg);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_ten_isEgg(IntPtr l)
	{
		try
		{
			TalsaRiaTenContainerScript self = (TalsaRiaTenContainerScript)checkSelf(l);
			UnityEngine.GameObject[] v;
			// As with ten_isSuiPian, only a GameObject[] is accepted, and a mismatch throws before
			// the field changes.
			checkType<UnityEngine.GameObject[]>(l, 2, out v);
			self.ten_isEgg = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_ten_num(IntPtr l)
	{
		try
		{
			TalsaRiaTenContainerScript self = (TalsaRiaTenContainerScript)checkSelf(l);
			// ten_num and ten_name are UILabel arrays, so Lua gets the label array here, not a
			// number or a string.
			pushValue(l, self.ten_num);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_ten_num(IntPtr l)
	{
		try
		{
			TalsaRiaTenContainerScript self = (TalsaRiaTenContainerScript)checkSelf(l);
			UILabel[] v;
			// Only a UILabel[] is accepted. Passing a number or a string from Lua throws.
			checkType<UILabel[]>(l, 2, out v);
			self.ten_num = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_ten_name(IntPtr l)
	{
		try
		{
			TalsaRiaTenContainerScript self = (TalsaRiaTenContainerScript)checkSelf(l);
			pushValue(l, self.ten_name);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_ten_name(IntPtr l)
	{
		try
		{
			TalsaRiaTenContainerScript self = (TalsaRiaTenContainerScript)checkSelf(l);
			UILabel[] v;
			// Like ten_num, ten_name expects a UILabel[] in slot 2.
			checkType<UILabel[]>(l, 2, out v);
			self.ten_name = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_ten_quality(IntPtr l)
	{
		try
		{
			TalsaRiaTenContainerScript self = (TalsaRiaTenContainerScript)checkSelf(l);
			// ten_quality and ten_icons are UISprite arrays.
			pushValue(l, self.ten_quality);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_ten_quality(IntPtr l)
	{
		try
		{
			TalsaRiaTenContainerScript self = (TalsaRiaTenContainerScript)checkSelf(l);
			UISprite[] v;
			// Only a UISprite[] is accepted for ten_quality.
			checkType<UISprite[]>(l, 2, out v);
			self.ten_quality = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_ten_icons(IntPtr l)
	{
		try
		{
			TalsaRiaTenContainerScript self = (TalsaRiaTenContainerScript)checkSelf(l);
			pushValue(l, self.ten_icons);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_ten_icons(IntPtr l)
	{
		try
		{
			TalsaRiaTenContainerScript self = (TalsaRiaTenContainerScript)checkSelf(l);
			UISprite[] v;
			// ten_icons also requires a UISprite[] in slot 2.
			checkType<UISprite[]>(l, 2, out v);
			self.ten_icons = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_ten_light(IntPtr l)
	{
		try
		{
			TalsaRiaTenContainerScript self = (TalsaRiaTenContainerScript)checkSelf(l);
			pushValue(l, self.ten_light);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_ten_light(IntPtr l)
	{
		try
		{
			TalsaRiaTenContainerScript self = (TalsaRiaTenContainerScript)checkSelf(l);
			UnityEngine.GameObject[] v;
			// ten_light and ten_effect are GameObject arrays, handled the same way as iconList.
			checkType<UnityEngine.GameObject[]>(l, 2, out v);
			self.ten_light = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_ten_effect(IntPtr l)
	{
		try
		{
			TalsaRiaTenContainerScript self = (TalsaRiaTenContainerScript)checkSelf(l);
			pushValue(l, self.ten_effect);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_ten_effect(IntPtr l)
	{
		try
		{
			TalsaRiaTenContainerScript self = (TalsaRiaTenContainerScript)checkSelf(l);
			UnityEngine.GameObject[] v;
			checkType<UnityEngine.GameObject[]>(l, 2, out v);
			self.ten_effect = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_mainSprite(IntPtr l)
	{
		try
		{
			TalsaRiaTenContainerScript self = (TalsaRiaTenContainerScript)checkSelf(l);
			// mainSprite is typed GameObject[], not UISprite, so Lua receives an array of
			// GameObjects.
			pushValue(l, self.mainSprite);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_mainSprite(IntPtr l)
	{
		try
		{
			TalsaRiaTenContainerScript self = (TalsaRiaTenContainerScript)checkSelf(l);
			UnityEngine.GameObject[] v;
			// The setter likewise expects a GameObject[], not a sprite.
			checkType<UnityEngine.GameObject[]>(l, 2, out v);
			self.mainSprite = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_uiTenAgain(IntPtr l)
	{
		try
		{
			TalsaRiaTenContainerScript self = (TalsaRiaTenContainerScript)checkSelf(l);
			pushValue(l, self.uiTenAgain);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_uiTenAgain(IntPtr l)
	{
		try
		{
			TalsaRiaTenContainerScript self = (TalsaRiaTenContainerScript)checkSelf(l);
			UnityEngine.GameObject v;
			// Unlike the fields above, uiTenAgain is a single GameObject, not an array.
			checkType<UnityEngine.GameObject>(l, 2, out v);
			self.uiTenAgain = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_spentnum(IntPtr l)
	{
		try
		{
			TalsaRiaTenContainerScript self = (TalsaRiaTenContainerScript)checkSelf(l);
			pushValue(l, self.spentnum);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_spentnum(IntPtr l)
	{
		try
		{
			TalsaRiaTenContainerScript self = (TalsaRiaTenContainerScript)checkSelf(l);
			UILabel v;
			// spentnum holds a single UILabel, not a number. A Lua number in slot 2 throws.
			checkType<UILabel>(l, 2, out v);
			self.spentnum = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_ensureBtn(IntPtr l)
	{
		try
		{
			TalsaRiaTenContainerScript self = (TalsaRiaTenContainerScript)checkSelf(l);
			pushValue(l, self.ensureBtn);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_ensureBtn(IntPtr l)
	{
		try
		{
			TalsaRiaTenContainerScript self = (TalsaRiaTenContainerScript)checkSelf(l);
			UIButton v;
			// ensureBtn and _ensureBtn are separate UIButton fields. Each has its own getter,
			// setter and registration name.
			checkType<UIButton>(l, 2, out v);
			self.ensureBtn = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_spentIcon(IntPtr l)
	{
		try
		{
			TalsaRiaTenContainerScript self = (TalsaRiaTenContainerScript)checkSelf(l);
			pushValue(l, self.spentIcon);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_spentIcon(IntPtr l)
	{
		try
		{
			TalsaRiaTenContainerScript self = (TalsaRiaTenContainerScript)checkSelf(l);
			UISprite v;
			// spentIcon takes a single UISprite.
			checkType<UISprite>(l, 2, out v);
			self.spentIcon = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_onceAgainBtn(IntPtr l)
	{
		try
		{
			TalsaRiaTenContainerScript self = (TalsaRiaTenContainerScript)checkSelf(l);
			pushValue(l, self.onceAgainBtn);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_onceAgainBtn(IntPtr l)
	{
		try
		{
			TalsaRiaTenContainerScript self = (TalsaRiaTenContainerScript)checkSelf(l);
			UIButton v;
			// onceAgainBtn takes a single UIButton.
			checkType<UIButton>(l, 2, out v);
			self.onceAgainBtn = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get__ensureBtn(IntPtr l)
	{
		try
		{
			TalsaRiaTenContainerScript self = (TalsaRiaTenContainerScript)checkSelf(l);
			pushValue(l, self._ensureBtn);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set__ensureBtn(IntPtr l)
	{
		try
		{
			TalsaRiaTenContainerScript self = (TalsaRiaTenContainerScript)checkSelf(l);
			UIButton v;
			checkType<UIButton>(l, 2, out v);
			self._ensureBtn = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_coinRewardLabel(IntPtr l)
	{
		try
		{
			TalsaRiaTenContainerScript self = (TalsaRiaTenContainerScript)checkSelf(l);
			pushValue(l, self.coinRewardLabel);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_coinRewardLabel(IntPtr l)
	{
		try
		{
			TalsaRiaTenContainerScript self = (TalsaRiaTenContainerScript)checkSelf(l);
			UILabel v;
			// coinRewardLabel takes a single UILabel.
			checkType<UILabel>(l, 2, out v);
			self.coinRewardLabel = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_CloseDelegateEvent(IntPtr l)
	{
		try
		{
			TalsaRiaTenContainerScript self = (TalsaRiaTenContainerScript)checkSelf(l);
			System.Action v;
			// checkDelegate turns the Lua value in slot 2 into an Action and returns an operation
			// code. Code 0 replaces every handler on CloseDelegateEvent, 1 adds v and 2 removes
			// it. Any other code leaves the event unchanged.
			int op = LuaDelegation.checkDelegate(l, 2, out v);
			if (op == 0) self.CloseDelegateEvent = v;
			else if (op == 1) self.CloseDelegateEvent += v;
			else if (op == 2) self.CloseDelegateEvent -= v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_inst(IntPtr l)
	{
		try
		{
			// inst is static, so no checkSelf is done and no object is read from the stack.
			pushValue(l, TalsaRiaTenContainerScript.inst);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_inst(IntPtr l)
	{
		try
		{
			TalsaRiaTenContainerScript v;
			// Although inst is static, the new value is read from slot 2, the same slot the
			// instance setters use.
			checkType<TalsaRiaTenContainerScript>(l, 2, out v);
			TalsaRiaTenContainerScript.inst = v;
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Registers every binding above on the Lua type table for TalsaRiaTenContainerScript.
	/// </summary>
	public static void reg(IntPtr l)
	{
		getTypeTable(l, "TalsaRiaTenContainerScript");
		addMember(l, HideUiOneAgain);
		addMember(l, CreateFromLua_s);
		addMember(l, "iconList", get_iconList, set_iconList, true);
		addMember(l, "ten_isSuiPian", get_ten_isSuiPian, set_ten_isSuiPian, true);
		addMember(l, "ten_isEgg", get_ten_isEgg, set_ten_isEgg, true);
		addMember(l, "ten_num", get_ten_num, set_ten_num, true);
		addMember(l, "ten_name", get_ten_name, set_ten_name, true);
		addMember(l, "ten_quality", get_ten_quality, set_ten_quality, true);
		addMember(l, "ten_icons", get_ten_icons, set_ten_icons, true);
		addMember(l, "ten_light", get_ten_light, set_ten_light, true);
		addMember(l, "ten_effect", get_ten_effect, set_ten_effect, true);
		addMember(l, "mainSprite", get_mainSprite, set_mainSprite, true);
		addMember(l, "uiTenAgain", get_uiTenAgain, set_uiTenAgain, true);
		addMember(l, "spentnum", get_spentnum, set_spentnum, true);
		addMember(l, "ensureBtn", get_ensureBtn, set_ensureBtn, true);
		addMember(l, "spentIcon", get_spentIcon, set_spentIcon, true);
		addMember(l, "onceAgainBtn", get_onceAgainBtn, set_onceAgainBtn, true);
		addMember(l, "_ensureBtn", get__ensureBtn, set__ensureBtn, true);
		addMember(l, "coinRewardLabel", get_coinRewardLabel, set_coinRewardLabel, true);
		// CloseDelegateEvent is registered with a null getter, so this binding gives Lua no way to
		// read it, only to assign, add or remove.
		addMember(l, "CloseDelegateEvent", null, set_CloseDelegateEvent, true);
		// false registers inst as a static member, unlike every other member here, which is
		// registered with true.
		addMember(l, "inst", get_inst, set_inst, false);
		// With null in place of a constructor, no Lua constructor is registered. Instances reach
		// Lua through CreateFromLua_s or inst. MonoBehaviour is given as the base type.
		createTypeMetatable(l, null, typeof(TalsaRiaTenContainerScript), typeof(UnityEngine.MonoBehaviour));
	}
}

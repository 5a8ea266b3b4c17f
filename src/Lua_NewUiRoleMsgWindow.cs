/*
 * Exposes the Unity component NewUiRoleMsgWindow to Lua scripts through SLua by pairing each of
 * its public methods and members with a static wrapper that Lua can call. Every wrapper follows
 * one pattern: read the receiver and arguments off the Lua stack, perform the C# call or member
 * access, push any result back, and return how many values were pushed. The reg method ties them
 * together. It opens a named type table, attaches each wrapper as a function or as a getter/setter
 * pair, and then seals the table with MonoBehaviour as the parent type. Lua reaches the wrappers
 * only through the table reg builds, and any exception inside a wrapper is reported as a Lua error
 * rather than escaping into the native caller.
 */
using System;
using SLua;
using LuaInterface;
/// <summary>
/// Deriving from LuaObject supplies the stack and registration helpers used throughout, such as
/// checkSelf, checkType, checkEnum, pushValue, pushEnum, addMember and createTypeMetatable. The
/// class holds no state of its own, so each wrapper works only on the Lua stack it is handed and on
/// the wrapped component.
/// </summary>
public class Lua_NewUiRoleMsgWindow : LuaObject {
	/// <summary>
	/// The constructor does nothing, because every wrapper and reg are static, so no instance of
	/// this class is needed to register or call them.
	/// </summary>
	public Lua_NewUiRoleMsgWindow() {}
	/// <summary>
	/// The attribute marks the method as a callback that native Lua code invokes through a function
	/// pointer. Ahead-of-time compiled Mono and IL2CPP builds need this for static methods handed
	/// over as LuaCSFunction delegates, and each wrapper below carries it for the same reason.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int DontDestroy(IntPtr l) {
		try {
			// checkSelf takes the receiver from stack slot 1, which is where Lua's colon call
			// syntax places the object. If that value is not a NewUiRoleMsgWindow, the cast throws
			// and the catch below reports it as a Lua error.
			NewUiRoleMsgWindow self =(NewUiRoleMsgWindow)checkSelf(l);
			self.DontDestroy();
			// Returning 0 tells Lua the call produced no results, so a Lua caller receives nothing
			// from this method.
			return 0;
		}
		catch(Exception e) {
			// Exception.ToString includes the exception type, message and managed stack trace, so
			// the Lua error text carries the C# location of the failure. Catching here keeps
			// managed exceptions from crossing back into the native Lua caller.
			LuaDLL.luaL_error(l, e.ToString());
			// This return keeps every path of the method returning an int, as C# requires after
			// the error call.
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SetFightCapacityValue(IntPtr l) {
		try {
			// Receiver resolution works as in DontDestroy. Calling with a dot instead of a colon,
			// as in window.SetFightCapacityValue(1200, 3), puts 1200 in slot 1, so the call fails
			// here before any argument is read.
			NewUiRoleMsgWindow self =(NewUiRoleMsgWindow)checkSelf(l);
			System.Int32 a1;
			// Arguments start at slot 2 because slot 1 holds the receiver. For
			// window:SetFightCapacityValue(1200, 3) in Lua, slot 1 is window, slot 2 is 1200 and
			// slot 3 is 3, and these land in a1 and a2 in that order.
			checkType(l,2,out a1);
			System.Int32 a2;
			checkType(l,3,out a2);
			// Both arguments are read before the call, so if either conversion throws,
			// SetFightCapacityValue is not invoked through this wrapper.
			self.SetFightCapacityValue(a1,a2);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetFightCapacityValue(IntPtr l) {
		try {
			NewUiRoleMsgWindow self =(NewUiRoleMsgWindow)checkSelf(l);
			System.Int32 v=self.GetFightCapacityValue();
			// The int result is pushed as a Lua number, and returning 1 makes it the single value
			// the Lua call evaluates to.
			pushValue(l,v);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int RefresgFightValueTips_s(IntPtr l) {
		try {
			// No receiver is read because the wrapped method is static. Whatever a Lua caller
			// passes on the stack is ignored, so the call behaves the same however it is reached.
			NewUiRoleMsgWindow.RefresgFightValueTips();
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_inst(IntPtr l) {
		try {
			// The static member is read without checkSelf, so Lua can fetch it through the type
			// table without holding any window instance.
			pushValue(l,NewUiRoleMsgWindow.inst);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_inst(IntPtr l) {
		try {
			NewUiRoleMsgWindow v;
			// Setters receive the new value in slot 2. For this static member, slot 1 holds
			// whatever Lua used as the receiver and is never read.
			checkType(l,2,out v);
			// Assigning here replaces the single shared reference seen by both Lua and C# code,
			// not a per-instance value.
			NewUiRoleMsgWindow.inst=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_m_powers(IntPtr l) {
		try {
			NewUiRoleMsgWindow self=(NewUiRoleMsgWindow)checkSelf(l);
			// Instance getters all follow one shape: resolve the receiver, push the member, return
			// 1. This holds for every getter from here down to forceFillHello except the static
			// one for startShengjiAnim, and CurrButtonTab differs only in pushing an enum.
			pushValue(l,self.m_powers);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_m_powers(IntPtr l) {
		try {
			// Instance setters take the receiver from slot 1 and the new value from slot 2, which
			// is how Lua supplies both when a script writes window.m_powers = value through the
			// registered property.
			NewUiRoleMsgWindow self=(NewUiRoleMsgWindow)checkSelf(l);
			UnityEngine.GameObject[] v;
			checkType(l,2,out v);
			self.m_powers=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_m_attribute(IntPtr l) {
		try {
			NewUiRoleMsgWindow self=(NewUiRoleMsgWindow)checkSelf(l);
			pushValue(l,self.m_attribute);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_m_attribute(IntPtr l) {
		try {
			NewUiRoleMsgWindow self=(NewUiRoleMsgWindow)checkSelf(l);
			UISprite v;
			checkType(l,2,out v);
			self.m_attribute=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_m_msgIconQuality(IntPtr l) {
		try {
			NewUiRoleMsgWindow self=(NewUiRoleMsgWindow)checkSelf(l);
			pushValue(l,self.m_msgIconQuality);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_m_msgIconQuality(IntPtr l) {
		try {
			NewUiRoleMsgWindow self=(NewUiRoleMsgWindow)checkSelf(l);
			UISprite v;
			checkType(l,2,out v);
			self.m_msgIconQuality=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_m_roleName(IntPtr l) {
		try {
			NewUiRoleMsgWindow self=(NewUiRoleMsgWindow)checkSelf(l);
			pushValue(l,self.m_roleName);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_m_roleName(IntPtr l) {
		try {
			NewUiRoleMsgWindow self=(NewUiRoleMsgWindow)checkSelf(l);
			UILabel v;
			checkType(l,2,out v);
			self.m_roleName=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_pingjiSprite(IntPtr l) {
		try {
			NewUiRoleMsgWindow self=(NewUiRoleMsgWindow)checkSelf(l);
			pushValue(l,self.pingjiSprite);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_pingjiSprite(IntPtr l) {
		try {
			NewUiRoleMsgWindow self=(NewUiRoleMsgWindow)checkSelf(l);
			UISprite v;
			checkType(l,2,out v);
			self.pingjiSprite=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_m_equipBags(IntPtr l) {
		try {
			NewUiRoleMsgWindow self=(NewUiRoleMsgWindow)checkSelf(l);
			pushValue(l,self.m_equipBags);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_m_equipBags(IntPtr l) {
		try {
			NewUiRoleMsgWindow self=(NewUiRoleMsgWindow)checkSelf(l);
			UnityEngine.GameObject[] v;
			checkType(l,2,out v);
			self.m_equipBags=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_m_lv(IntPtr l) {
		try {
			NewUiRoleMsgWindow self=(NewUiRoleMsgWindow)checkSelf(l);
			pushValue(l,self.m_lv);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_m_lv(IntPtr l) {
		try {
			NewUiRoleMsgWindow self=(NewUiRoleMsgWindow)checkSelf(l);
			UILabel v;
			checkType(l,2,out v);
			self.m_lv=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_m_fightingCapacity(IntPtr l) {
		try {
			NewUiRoleMsgWindow self=(NewUiRoleMsgWindow)checkSelf(l);
			pushValue(l,self.m_fightingCapacity);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_m_fightingCapacity(IntPtr l) {
		try {
			NewUiRoleMsgWindow self=(NewUiRoleMsgWindow)checkSelf(l);
			UILabel v;
			checkType(l,2,out v);
			self.m_fightingCapacity=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_m_expProgress(IntPtr l) {
		try {
			NewUiRoleMsgWindow self=(NewUiRoleMsgWindow)checkSelf(l);
			pushValue(l,self.m_expProgress);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_m_expProgress(IntPtr l) {
		try {
			NewUiRoleMsgWindow self=(NewUiRoleMsgWindow)checkSelf(l);
			UISlider v;
			checkType(l,2,out v);
			self.m_expProgress=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_m_expRatio(IntPtr l) {
		try {
			NewUiRoleMsgWindow self=(NewUiRoleMsgWindow)checkSelf(l);
			pushValue(l,self.m_expRatio);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_m_expRatio(IntPtr l) {
		try {
			NewUiRoleMsgWindow self=(NewUiRoleMsgWindow)checkSelf(l);
			UILabel v;
			checkType(l,2,out v);
			self.m_expRatio=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_attributeBtn(IntPtr l) {
		try {
			NewUiRoleMsgWindow self=(NewUiRoleMsgWindow)checkSelf(l);
			pushValue(l,self.attributeBtn);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_attributeBtn(IntPtr l) {
		try {
			NewUiRoleMsgWindow self=(NewUiRoleMsgWindow)checkSelf(l);
			UIButton v;
			checkType(l,2,out v);
			self.attributeBtn=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_m_background(IntPtr l) {
		try {
			NewUiRoleMsgWindow self=(NewUiRoleMsgWindow)checkSelf(l);
			pushValue(l,self.m_background);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_m_background(IntPtr l) {
		try {
			NewUiRoleMsgWindow self=(NewUiRoleMsgWindow)checkSelf(l);
			UnityEngine.GameObject v;
			checkType(l,2,out v);
			self.m_background=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_m_buttonParentT(IntPtr l) {
		try {
			NewUiRoleMsgWindow self=(NewUiRoleMsgWindow)checkSelf(l);
			pushValue(l,self.m_buttonParentT);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_m_buttonParentT(IntPtr l) {
		try {
			NewUiRoleMsgWindow self=(NewUiRoleMsgWindow)checkSelf(l);
			UnityEngine.Transform v;
			checkType(l,2,out v);
			self.m_buttonParentT=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_sxBtn(IntPtr l) {
		try {
			NewUiRoleMsgWindow self=(NewUiRoleMsgWindow)checkSelf(l);
			pushValue(l,self.sxBtn);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_sxBtn(IntPtr l) {
		try {
			NewUiRoleMsgWindow self=(NewUiRoleMsgWindow)checkSelf(l);
			UIButton v;
			checkType(l,2,out v);
			self.sxBtn=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_jinengBtn(IntPtr l) {
		try {
			NewUiRoleMsgWindow self=(NewUiRoleMsgWindow)checkSelf(l);
			pushValue(l,self.jinengBtn);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_jinengBtn(IntPtr l) {
		try {
			NewUiRoleMsgWindow self=(NewUiRoleMsgWindow)checkSelf(l);
			UIButton v;
			checkType(l,2,out v);
			self.jinengBtn=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_jinjieBtn(IntPtr l) {
		try {
			NewUiRoleMsgWindow self=(NewUiRoleMsgWindow)checkSelf(l);
			pushValue(l,self.jinjieBtn);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_jinjieBtn(IntPtr l) {
		try {
			NewUiRoleMsgWindow self=(NewUiRoleMsgWindow)checkSelf(l);
			UIButton v;
			checkType(l,2,out v);
			self.jinjieBtn=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_qianNengBtn(IntPtr l) {
		try {
			NewUiRoleMsgWindow self=(NewUiRoleMsgWindow)checkSelf(l);
			pushValue(l,self.qianNengBtn);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_qianNengBtn(IntPtr l) {
		try {
			NewUiRoleMsgWindow self=(NewUiRoleMsgWindow)checkSelf(l);
			UIButton v;
			checkType(l,2,out v);
			self.qianNengBtn=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_tianfuBtn(IntPtr l) {
		try {
			NewUiRoleMsgWindow self=(NewUiRoleMsgWindow)checkSelf(l);
			pushValue(l,self.tianfuBtn);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_tianfuBtn(IntPtr l) {
		try {
			NewUiRoleMsgWindow self=(NewUiRoleMsgWindow)checkSelf(l);
			UIButton v;
			checkType(l,2,out v);
			self.tianfuBtn=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_m_shengjiButtonClick(IntPtr l) {
		try {
			NewUiRoleMsgWindow self=(NewUiRoleMsgWindow)checkSelf(l);
			pushValue(l,self.m_shengjiButtonClick);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_m_shengjiButtonClick(IntPtr l) {
		try {
			NewUiRoleMsgWindow self=(NewUiRoleMsgWindow)checkSelf(l);
			UIButton v;
			checkType(l,2,out v);
			self.m_shengjiButtonClick=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_m_shengjiBlackButtonClick(IntPtr l) {
		try {
			NewUiRoleMsgWindow self=(NewUiRoleMsgWindow)checkSelf(l);
			pushValue(l,self.m_shengjiBlackButtonClick);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_m_shengjiBlackButtonClick(IntPtr l) {
		try {
			NewUiRoleMsgWindow self=(NewUiRoleMsgWindow)checkSelf(l);
			UIButton v;
			checkType(l,2,out v);
			self.m_shengjiBlackButtonClick=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_m_msgIconButtonClick(IntPtr l) {
		try {
			NewUiRoleMsgWindow self=(NewUiRoleMsgWindow)checkSelf(l);
			pushValue(l,self.m_msgIconButtonClick);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_m_msgIconButtonClick(IntPtr l) {
		try {
			NewUiRoleMsgWindow self=(NewUiRoleMsgWindow)checkSelf(l);
			UIButton v;
			checkType(l,2,out v);
			self.m_msgIconButtonClick=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_heroAttriPanel(IntPtr l) {
		try {
			NewUiRoleMsgWindow self=(NewUiRoleMsgWindow)checkSelf(l);
			pushValue(l,self.heroAttriPanel);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_heroAttriPanel(IntPtr l) {
		try {
			NewUiRoleMsgWindow self=(NewUiRoleMsgWindow)checkSelf(l);
			HeroAttriPanel v;
			checkType(l,2,out v);
			self.heroAttriPanel=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_m_jinjieShow(IntPtr l) {
		try {
			NewUiRoleMsgWindow self=(NewUiRoleMsgWindow)checkSelf(l);
			pushValue(l,self.m_jinjieShow);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_m_jinjieShow(IntPtr l) {
		try {
			NewUiRoleMsgWindow self=(NewUiRoleMsgWindow)checkSelf(l);
			UnityEngine.GameObject v;
			checkType(l,2,out v);
			self.m_jinjieShow=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_m_scrollViewT(IntPtr l) {
		try {
			NewUiRoleMsgWindow self=(NewUiRoleMsgWindow)checkSelf(l);
			pushValue(l,self.m_scrollViewT);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_m_scrollViewT(IntPtr l) {
		try {
			NewUiRoleMsgWindow self=(NewUiRoleMsgWindow)checkSelf(l);
			UnityEngine.Transform v;
			checkType(l,2,out v);
			self.m_scrollViewT=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_m_skillViewCameraT(IntPtr l) {
		try {
			NewUiRoleMsgWindow self=(NewUiRoleMsgWindow)checkSelf(l);
			pushValue(l,self.m_skillViewCameraT);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_m_skillViewCameraT(IntPtr l) {
		try {
			NewUiRoleMsgWindow self=(NewUiRoleMsgWindow)checkSelf(l);
			UnityEngine.Transform v;
			checkType(l,2,out v);
			self.m_skillViewCameraT=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_totalExpSprite(IntPtr l) {
		try {
			NewUiRoleMsgWindow self=(NewUiRoleMsgWindow)checkSelf(l);
			pushValue(l,self.totalExpSprite);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_totalExpSprite(IntPtr l) {
		try {
			NewUiRoleMsgWindow self=(NewUiRoleMsgWindow)checkSelf(l);
			UISprite v;
			checkType(l,2,out v);
			self.totalExpSprite=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_totalExpLabel(IntPtr l) {
		try {
			NewUiRoleMsgWindow self=(NewUiRoleMsgWindow)checkSelf(l);
			pushValue(l,self.totalExpLabel);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_totalExpLabel(IntPtr l) {
		try {
			NewUiRoleMsgWindow self=(NewUiRoleMsgWindow)checkSelf(l);
			UILabel v;
			checkType(l,2,out v);
			self.totalExpLabel=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_m_currHero(IntPtr l) {
		try {
			NewUiRoleMsgWindow self=(NewUiRoleMsgWindow)checkSelf(l);
			pushValue(l,self.m_currHero);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_m_currHero(IntPtr l) {
		try {
			NewUiRoleMsgWindow self=(NewUiRoleMsgWindow)checkSelf(l);
			Hero v;
			checkType(l,2,out v);
			self.m_currHero=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_gobjtips_child(IntPtr l) {
		try {
			NewUiRoleMsgWindow self=(NewUiRoleMsgWindow)checkSelf(l);
			pushValue(l,self.gobjtips_child);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_gobjtips_child(IntPtr l) {
		try {
			NewUiRoleMsgWindow self=(NewUiRoleMsgWindow)checkSelf(l);
			UnityEngine.GameObject v;
			checkType(l,2,out v);
			self.gobjtips_child=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_skilltips_child(IntPtr l) {
		try {
			NewUiRoleMsgWindow self=(NewUiRoleMsgWindow)checkSelf(l);
			pushValue(l,self.skilltips_child);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_skilltips_child(IntPtr l) {
		try {
			NewUiRoleMsgWindow self=(NewUiRoleMsgWindow)checkSelf(l);
			UnityEngine.GameObject v;
			checkType(l,2,out v);
			self.skilltips_child=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get__flashStrengthScript(IntPtr l) {
		try {
			NewUiRoleMsgWindow self=(NewUiRoleMsgWindow)checkSelf(l);
			pushValue(l,self._flashStrengthScript);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set__flashStrengthScript(IntPtr l) {
		try {
			NewUiRoleMsgWindow self=(NewUiRoleMsgWindow)checkSelf(l);
			TalsaRiaFlashStrengthScript v;
			checkType(l,2,out v);
			self._flashStrengthScript=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_startShengjiAnim(IntPtr l) {
		try {
			// Like inst, this member belongs to the type, so it is read without a receiver and is
			// registered with false in reg.
			pushValue(l,NewUiRoleMsgWindow.startShengjiAnim);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_startShengjiAnim(IntPtr l) {
		try {
			System.Boolean v;
			checkType(l,2,out v);
			// Because the flag is static, changing it from Lua changes it for every window
			// instance at once.
			NewUiRoleMsgWindow.startShengjiAnim=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_forceFillHello(IntPtr l) {
		try {
			NewUiRoleMsgWindow self=(NewUiRoleMsgWindow)checkSelf(l);
			// Unlike startShengjiAnim just above, forceFillHello belongs to each instance, so the
			// receiver must be resolved first.
			pushValue(l,self.forceFillHello);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_forceFillHello(IntPtr l) {
		try {
			NewUiRoleMsgWindow self=(NewUiRoleMsgWindow)checkSelf(l);
			System.Boolean v;
			checkType(l,2,out v);
			self.forceFillHello=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_CurrButtonTab(IntPtr l) {
		try {
			NewUiRoleMsgWindow self=(NewUiRoleMsgWindow)checkSelf(l);
			// The enum crosses into Lua as its underlying integer, so Lua code sees CurrButtonTab
			// as a number rather than a name. The cast to int matches the integer form pushEnum
			// takes.
			pushEnum(l,(int)self.CurrButtonTab);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_CurrButtonTab(IntPtr l) {
		try {
			NewUiRoleMsgWindow self=(NewUiRoleMsgWindow)checkSelf(l);
			NewUiRoleMsgWindow.ButtnTab v;
			// checkEnum reads slot 2 back into a ButtnTab, so Lua writes the same integer form the
			// getter produces. A value read from CurrButtonTab can therefore be assigned back
			// unchanged.
			checkEnum(l,2,out v);
			self.CurrButtonTab=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	static public void reg(IntPtr l) {
		// getTypeTable opens the table named NewUiRoleMsgWindow that the following addMember calls
		// fill. It must come first and createTypeMetatable must come last, because members are
		// attached to whatever table is open between the two.
		getTypeTable(l,"NewUiRoleMsgWindow");
		// These single-argument overloads take the Lua name from the wrapper's method name. SLua
		// treats a trailing _s, as on RefresgFightValueTips_s, as marking a static function and
		// strips it, so Lua calls that one as RefresgFightValueTips.
		addMember(l,DontDestroy);
		addMember(l,SetFightCapacityValue);
		addMember(l,GetFightCapacityValue);
		addMember(l,RefresgFightValueTips_s);
		// The final argument false registers inst as a static property, matching its getter and
		// setter, neither of which calls checkSelf.
		addMember(l,"inst",get_inst,set_inst,false);
		// From here on, true marks instance properties, whose wrappers resolve the receiver with
		// checkSelf. Each name string is the exact key Lua code uses, so changing it changes what
		// scripts must write even if the C# member keeps its name.
		addMember(l,"m_powers",get_m_powers,set_m_powers,true);
		addMember(l,"m_attribute",get_m_attribute,set_m_attribute,true);
		addMember(l,"m_msgIconQuality",get_m_msgIconQuality,set_m_msgIconQuality,true);
		addMember(l,"m_roleName",get_m_roleName,set_m_roleName,true);
		addMember(l,"pingjiSprite",get_pingjiSprite,set_pingjiSprite,true);
		addMember(l,"m_equipBags",get_m_equipBags,set_m_equipBags,true);
		addMember(l,"m_lv",get_m_lv,set_m_lv,true);
		addMember(l,"m_fightingCapacity",get_m_fightingCapacity,set_m_fightingCapacity,true);
		addMember(l,"m_expProgress",get_m_expProgress,set_m_expProgress,true);
		addMember(l,"m_expRatio",get_m_expRatio,set_m_expRatio,true);
		addMember(l,"attributeBtn",get_attributeBtn,set_attributeBtn,true);
		addMember(l,"m_background",get_m_background,set_m_background,true);
		addMember(l,"m_buttonParentT",get_m_buttonParentT,set_m_buttonParentT,true);
		addMember(l,"sxBtn",get_sxBtn,set_sxBtn,true);
		addMember(l,"jinengBtn",get_jinengBtn,set_jinengBtn,true);
		addMember(l,"jinjieBtn",get_jinjieBtn,set_jinjieBtn,true);
		addMember(l,"qianNengBtn",get_qianNengBtn,set_qianNengBtn,true);
		addMember(l,"tianfuBtn",get_tianfuBtn,set_tianfuBtn,true);
		addMember(l,"m_shengjiButtonClick",get_m_shengjiButtonClick,set_m_shengjiButtonClick,true);
		addMember(l,"m_shengjiBlackButtonClick",get_m_shengjiBlackButtonClick,set_m_shengjiBlackButtonClick,true);
		addMember(l,"m_msgIconButtonClick",get_m_msgIconButtonClick,set_m_msgIconButtonClick,true);
		addMember(l,"heroAttriPanel",get_heroAttriPanel,set_heroAttriPanel,true);
		addMember(l,"m_jinjieShow",get_m_jinjieShow,set_m_jinjieShow,true);
		addMember(l,"m_scrollViewT",get_m_scrollViewT,set_m_scrollViewT,true);
		addMember(l,"m_skillViewCameraT",get_m_skillViewCameraT,set_m_skillViewCameraT,true);
		addMember(l,"totalExpSprite",get_totalExpSprite,set_totalExpSprite,true);
		addMember(l,"totalExpLabel",get_totalExpLabel,set_totalExpLabel,true);
		addMember(l,"m_currHero",get_m_currHero,set_m_currHero,true);
		addMember(l,"gobjtips_child",get_gobjtips_child,set_gobjtips_child,true);
		addMember(l,"skilltips_child",get_skilltips_child,set_skilltips_child,true);
		addMember(l,"_flashStrengthScript",get__flashStrengthScript,set__flashStrengthScript,true);
		// startShengjiAnim is registered with false, like inst, because its wrappers read and
		// write the type's member without a receiver.
		addMember(l,"startShengjiAnim",get_startShengjiAnim,set_startShengjiAnim,false);
		addMember(l,"forceFillHello",get_forceFillHello,set_forceFillHello,true);
		// CurrButtonTab is registered like any other instance property even though its value
		// crosses as an integer through pushEnum and checkEnum.
		addMember(l,"CurrButtonTab",get_CurrButtonTab,set_CurrButtonTab,true);
		// createTypeMetatable closes the table. Passing null leaves Lua without a constructor for
		// this type, and naming MonoBehaviour as the parent lets lookups that miss here fall
		// through to the members registered for the base class.
		createTypeMetatable(l,null, typeof(NewUiRoleMsgWindow),typeof(UnityEngine.MonoBehaviour));
	}
}

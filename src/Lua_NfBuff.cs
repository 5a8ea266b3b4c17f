/*
 * Exposes NfBuff to Lua scripts: each static method here is a native callback that reads its
 * arguments from the Lua stack, calls the matching NfBuff member, and pushes any result back.
 * Instance callbacks take the buff from stack slot 1 through checkSelf, so their real arguments
 * start at slot 2; the two static callbacks start at slot 1. Every callback returns the number of
 * values it pushed, and turns any thrown exception into a Lua error that carries the exception
 * text. reg wires all callbacks and properties into the NfBuff type table, so it has to run before
 * Lua code can construct or use the type.
 */
using System;
using LuaInterface;
using SLua;
using UnityEngine;
/// <summary>
/// Holds no state of its own: everything apart from the empty constructor is a static callback, so
/// one set of functions serves every NfBuff instance and every Lua state passed in as l.
/// </summary>
public class Lua_NfBuff : LuaObject {
	public Lua_NfBuff() {}
	/// <summary>
	/// Runs when Lua constructs an NfBuff. Any arguments on the stack are ignored, a parameterless
	/// NfBuff is built and pushed, and the 1 returned tells Lua that one result is waiting on the
	/// stack.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			NfBuff o;
			o=new NfBuff();
			pushValue(l,o);
			return 1;
		}
		catch(Exception e) {
			// Any exception, including a wrong argument type found by a check call, becomes a Lua
			// error whose message is the exception's full ToString text, stack trace included.
			// Every callback below handles failure the same way, and the 0 keeps the C# signature
			// satisfied.
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int End(IntPtr l) {
		try {
			// The cast to NfBuff throws if slot 1 holds some other object, and the catch reports
			// that as a Lua error. End pushes nothing, so Lua gets no return value.
			NfBuff self=(NfBuff)checkSelf(l);
			self.End();
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int AddEvent(IntPtr l) {
		try {
			// lua_gettop counts every argument including self, and argc picks the overload.
			// buff:AddEvent(f) gives 2 and binds a FuncNoTime. buff:AddEvent(0.5, f) gives 3 and
			// binds a timed Func. buff:AddEvent(0.5, f, 3) gives 4 and passes the int as a third
			// argument.
			int argc = LuaDLL.lua_gettop(l);
			if(argc==2){
				NfBuff self=(NfBuff)checkSelf(l);
				GameEvent.FuncNoTime a1;
				// checkDelegate wraps the Lua function at slot 2 as a C# delegate of the requested
				// type, so AddEvent can later call back into Lua through it.
				LuaDelegation.checkDelegate(l,2,out a1);
				self.AddEvent(a1);
				return 0;
			}
			else if(argc==3){
				NfBuff self=(NfBuff)checkSelf(l);
				float a1;
				checkType(l,2,out a1);
				GameEvent.Func a2;
				LuaDelegation.checkDelegate(l,3,out a2);
				self.AddEvent(a1,a2);
				return 0;
			}
			else if(argc==4){
				NfBuff self=(NfBuff)checkSelf(l);
				float a1;
				checkType(l,2,out a1);
				GameEvent.Func a2;
				LuaDelegation.checkDelegate(l,3,out a2);
				int a3;
				checkType(l,4,out a3);
				self.AddEvent(a1,a2,a3);
				return 0;
			}
			// Any other count ends here rather than falling back to some overload. A call with no
			// arguments (argc 1) or with four real arguments (argc 5) are both examples.
			LuaDLL.luaL_error(l, "No matched override function to call");
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int HandleBeHitPre(IntPtr l) {
		try {
			// Reads one Character from slot 2 and pushes the value HandleBeHitPre returns as the
			// single result.
			NfBuff self=(NfBuff)checkSelf(l);
			Character a1;
			checkType(l,2,out a1);
			var ret=self.HandleBeHitPre(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Hit(IntPtr l) {
		try {
			// Arguments are read in order from slots 2 to 5: two Characters, an int and a string.
			// A wrong type at any slot stops the call before Hit runs.
			NfBuff self=(NfBuff)checkSelf(l);
			Character a1;
			checkType(l,2,out a1);
			Character a2;
			checkType(l,3,out a2);
			int a3;
			checkType(l,4,out a3);
			System.String a4;
			checkType(l,5,out a4);
			self.Hit(a1,a2,a3,a4);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int PlaySelfEffect(IntPtr l) {
		try {
			NfBuff self=(NfBuff)checkSelf(l);
			self.PlaySelfEffect();
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int StopSelfEffect(IntPtr l) {
		try {
			NfBuff self=(NfBuff)checkSelf(l);
			self.StopSelfEffect();
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int PlayEffectSync(IntPtr l) {
		try {
			// Takes a string from slot 2 and a float from slot 3 and pushes the method's result.
			// PlayEffect below has the same shape and differs only in the NfBuff method it calls.
			NfBuff self=(NfBuff)checkSelf(l);
			System.String a1;
			checkType(l,2,out a1);
			float a2;
			checkType(l,3,out a2);
			var ret=self.PlayEffectSync(a1,a2);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int PlayEffect(IntPtr l) {
		try {
			NfBuff self=(NfBuff)checkSelf(l);
			System.String a1;
			checkType(l,2,out a1);
			float a2;
			checkType(l,3,out a2);
			var ret=self.PlayEffect(a1,a2);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int FindTargets(IntPtr l) {
		try {
			NfBuff self=(NfBuff)checkSelf(l);
			// The returned object is pushed as it is; its form on the Lua side depends on how
			// pushValue handles its type.
			var ret=self.FindTargets();
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int FindAllAttackTarget(IntPtr l) {
		try {
			NfBuff self=(NfBuff)checkSelf(l);
			Character a1;
			checkType(l,2,out a1);
			var ret=self.FindAllAttackTarget(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int ChangeAttri(IntPtr l) {
		try {
			// Paired with RestoreChangeAttri below. Both take the target Character from slot 2,
			// and neither pushes a value.
			NfBuff self=(NfBuff)checkSelf(l);
			Character a1;
			checkType(l,2,out a1);
			self.ChangeAttri(a1);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int RestoreChangeAttri(IntPtr l) {
		try {
			NfBuff self=(NfBuff)checkSelf(l);
			Character a1;
			checkType(l,2,out a1);
			self.RestoreChangeAttri(a1);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int AddDamage(IntPtr l) {
		try {
			// Two Characters and an int come from slots 2 to 4, and the value AddDamage returns
			// goes back as the single result.
			NfBuff self=(NfBuff)checkSelf(l);
			Character a1;
			checkType(l,2,out a1);
			Character a2;
			checkType(l,3,out a2);
			int a3;
			checkType(l,4,out a3);
			var ret=self.AddDamage(a1,a2,a3);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int AddTbuff(IntPtr l) {
		try {
			// AddTbuff and RemoveTbuff below share this shape: one Character from slot 2 and no
			// result.
			NfBuff self=(NfBuff)checkSelf(l);
			Character a1;
			checkType(l,2,out a1);
			self.AddTbuff(a1);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int RemoveTbuff(IntPtr l) {
		try {
			NfBuff self=(NfBuff)checkSelf(l);
			Character a1;
			checkType(l,2,out a1);
			self.RemoveTbuff(a1);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int DoTskill(IntPtr l) {
		try {
			// Only two counts are bound: argc 1 (self alone) and argc 3 (self plus two
			// Characters). buff:DoTskill(x), with a single argument, gives argc 2 and reaches the
			// error below.
			int argc = LuaDLL.lua_gettop(l);
			if(argc==1){
				NfBuff self=(NfBuff)checkSelf(l);
				var ret=self.DoTskill();
				pushValue(l,ret);
				return 1;
			}
			else if(argc==3){
				NfBuff self=(NfBuff)checkSelf(l);
				Character a1;
				checkType(l,2,out a1);
				Character a2;
				checkType(l,3,out a2);
				var ret=self.DoTskill(a1,a2);
				pushValue(l,ret);
				return 1;
			}
			LuaDLL.luaL_error(l, "No matched override function to call");
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int PushTskill(IntPtr l) {
		try {
			NfBuff self=(NfBuff)checkSelf(l);
			// Takes no arguments besides self and returns nothing to Lua.
			self.PushTskill();
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Move(IntPtr l) {
		try {
			// Slot 2 holds a Transform, slot 3 a Character, slot 4 a float, and slot 5 a Lua
			// function. That function is wrapped as an NfSkill.MoveCallback, so Move can call back
			// into Lua.
			NfBuff self=(NfBuff)checkSelf(l);
			Transform a1;
			checkType(l,2,out a1);
			Character a2;
			checkType(l,3,out a2);
			float a3;
			checkType(l,4,out a3);
			NfSkill.MoveCallback a4;
			LuaDelegation.checkDelegate(l,5,out a4);
			self.Move(a1,a2,a3,a4);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int ShowBuff_s(IntPtr l) {
		try {
			// This callback has no checkSelf, because ShowBuff is static on NfBuff, so the first
			// argument sits in slot 1. checkEnum converts the value at slot 1 into a CampType, and
			// three ints follow in slots 2 to 4.
			CampType a1;
			checkEnum(l,1,out a1);
			int a2;
			checkType(l,2,out a2);
			int a3;
			checkType(l,3,out a3);
			int a4;
			checkType(l,4,out a4);
			NfBuff.ShowBuff(a1,a2,a3,a4);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int ClearAllShowBuff_s(IntPtr l) {
		try {
			// Static like ShowBuff, but it takes nothing from the stack and pushes nothing.
			NfBuff.ClearAllShowBuff();
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_lv(IntPtr l) {
		try {
			// Getters fetch self from slot 1, push a single member value and return 1. Every get_
			// callback below follows this pattern.
			NfBuff self=(NfBuff)checkSelf(l);
			pushValue(l,self.lv);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_lv(IntPtr l) {
		try {
			// Setters receive the buff in slot 1 and the new value in slot 2. A value of the wrong
			// type throws before the field is assigned, so the old value stays.
			NfBuff self=(NfBuff)checkSelf(l);
			int v;
			checkType(l,2,out v);
			self.lv=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_owner(IntPtr l) {
		try {
			NfBuff self=(NfBuff)checkSelf(l);
			pushValue(l,self.owner);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_owner(IntPtr l) {
		try {
			NfBuff self=(NfBuff)checkSelf(l);
			Character v;
			// The Character is taken from slot 2 and stored as owner; caster below is set the same
			// way.
			checkType(l,2,out v);
			self.owner=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_caster(IntPtr l) {
		try {
			NfBuff self=(NfBuff)checkSelf(l);
			pushValue(l,self.caster);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_caster(IntPtr l) {
		try {
			NfBuff self=(NfBuff)checkSelf(l);
			Character v;
			checkType(l,2,out v);
			self.caster=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_buffdata(IntPtr l) {
		try {
			NfBuff self=(NfBuff)checkSelf(l);
			pushValue(l,self.buffdata);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_buffdata(IntPtr l) {
		try {
			NfBuff self=(NfBuff)checkSelf(l);
			BuffData v;
			checkType(l,2,out v);
			self.buffdata=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_id(IntPtr l) {
		try {
			NfBuff self=(NfBuff)checkSelf(l);
			pushValue(l,self.id);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_priority(IntPtr l) {
		try {
			NfBuff self=(NfBuff)checkSelf(l);
			pushValue(l,self.priority);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_weight(IntPtr l) {
		try {
			NfBuff self=(NfBuff)checkSelf(l);
			pushValue(l,self.weight);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_enabled(IntPtr l) {
		try {
			NfBuff self=(NfBuff)checkSelf(l);
			pushValue(l,self.enabled);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_enabled(IntPtr l) {
		try {
			NfBuff self=(NfBuff)checkSelf(l);
			bool v;
			// The bool at slot 2 is written straight to enabled; no other NfBuff state is touched
			// by this callback.
			checkType(l,2,out v);
			self.enabled=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_isDestroy(IntPtr l) {
		try {
			NfBuff self=(NfBuff)checkSelf(l);
			pushValue(l,self.isDestroy);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Num(IntPtr l) {
		try {
			NfBuff self=(NfBuff)checkSelf(l);
			pushValue(l,self.Num);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_BaseValue(IntPtr l) {
		try {
			NfBuff self=(NfBuff)checkSelf(l);
			pushValue(l,self.BaseValue);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Grow(IntPtr l) {
		try {
			NfBuff self=(NfBuff)checkSelf(l);
			pushValue(l,self.Grow);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_TotalValue(IntPtr l) {
		try {
			NfBuff self=(NfBuff)checkSelf(l);
			pushValue(l,self.TotalValue);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Percent(IntPtr l) {
		try {
			NfBuff self=(NfBuff)checkSelf(l);
			pushValue(l,self.Percent);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Anim(IntPtr l) {
		try {
			NfBuff self=(NfBuff)checkSelf(l);
			pushValue(l,self.Anim);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Anims(IntPtr l) {
		try {
			NfBuff self=(NfBuff)checkSelf(l);
			pushValue(l,self.Anims);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Effect(IntPtr l) {
		try {
			NfBuff self=(NfBuff)checkSelf(l);
			pushValue(l,self.Effect);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_HitEffect(IntPtr l) {
		try {
			NfBuff self=(NfBuff)checkSelf(l);
			pushValue(l,self.HitEffect);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Sound(IntPtr l) {
		try {
			NfBuff self=(NfBuff)checkSelf(l);
			pushValue(l,self.Sound);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Attri(IntPtr l) {
		try {
			NfBuff self=(NfBuff)checkSelf(l);
			pushValue(l,self.Attri);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Tskill(IntPtr l) {
		try {
			NfBuff self=(NfBuff)checkSelf(l);
			pushValue(l,self.Tskill);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Range(IntPtr l) {
		try {
			NfBuff self=(NfBuff)checkSelf(l);
			// Range is cast to int before pushEnum, so Lua receives the enum's numeric value
			// rather than an enum object.
			pushEnum(l,(int)self.Range);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	static public void reg(IntPtr l) {
		// getTypeTable opens the NfBuff type table, and the addMember calls that follow fill it.
		// createTypeMetatable at the end attaches constructor and ties the table to
		// typeof(NfBuff).
		getTypeTable(l,"NfBuff");
		addMember(l,End);
		addMember(l,AddEvent);
		addMember(l,HandleBeHitPre);
		addMember(l,Hit);
		addMember(l,PlaySelfEffect);
		addMember(l,StopSelfEffect);
		addMember(l,PlayEffectSync);
		addMember(l,PlayEffect);
		addMember(l,FindTargets);
		addMember(l,FindAllAttackTarget);
		addMember(l,ChangeAttri);
		addMember(l,RestoreChangeAttri);
		addMember(l,AddDamage);
		addMember(l,AddTbuff);
		addMember(l,RemoveTbuff);
		addMember(l,DoTskill);
		addMember(l,PushTskill);
		addMember(l,Move);
		addMember(l,ShowBuff_s);
		addMember(l,ClearAllShowBuff_s);
		// Only lv, owner, caster, buffdata and enabled are registered with setters. All the other
		// properties pass null, so this binding offers no way to assign them from Lua.
		addMember(l,"lv",get_lv,set_lv,true);
		addMember(l,"owner",get_owner,set_owner,true);
		addMember(l,"caster",get_caster,set_caster,true);
		addMember(l,"buffdata",get_buffdata,set_buffdata,true);
		addMember(l,"id",get_id,null,true);
		addMember(l,"priority",get_priority,null,true);
		addMember(l,"weight",get_weight,null,true);
		addMember(l,"enabled",get_enabled,set_enabled,true);
		addMember(l,"isDestroy",get_isDestroy,null,true);
		addMember(l,"Num",get_Num,null,true);
		addMember(l,"BaseValue",get_BaseValue,null,true);
		addMember(l,"Grow",get_Grow,null,true);
		addMember(l,"TotalValue",get_TotalValue,null,true);
		addMember(l,"Percent",get_Percent,null,true);
		addMember(l,"Anim",get_Anim,null,true);
		addMember(l,"Anims",get_Anims,null,true);
		addMember(l,"Effect",get_Effect,null,true);
		addMember(l,"HitEffect",get_HitEffect,null,true);
		addMember(l,"Sound",get_Sound,null,true);
		addMember(l,"Attri",get_Attri,null,true);
		addMember(l,"Tskill",get_Tskill,null,true);
		addMember(l,"Range",get_Range,null,true);
		createTypeMetatable(l,constructor, typeof(NfBuff));
	}
}

/*
 * Exposes the game's Character component to Lua scripts through SLua. Each static wrapper reads
 * its arguments from the Lua stack, calls the matching Character member, pushes any result back
 * and returns how many values it pushed. The receiver is always at stack index 1 and arguments
 * start at index 2, except for the static Create_s. Wrappers with several C# overloads pick one by
 * argument count or by the Lua value types. reg must run once per Lua state: it collects every
 * wrapper, property getter and setter into the "Character" type table, then links that table to
 * the MonoBehaviour table.
 */
using System;
using LuaInterface;
using SLua;

/// <summary>
/// Derives from SLua.LuaObject, whose inherited helpers (checkSelf, checkType, checkEnum,
/// checkValueType, matchType, pushValue, pushEnum, getTypeTable, addMember, createTypeMetatable)
/// every wrapper calls unqualified. The class keeps no state of its own; everything passes through
/// the lua_State pointer each wrapper receives.
/// </summary>
public class Lua_Character : SLua.LuaObject {
	/// <summary>
	/// Has nothing to set up, since every member below is static and works only on the lua_State it
	/// is handed.
	/// </summary>
	public Lua_Character() {
	}

#region Slua wrap for Character

	/// <summary>
	/// The attribute marks the method as a LuaCSFunction callback that native Lua code invokes with
	/// the raw state pointer. The int result tells Lua how many values the wrapper pushed: 0 for
	/// none, 1 for a single result.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int SetCamp(IntPtr l) {
		try {
			// checkSelf reads stack index 1, the object a Lua colon call such as obj:SetCamp(c)
			// passes first, and the cast demands a Character. Any other object there throws
			// InvalidCastException, which the catch below turns into a Lua error.
			Character self=(Character)checkSelf(l);
			CampType p0;
			// checkEnum reads the Lua value at index 2 as a CampType. Lua holds enums as plain
			// numbers, so the value arrives as the enum's underlying integer.
			checkEnum(l,2,out p0);
			self.SetCamp(p0);
			// Pushes nothing, so the Lua caller receives no return values from SetCamp.
			return 0;
		}
		catch(Exception e) {
			// Every wrapper wraps the call this way so that no .NET exception escapes into native
			// Lua code. Instead the exception becomes a Lua error. e.ToString() carries the
			// exception type, message and .NET stack trace, so a Lua-side pcall sees where the C#
			// failure happened.
			LuaDLL.luaL_error(l, e.ToString());
			// The return value gives the C# method a result on the error path too; it reports zero
			// pushed values.
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int _SetHp(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			System.Int32 p0;
			// checkType with an out Int32 chooses the integer overload of the helper, so the Lua
			// number at index 2 is read as a 32-bit int.
			checkType(l,2,out p0);
			self._SetHp(p0);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
 			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int SetHp(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			System.Int32 p0;
			checkType(l,2,out p0);
			self.SetHp(p0);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
 			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int EnableDizzy(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			self.EnableDizzy();
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
 			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int DisableDizzy(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			self.DisableDizzy();
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
 			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int EnableWuDi(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			self.EnableWuDi();
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
 			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int DisableWuDi(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			self.DisableWuDi();
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
 			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int EnableAntiDizzy(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			self.EnableAntiDizzy();
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
 			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int DisableAntiDizzy(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			self.DisableAntiDizzy();
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
 			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int EnableAntiFanJi(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			self.EnableAntiFanJi();
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
 			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int DisableAntiFanJi(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			self.DisableAntiFanJi();
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
 			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int _SetAnger(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			System.Int32 p0;
			checkType(l,2,out p0);
			self._SetAnger(p0);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
 			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int ChangeModelTexture2(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			System.String p0;
			checkType(l,2,out p0);
			self.ChangeModelTexture2(p0);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
 			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int ChangeTexture(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			System.String p0;
			checkType(l,2,out p0);
			self.ChangeTexture(p0);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
 			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int SetSrcPos(IntPtr l) {
		try {
			// lua_gettop counts every value on the stack. For obj:SetSrcPos() the count is 1; for
			// obj:SetSrcPos(v) it is 2.
			int count = LuaDLL.lua_gettop(l);
			// A count of 1 means only the receiver was passed, so the parameterless SetSrcPos
			// overload is used.
			if(count==1){
				Character self=(Character)checkSelf(l);
				self.SetSrcPos();
				return 0;
			}
			else if(count==2){
				Character self=(Character)checkSelf(l);
				UnityEngine.Vector3 p0;
				// checkType with an out Vector3 reads the Lua-side vector at index 2 into a
				// UnityEngine.Vector3 value.
				checkType(l,2,out p0);
				self.SetSrcPos(p0);
				return 0;
			}
			// Reached for any other count, such as 3 or more values. The Lua caller gets this
			// fixed message instead of a C# call.
			LuaDLL.luaL_error(l, "No matched override function to call");
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
 			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int AddAnimEvent(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			System.String p0;
			checkType(l,2,out p0);
			float p1;
			checkType(l,3,out p1);
			System.String p2;
			checkType(l,4,out p2);
			AnimEvent.AnimEventCallback p3;
			// LuaDelegation.checkDelegate turns the Lua function at index 5 into an
			// AnimEvent.AnimEventCallback that C# can store and invoke later.
			LuaDelegation.checkDelegate(l,5,out p3);
			self.AddAnimEvent(p0,p1,p2,p3);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
 			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int Idle(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			self.Idle();
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
 			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int Specialidle(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			self.Specialidle();
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
 			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int stopSpecialidle(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			self.stopSpecialidle();
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
 			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int CastSkill(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			var ret=self.CastSkill();
			// pushValue picks the Lua representation from the static type of ret, so the value Lua
			// sees follows CastSkill's declared return type.
			pushValue(l,ret);
			// Returning 1 tells Lua that exactly one value, the one just pushed, is the call's
			// result.
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int GetCastSkillMaxDamage(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			Character p0;
			// checkType with an out Character converts the Lua userdata at index 2 into the C#
			// Character it wraps.
			checkType(l,2,out p0);
			var ret=self.GetCastSkillMaxDamage(p0);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int PushSkill(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			System.Int32 p0;
			checkType(l,2,out p0);
			System.Int32 p1;
			checkType(l,3,out p1);
			self.PushSkill(p0,p1);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
 			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int PushStartSkill(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			System.Int32 p0;
			checkType(l,2,out p0);
			System.Int32 p1;
			checkType(l,3,out p1);
			self.PushStartSkill(p0,p1);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
 			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int SetTriggerSkill(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			System.Int32 p0;
			checkType(l,2,out p0);
			System.Int32 p1;
			checkType(l,3,out p1);
			self.SetTriggerSkill(p0,p1);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
 			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int ClearPushSkill(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			self.ClearPushSkill();
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
 			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int PushBigSkill(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			self.PushBigSkill();
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
 			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int PushComboSkill(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			var ret=self.PushComboSkill();
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int DoSkill(IntPtr l) {
		try {
			int count = LuaDLL.lua_gettop(l);
			// A count of 3 is the receiver plus two integers, as in obj:DoSkill(id, n). That
			// selects the two-parameter overload.
			if(count==3){
				Character self=(Character)checkSelf(l);
				System.Int32 p0;
				checkType(l,2,out p0);
				System.Int32 p1;
				checkType(l,3,out p1);
				var ret=self.DoSkill(p0,p1);
				pushValue(l,ret);
				return 1;
			}
			else if(count==4){
				Character self=(Character)checkSelf(l);
				System.Int32 p0;
				checkType(l,2,out p0);
				System.Int32 p1;
				checkType(l,3,out p1);
				NfSkill p2;
				// checkType with an out NfSkill reads the Lua userdata at index 4 as the C#
				// NfSkill object.
				checkType(l,4,out p2);
				var ret=self.DoSkill(p0,p1,p2);
				pushValue(l,ret);
				return 1;
			}
			// Any count other than 3 or 4, such as obj:DoSkill(id), ends here with the no-match
			// Lua error.
			LuaDLL.luaL_error(l, "No matched override function to call");
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int EndSkill(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			NfSkill p0;
			checkType(l,2,out p0);
			System.Boolean p1;
			// checkType with an out Boolean reads index 3 as a bool, the second parameter of
			// EndSkill.
			checkType(l,3,out p1);
			self.EndSkill(p0,p1);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
 			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int UseBigSkill(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			var ret=self.UseBigSkill();
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int UseComboSkill(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			var ret=self.UseComboSkill();
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int CanHeJi(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			var ret=self.CanHeJi();
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int AddAnger(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			System.Int32 p0;
			checkType(l,2,out p0);
			self.AddAnger(p0);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
 			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int PlayEffect(IntPtr l) {
		try {
			int count = LuaDLL.lua_gettop(l);
			// A count of 3, as in obj:PlayEffect(name, t), selects the string-and-float overload
			// without checking the types first.
			if(count==3){
				Character self=(Character)checkSelf(l);
				System.String p0;
				checkType(l,2,out p0);
				System.Single p1;
				checkType(l,3,out p1);
				// The overload's return value is pushed, so Lua gets a result back from
				// PlayEffect.
				var ret=self.PlayEffect(p0,p1);
				pushValue(l,ret);
				return 1;
			}
			else if(matchType(l,count,2,typeof(string),typeof(float),typeof(EffectMgr.AsynCallback))){
				Character self=(Character)checkSelf(l);
				System.String p0;
				checkType(l,2,out p0);
				float p1;
				checkType(l,3,out p1);
				EffectMgr.AsynCallback p2;
				// Converts the Lua function at index 4 into the EffectMgr.AsynCallback delegate
				// that this PlayEffect overload takes.
				LuaDelegation.checkDelegate(l,4,out p2);
				var ret=self.PlayEffect(p0,p1,p2);
				pushValue(l,ret);
				return 1;
			}
			else if(matchType(l,count,2,typeof(string),typeof(float),typeof(bool))){
				Character self=(Character)checkSelf(l);
				System.String p0;
				checkType(l,2,out p0);
				float p1;
				checkType(l,3,out p1);
				bool p2;
				checkType(l,4,out p2);
				var ret=self.PlayEffect(p0,p1,p2);
				pushValue(l,ret);
				return 1;
			}
			// Raised when neither the count nor either type pattern fits, for example a call with
			// only the name.
			LuaDLL.luaL_error(l, "No matched override function to call");
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int DestroyEff(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			EffectObject p0;
			checkType(l,2,out p0);
			self.DestroyEff(p0);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
 			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int DestroyAllEff(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			self.DestroyAllEff();
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
 			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int ShowHp(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			self.ShowHp();
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
 			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int AddHp(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			Character p0;
			checkType(l,2,out p0);
			System.Int32 p1;
			checkType(l,3,out p1);
			System.String p2;
			checkType(l,4,out p2);
			self.AddHp(p0,p1,p2);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
 			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int ShowAnti(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			self.ShowAnti();
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
 			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int ShowXiShou(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			self.ShowXiShou();
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
 			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int BeRevHit(IntPtr l) {
		try {
			int count = LuaDLL.lua_gettop(l);
			// A count of 4 is the receiver plus a Character, an Int32 and a string.
			if(count==4){
				Character self=(Character)checkSelf(l);
				Character p0;
				checkType(l,2,out p0);
				System.Int32 p1;
				checkType(l,3,out p1);
				System.String p2;
				checkType(l,4,out p2);
				self.BeRevHit(p0,p1,p2);
				return 0;
			}
			else if(count==6){
				Character self=(Character)checkSelf(l);
				Character p0;
				checkType(l,2,out p0);
				System.Int32 p1;
				checkType(l,3,out p1);
				System.String p2;
				checkType(l,4,out p2);
				string p3;
				checkType(l,5,out p3);
				HpLabelContainer.HitType p4;
				// checkEnum reads index 6 as a HpLabelContainer.HitType from its integer value.
				checkEnum(l,6,out p4);
				self.BeRevHit(p0,p1,p2,p3,p4);
				return 0;
			}
			LuaDLL.luaL_error(l, "No matched override function to call");
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
 			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int BeHit(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			Character p0;
			checkType(l,2,out p0);
			System.Int32 p1;
			checkType(l,3,out p1);
			System.String p2;
			checkType(l,4,out p2);
			bool p3;
			// Index 5 is the bool parameter, placed between the string at 4 and the second string
			// at 6. Lua callers must keep this order.
			checkType(l,5,out p3);
			System.String p4;
			checkType(l,6,out p4);
			int p5;
			// Index 7 is read as int and index 8 as string. The p0..p6 order matches the C#
			// parameter order.
			checkType(l,7,out p5);
			string p6;
			checkType(l,8,out p6);
			self.BeHit(p0,p1,p2,p3,p4,p5,p6);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
 			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int SetSkillHit(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			Character p0;
			checkType(l,2,out p0);
			System.String p1;
			checkType(l,3,out p1);
			System.String p2;
			checkType(l,4,out p2);
			System.Boolean p3;
			checkType(l,5,out p3);
			System.Int32 p4;
			checkType(l,6,out p4);
			self.SetSkillHit(p0,p1,p2,p3,p4);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
 			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int FadeOut(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			GameEvent.Func p0;
			LuaDelegation.checkDelegate(l,2,out p0);
			self.FadeOut(p0);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
 			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int DelayDead(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			self.DelayDead();
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
 			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int Dead(IntPtr l) {
		try {
			int count = LuaDLL.lua_gettop(l);
			if(count==1){
				Character self=(Character)checkSelf(l);
				self.Dead();
				return 0;
			}
			else if(count==2){
				Character self=(Character)checkSelf(l);
				GameEvent.Func p0;
				// The Lua function at index 2 becomes the GameEvent.Func that this Dead overload
				// takes.
				LuaDelegation.checkDelegate(l,2,out p0);
				self.Dead(p0);
				return 0;
			}
			LuaDLL.luaL_error(l, "No matched override function to call");
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
 			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int _Dead(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			self._Dead();
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
 			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int OnDead(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			self.OnDead();
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
 			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int AddEvent(IntPtr l) {
		try {
			int count = LuaDLL.lua_gettop(l);
			// A count of 2 passes a single Lua function, read as GameEvent.FuncNoTime, so this
			// form takes no time argument.
			if(count==2){
				Character self=(Character)checkSelf(l);
				GameEvent.FuncNoTime p0;
				LuaDelegation.checkDelegate(l,2,out p0);
				self.AddEvent(p0);
				return 0;
			}
			else if(count==3){
				Character self=(Character)checkSelf(l);
				float p0;
				checkType(l,2,out p0);
				GameEvent.Func p1;
				LuaDelegation.checkDelegate(l,3,out p1);
				self.AddEvent(p0,p1);
				return 0;
			}
			else if(count==4){
				Character self=(Character)checkSelf(l);
				float p0;
				checkType(l,2,out p0);
				GameEvent.Func p1;
				LuaDelegation.checkDelegate(l,3,out p1);
				int p2;
				checkType(l,4,out p2);
				self.AddEvent(p0,p1,p2);
				return 0;
			}
			// Counts outside 2 to 4 match no overload and raise the no-match error.
			LuaDLL.luaL_error(l, "No matched override function to call");
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
 			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int rotateTo(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			UnityEngine.Quaternion p0;
			checkType(l,2,out p0);
			self.rotateTo(p0);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
 			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int rotateBack(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			self.rotateBack();
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
 			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int RestoreDir(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			self.RestoreDir();
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
 			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int AddBuff(IntPtr l) {
		try {
			int count = LuaDLL.lua_gettop(l);
			// A count of 2 hands an existing NfBuff object from index 2 to AddBuff.
			if(count==2){
				Character self=(Character)checkSelf(l);
				NfBuff p0;
				checkType(l,2,out p0);
				self.AddBuff(p0);
				return 0;
			}
			else if(count==4){
				Character self=(Character)checkSelf(l);
				Character p0;
				checkType(l,2,out p0);
				int p1;
				checkType(l,3,out p1);
				int p2;
				checkType(l,4,out p2);
				self.AddBuff(p0,p1,p2);
				return 0;
			}
			else if(count==5){
				Character self=(Character)checkSelf(l);
				Character p0;
				checkType(l,2,out p0);
				int p1;
				checkType(l,3,out p1);
				int p2;
				checkType(l,4,out p2);
				bool p3;
				checkType(l,5,out p3);
				self.AddBuff(p0,p1,p2,p3);
				return 0;
			}
			// Raised for counts 1, 3 and anything above 5.
			LuaDLL.luaL_error(l, "No matched override function to call");
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
 			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int HasBuff(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			System.Int32 p0;
			checkType(l,2,out p0);
			var ret=self.HasBuff(p0);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int EndBuff(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			System.Int32 p0;
			checkType(l,2,out p0);
			self.EndBuff(p0);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
 			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int EndAllBuff(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			self.EndAllBuff();
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
 			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int RemoveBuff(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			NfBuff p0;
			checkType(l,2,out p0);
			self.RemoveBuff(p0);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
 			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int MoveBack(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			self.MoveBack();
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
 			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int MoveTo(IntPtr l) {
		try {
			int count = LuaDLL.lua_gettop(l);
			// A count of 4 is the receiver, a Vector3 target and two floats.
			if(count==4){
				Character self=(Character)checkSelf(l);
				UnityEngine.Vector3 p0;
				checkType(l,2,out p0);
				System.Single p1;
				checkType(l,3,out p1);
				System.Single p2;
				checkType(l,4,out p2);
				self.MoveTo(p0,p1,p2);
				return 0;
			}
			else if(count==6){
				Character self=(Character)checkSelf(l);
				UnityEngine.Vector3 p0;
				checkType(l,2,out p0);
				System.String p1;
				checkType(l,3,out p1);
				System.Single p2;
				checkType(l,4,out p2);
				System.Single p3;
				checkType(l,5,out p3);
				System.Action p4;
				// Converts the Lua function at index 6 into a System.Action. It is the last
				// parameter of the five-argument MoveTo.
				LuaDelegation.checkDelegate(l,6,out p4);
				self.MoveTo(p0,p1,p2,p3,p4);
				return 0;
			}
			else if(count==7){
				Character self=(Character)checkSelf(l);
				UnityEngine.Vector3 p0;
				checkType(l,2,out p0);
				System.String p1;
				checkType(l,3,out p1);
				System.Single p2;
				checkType(l,4,out p2);
				System.Single p3;
				checkType(l,5,out p3);
				System.Boolean p4;
				checkType(l,6,out p4);
				System.Action p5;
				// In the seven-value form the callback is read from index 7.
				LuaDelegation.checkDelegate(l,7,out p5);
				self.MoveTo(p0,p1,p2,p3,p4,p5);
				return 0;
			}
			// Any other count, including 5, ends here with the no-match error.
			LuaDLL.luaL_error(l, "No matched override function to call");
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
 			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int Dodge(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			self.Dodge();
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
 			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int BreakSkill(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			var ret=self.BreakSkill();
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int HandleHuiHe(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			self.HandleHuiHe();
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
 			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int HandleWaveAttack(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			self.HandleWaveAttack();
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
 			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int HandleFriendCastBigSkill(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			Character p0;
			checkType(l,2,out p0);
			self.HandleFriendCastBigSkill(p0);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
 			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int HandleDizzy(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			self.HandleDizzy();
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
 			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int ReqPassiveSkill(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			self.ReqPassiveSkill();
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
 			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int HasComboSkill(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			var ret=self.HasComboSkill();
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int CanUseComboSkill(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			var ret=self.CanUseComboSkill();
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int IsComboHeroDead(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			var ret=self.IsComboHeroDead();
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int PlayAnim(IntPtr l) {
		try {
			int count = LuaDLL.lua_gettop(l);
			// A count of 2 is the receiver and an animation name string.
			if(count==2){
				Character self=(Character)checkSelf(l);
				System.String p0;
				checkType(l,2,out p0);
				var ret=self.PlayAnim(p0);
				pushValue(l,ret);
				return 1;
			}
			else if(count==3){
				Character self=(Character)checkSelf(l);
				System.String p0;
				checkType(l,2,out p0);
				System.Single p1;
				checkType(l,3,out p1);
				var ret=self.PlayAnim(p0,p1);
				pushValue(l,ret);
				return 1;
			}
			// Any count other than 2 or 3 raises the no-match error.
			LuaDLL.luaL_error(l, "No matched override function to call");
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int ForcePlayAnim(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			System.String p0;
			checkType(l,2,out p0);
			self.ForcePlayAnim(p0);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
 			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int StopAnim(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			self.StopAnim();
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
 			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int GetAnimLength(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			System.String p0;
			checkType(l,2,out p0);
			var ret=self.GetAnimLength(p0);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int SkillHit(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			self.SkillHit();
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
 			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int EnableAlpha(IntPtr l) {
		try {
			int count = LuaDLL.lua_gettop(l);
			if(count==2){
				Character self=(Character)checkSelf(l);
				System.Boolean p0;
				checkType(l,2,out p0);
				self.EnableAlpha(p0);
				return 0;
			}
			else if(count==3){
				Character self=(Character)checkSelf(l);
				System.Boolean p0;
				checkType(l,2,out p0);
				UnityEngine.Color p1;
				// checkType with an out Color reads the Lua value at index 3 as a
				// UnityEngine.Color.
				checkType(l,3,out p1);
				self.EnableAlpha(p0,p1);
				return 0;
			}
			// Any count other than 2 or 3 matches no EnableAlpha overload.
			LuaDLL.luaL_error(l, "No matched override function to call");
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
 			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int SetAlpha(IntPtr l) {
		try {
			int count = LuaDLL.lua_gettop(l);
			if(count==2){
				Character self=(Character)checkSelf(l);
				System.Single p0;
				checkType(l,2,out p0);
				self.SetAlpha(p0);
				return 0;
			}
			else if(count==3){
				Character self=(Character)checkSelf(l);
				System.Single p0;
				checkType(l,2,out p0);
				UnityEngine.Color p1;
				checkType(l,3,out p1);
				self.SetAlpha(p0,p1);
				return 0;
			}
			// Raised when SetAlpha gets neither 2 nor 3 values.
			LuaDLL.luaL_error(l, "No matched override function to call");
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
 			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int HitColor(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			self.HitColor();
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
 			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int LookAt(IntPtr l) {
		try {
			int count = LuaDLL.lua_gettop(l);
			// Tried first: if index 2 holds a Vector3, the position overload runs.
			if(matchType(l,count,2,typeof(UnityEngine.Vector3))){
				Character self=(Character)checkSelf(l);
				UnityEngine.Vector3 p0;
				checkType(l,2,out p0);
				self.LookAt(p0);
				return 0;
			}
			else if(matchType(l,count,2,typeof(Character))){
				Character self=(Character)checkSelf(l);
				Character p0;
				checkType(l,2,out p0);
				self.LookAt(p0);
				return 0;
			}
			// Raised when index 2 is neither a Vector3 nor a Character, or when it is missing.
			LuaDLL.luaL_error(l, "No matched override function to call");
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
 			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int PlaySound(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			System.String p0;
			checkType(l,2,out p0);
			self.PlaySound(p0);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
 			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int InitUI(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			self.InitUI();
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
 			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int ChangeModel(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			System.String p0;
			checkType(l,2,out p0);
			self.ChangeModel(p0);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
 			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int RestoreModel(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			self.RestoreModel();
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
 			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int FuHuo(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			System.Single p0;
			checkType(l,2,out p0);
			System.Int32 p1;
			checkType(l,3,out p1);
			self.FuHuo(p0,p1);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
 			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int FindBone(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			System.String p0;
			checkType(l,2,out p0);
			var ret=self.FindBone(p0);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int GetSkinnedMeshRenderer(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			var ret=self.GetSkinnedMeshRenderer();
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int MoveBullet(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			UnityEngine.Transform p0;
			checkType(l,2,out p0);
			UnityEngine.Vector3 p1;
			checkType(l,3,out p1);
			System.Single p2;
			checkType(l,4,out p2);
			System.Single p3;
			checkType(l,5,out p3);
			GameEvent.Func p4;
			// Index 6 becomes a GameEvent.Func and index 7 a Character.BulletCollide. Two
			// different delegate types are converted, so the order of the Lua functions matters.
			LuaDelegation.checkDelegate(l,6,out p4);
			Character.BulletCollide p5;
			LuaDelegation.checkDelegate(l,7,out p5);
			LuaTable p6;
			// checkType with an out LuaTable gives C# an SLua LuaTable object for the Lua table at
			// index 8, which MoveBullet receives.
			checkType(l,8,out p6);
			self.MoveBullet(p0,p1,p2,p3,p4,p5,p6);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
 			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int Rand(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			System.Int32 p0;
			checkType(l,2,out p0);
			System.Int32 p1;
			checkType(l,3,out p1);
			var ret=self.Rand(p0,p1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int Create_s(IntPtr l) {
		try {
			Hero p0;
			// With no receiver, the Hero argument sits at index 1 rather than 2.
			checkType(l,1,out p0);
			// Calls the static factory Character.Create and pushes whatever it returns as the
			// single Lua result.
			var ret=Character.Create(p0);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get__name(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			pushValue(l,self._name);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int set__name(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			System.String v;
			checkType(l,2,out v);
			self._name=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_lv(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			pushValue(l,(int)self.lv);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int set_lv(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			CodeStage.AntiCheat.ObscuredTypes.ObscuredInt v;
			checkValueType(l,2,out v);
			self.lv=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_strengthenid(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			pushValue(l,self.strengthenid);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int set_strengthenid(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			self.strengthenid=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_isPet(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			pushValue(l,self.isPet);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int set_isPet(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			System.Boolean v;
			checkType(l,2,out v);
			self.isPet=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_isMonster(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			pushValue(l,self.isMonster);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int set_isMonster(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			System.Boolean v;
			checkType(l,2,out v);
			self.isMonster=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_isMercenary(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			pushValue(l,self.isMercenary);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int set_isMercenary(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			System.Boolean v;
			checkType(l,2,out v);
			self.isMercenary=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_isMyHero(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			pushValue(l,self.isMyHero);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int set_isMyHero(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			System.Boolean v;
			checkType(l,2,out v);
			self.isMyHero=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_monsterType(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			pushEnum(l,(int)self.monsterType);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int set_monsterType(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			Monster.MonsterType v;
			checkEnum(l,2,out v);
			self.monsterType=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_initComboSkill(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			pushValue(l,(bool)self.initComboSkill);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int set_initComboSkill(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			CodeStage.AntiCheat.ObscuredTypes.ObscuredBool v;
			checkValueType(l,2,out v);
			self.initComboSkill=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_camp(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			pushEnum(l,(int)self.camp);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int set_camp(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			CampType v;
			checkEnum(l,2,out v);
			self.camp=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_srccamp(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			pushEnum(l,(int)self.srccamp);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int set_srccamp(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			CampType v;
			checkEnum(l,2,out v);
			self.srccamp=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_moveSpeed(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			pushValue(l,self.moveSpeed);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int set_moveSpeed(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			System.Single v;
			checkType(l,2,out v);
			self.moveSpeed=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_moveAnimSpeed(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			pushValue(l,self.moveAnimSpeed);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int set_moveAnimSpeed(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			System.Single v;
			checkType(l,2,out v);
			self.moveAnimSpeed=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_initAnim(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			pushValue(l,self.initAnim);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int set_initAnim(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			System.String v;
			checkType(l,2,out v);
			self.initAnim=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_idleAnim(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			pushValue(l,self.idleAnim);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int set_idleAnim(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			System.String v;
			checkType(l,2,out v);
			self.idleAnim=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_direction(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			pushValue(l,self.direction);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int set_direction(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			UnityEngine.Vector3 v;
			checkType(l,2,out v);
			self.direction=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_radius(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			pushValue(l,self.radius);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int set_radius(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			System.Single v;
			checkType(l,2,out v);
			self.radius=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_isXuLi(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			pushValue(l,self.isXuLi);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int set_isXuLi(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			System.Boolean v;
			checkType(l,2,out v);
			self.isXuLi=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_isFenLie(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			pushValue(l,self.isFenLie);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int set_isFenLie(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			System.Boolean v;
			checkType(l,2,out v);
			self.isFenLie=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_isFenShen(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			pushValue(l,self.isFenShen);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int set_isFenShen(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			System.Boolean v;
			checkType(l,2,out v);
			self.isFenShen=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_isFear(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			pushValue(l,self.isFear);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int set_isFear(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			System.Boolean v;
			checkType(l,2,out v);
			self.isFear=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_shadow(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			pushValue(l,self.shadow);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int set_shadow(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			EffectObject v;
			checkType(l,2,out v);
			self.shadow=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_bigSkillId(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			pushValue(l,self.bigSkillId);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int set_bigSkillId(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			self.bigSkillId=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_saveBigSkillId(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			pushValue(l,self.saveBigSkillId);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int set_saveBigSkillId(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			self.saveBigSkillId=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_comboSkillId(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			pushValue(l,self.comboSkillId);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int set_comboSkillId(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			self.comboSkillId=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_mAnim(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			pushValue(l,self.mAnim);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int set_mAnim(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			UnityEngine.Animation v;
			checkType(l,2,out v);
			self.mAnim=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_target(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			pushValue(l,self.target);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int set_target(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			Character v;
			checkType(l,2,out v);
			self.target=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_head(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			pushValue(l,self.head);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int set_head(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			UnityEngine.GameObject v;
			checkType(l,2,out v);
			self.head=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_deadType(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			pushEnum(l,(int)self.deadType);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int set_deadType(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			Character.DeadType v;
			checkEnum(l,2,out v);
			self.deadType=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_hitTarget(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			pushValue(l,self.hitTarget);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int set_hitTarget(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			System.Boolean v;
			checkType(l,2,out v);
			self.hitTarget=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_duihuaObj(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			pushValue(l,self.duihuaObj);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int set_duihuaObj(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			UnityEngine.GameObject v;
			checkType(l,2,out v);
			self.duihuaObj=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_invCamp(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			pushEnum(l,(int)self.invCamp);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_isMove(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			pushValue(l,self.isMove);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int set_isMove(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			System.Boolean v;
			checkType(l,2,out v);
			self.isMove=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_isActiveBigSkill(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			pushValue(l,self.isActiveBigSkill);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int set_isActiveBigSkill(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			System.Boolean v;
			checkType(l,2,out v);
			self.isActiveBigSkill=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_isActiveComboSkill(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			pushValue(l,self.isActiveComboSkill);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int set_isActiveComboSkill(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			System.Boolean v;
			checkType(l,2,out v);
			self.isActiveComboSkill=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_isStartSkill(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			pushValue(l,(bool)self.isStartSkill);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int set_isStartSkill(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			CodeStage.AntiCheat.ObscuredTypes.ObscuredBool v;
			checkValueType(l,2,out v);
			self.isStartSkill=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_ReqSkillId(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			pushValue(l,self.ReqSkillId);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_Model(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			pushValue(l,self.Model);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_Data(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			pushValue(l,self.Data);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_MaxHp(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			pushValue(l,self.MaxHp);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int set_MaxHp(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			self.MaxHp=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_HP(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			pushValue(l,self.HP);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int set_HP(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			self.HP=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_AddATK(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			pushValue(l,self.AddATK);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int set_AddATK(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			self.AddATK=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_AddAS(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			pushValue(l,self.AddAS);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int set_AddAS(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			self.AddAS=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_AddDEF(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			pushValue(l,self.AddDEF);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int set_AddDEF(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			self.AddDEF=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_AddMaxHp(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			pushValue(l,self.AddMaxHp);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int set_AddMaxHp(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			self.AddMaxHp=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_InitATK(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			pushValue(l,self.InitATK);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_InitMaxHp(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			pushValue(l,self.InitMaxHp);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_InitDEF(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			pushValue(l,self.InitDEF);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_InitAS(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			pushValue(l,self.InitAS);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_ATK(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			pushValue(l,self.ATK);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int set_ATK(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			self.ATK=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_AS(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			pushValue(l,self.AS);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int set_AS(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			self.AS=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_DEF(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			pushValue(l,self.DEF);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int set_DEF(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			self.DEF=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_WIS(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			pushValue(l,self.WIS);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int set_WIS(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			self.WIS=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_HITR(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			pushValue(l,self.HITR);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int set_HITR(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			self.HITR=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_AVD(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			pushValue(l,self.AVD);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int set_AVD(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			self.AVD=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_CRI(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			pushValue(l,self.CRI);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int set_CRI(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			self.CRI=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_CRIRate(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			pushValue(l,self.CRIRate);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int set_CRIRate(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			System.Single v;
			checkType(l,2,out v);
			self.CRIRate=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_ATTRIBUTE(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			pushValue(l,self.ATTRIBUTE);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int set_ATTRIBUTE(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			self.ATTRIBUTE=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_AttriValue(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			pushValue(l,self.AttriValue);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_IsDizzy(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			pushValue(l,self.IsDizzy);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_IsBianYang(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			pushValue(l,self.IsBianYang);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_IsAntiDizzy(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			pushValue(l,self.IsAntiDizzy);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_IsAntiFanJi(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			pushValue(l,self.IsAntiFanJi);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_IsAntiCrit(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			pushValue(l,self.IsAntiCrit);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_IsAntiCharm(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			pushValue(l,self.IsAntiCharm);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_IsWuDi(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			pushValue(l,self.IsWuDi);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_Anger(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			pushValue(l,self.Anger);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int set_Anger(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			self.Anger=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_AngerGrow(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			pushValue(l,self.AngerGrow);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int set_AngerGrow(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			self.AngerGrow=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_MaxAnger(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			pushValue(l,self.MaxAnger);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int set_MaxAnger(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			self.MaxAnger=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_ComboAnger(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			pushValue(l,self.ComboAnger);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int set_ComboAnger(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			self.ComboAnger=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_ComboMaxAnger(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			pushValue(l,self.ComboMaxAnger);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int set_ComboMaxAnger(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			self.ComboMaxAnger=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_AttriValuePlus(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			pushValue(l,self.AttriValuePlus);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int set_AttriValuePlus(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			System.Single v;
			checkType(l,2,out v);
			self.AttriValuePlus=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_ExtraAnger(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			pushValue(l,self.ExtraAnger);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int set_ExtraAnger(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			self.ExtraAnger=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_ExtraDamage(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			pushValue(l,self.ExtraDamage);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int set_ExtraDamage(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			self.ExtraDamage=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_DecreaseDamage(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			pushValue(l,self.DecreaseDamage);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int set_DecreaseDamage(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			self.DecreaseDamage=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_ArmorPenetration(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			pushValue(l,self.ArmorPenetration);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int set_ArmorPenetration(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			System.Single v;
			checkType(l,2,out v);
			self.ArmorPenetration=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_slot(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			pushValue(l,self.slot);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int set_slot(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			self.slot=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_CanAttack(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			pushValue(l,self.CanAttack);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_SrcPos(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			pushValue(l,self.SrcPos);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int set_SrcPos(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			UnityEngine.Vector3 v;
			checkType(l,2,out v);
			self.SrcPos=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_SrcRotation(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			pushValue(l,self.SrcRotation);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int set_SrcRotation(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			UnityEngine.Quaternion v;
			checkType(l,2,out v);
			self.SrcRotation=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_SrcScale(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			pushValue(l,self.SrcScale);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int set_SrcScale(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			UnityEngine.Vector3 v;
			checkType(l,2,out v);
			self.SrcScale=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_id(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			pushValue(l,self.id);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_IsDead(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			pushValue(l,self.IsDead);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_CanBeAtk(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			pushValue(l,self.CanBeAtk);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_CurrSkill(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			pushValue(l,self.CurrSkill);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_ComboSkill(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			pushValue(l,self.ComboSkill);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_DieSkillId(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			pushValue(l,self.DieSkillId);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_rotation(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			pushValue(l,self.rotation);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int set_rotation(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			UnityEngine.Quaternion v;
			checkType(l,2,out v);
			self.rotation=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_position(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			pushValue(l,self.position);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int set_position(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			UnityEngine.Vector3 v;
			checkType(l,2,out v);
			self.position=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_pos2v(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			pushValue(l,self.pos2v);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_Buffs(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			pushValue(l,self.Buffs);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_visible(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			pushValue(l,self.visible);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int set_visible(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			System.Boolean v;
			checkType(l,2,out v);
			self.visible=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_CurrAnim(IntPtr l) {
		try {
			Character self=(Character)checkSelf(l);
			pushValue(l,self.CurrAnim);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Registers everything above for one Lua state. It must run before any Lua code uses Character
	/// members.
	/// </summary>
	public static void reg(IntPtr l) {
		// Opens the "Character" type table. addMember takes no table argument, so every following
		// call adds to the table opened here, and this call must come first.
		getTypeTable(l,"Character");
		// The single-argument form of addMember registers a method wrapper; Lua reaches it by the
		// wrapper's own C# name.
		addMember(l,SetCamp);
		addMember(l,_SetHp);
		addMember(l,SetHp);
		addMember(l,EnableDizzy);
		addMember(l,DisableDizzy);
		addMember(l,EnableWuDi);
		addMember(l,DisableWuDi);
		addMember(l,EnableAntiDizzy);
		addMember(l,DisableAntiDizzy);
		addMember(l,EnableAntiFanJi);
		addMember(l,DisableAntiFanJi);
		addMember(l,_SetAnger);
		addMember(l,ChangeModelTexture2);
		addMember(l,ChangeTexture);
		addMember(l,SetSrcPos);
		addMember(l,AddAnimEvent);
		addMember(l,Idle);
		addMember(l,Specialidle);
		addMember(l,stopSpecialidle);
		addMember(l,CastSkill);
		addMember(l,GetCastSkillMaxDamage);
		addMember(l,PushSkill);
		addMember(l,PushStartSkill);
		addMember(l,SetTriggerSkill);
		addMember(l,ClearPushSkill);
		addMember(l,PushBigSkill);
		addMember(l,PushComboSkill);
		addMember(l,DoSkill);
		addMember(l,EndSkill);
		addMember(l,UseBigSkill);
		addMember(l,UseComboSkill);
		addMember(l,CanHeJi);
		addMember(l,AddAnger);
		addMember(l,PlayEffect);
		addMember(l,DestroyEff);
		addMember(l,DestroyAllEff);
		addMember(l,ShowHp);
		addMember(l,AddHp);
		addMember(l,ShowAnti);
		addMember(l,ShowXiShou);
		addMember(l,BeRevHit);
		addMember(l,BeHit);
		addMember(l,SetSkillHit);
		addMember(l,FadeOut);
		addMember(l,DelayDead);
		addMember(l,Dead);
		addMember(l,_Dead);
		addMember(l,OnDead);
		addMember(l,AddEvent);
		addMember(l,rotateTo);
		addMember(l,rotateBack);
		addMember(l,RestoreDir);
		addMember(l,AddBuff);
		addMember(l,HasBuff);
		addMember(l,EndBuff);
		addMember(l,EndAllBuff);
		addMember(l,RemoveBuff);
		addMember(l,MoveBack);
		addMember(l,MoveTo);
		addMember(l,Dodge);
		addMember(l,BreakSkill);
		addMember(l,HandleHuiHe);
		addMember(l,HandleWaveAttack);
		addMember(l,HandleFriendCastBigSkill);
		addMember(l,HandleDizzy);
		addMember(l,ReqPassiveSkill);
		addMember(l,HasComboSkill);
		addMember(l,CanUseComboSkill);
		addMember(l,IsComboHeroDead);
		addMember(l,PlayAnim);
		addMember(l,ForcePlayAnim);
		addMember(l,StopAnim);
		addMember(l,GetAnimLength);
		addMember(l,SkillHit);
		addMember(l,EnableAlpha);
		addMember(l,SetAlpha);
		addMember(l,HitColor);
		addMember(l,LookAt);
		addMember(l,PlaySound);
		addMember(l,InitUI);
		addMember(l,ChangeModel);
		addMember(l,RestoreModel);
		addMember(l,FuHuo);
		addMember(l,FindBone);
		addMember(l,GetSkinnedMeshRenderer);
		addMember(l,MoveBullet);
		addMember(l,Rand);
		// Create_s is added through the same call as the instance methods; only its body, which
		// has no checkSelf, makes it static.
		addMember(l,Create_s);
		// The named form registers a property: the Lua name, a getter and a setter. The final true
		// appears in every property registration here.
		addMember(l,"_name",get__name,set__name,true);
		addMember(l,"lv",get_lv,set_lv,true);
		addMember(l,"strengthenid",get_strengthenid,set_strengthenid,true);
		addMember(l,"isPet",get_isPet,set_isPet,true);
		addMember(l,"isMonster",get_isMonster,set_isMonster,true);
		addMember(l,"isMercenary",get_isMercenary,set_isMercenary,true);
		addMember(l,"isMyHero",get_isMyHero,set_isMyHero,true);
		addMember(l,"monsterType",get_monsterType,set_monsterType,true);
		addMember(l,"initComboSkill",get_initComboSkill,set_initComboSkill,true);
		addMember(l,"camp",get_camp,set_camp,true);
		addMember(l,"srccamp",get_srccamp,set_srccamp,true);
		addMember(l,"moveSpeed",get_moveSpeed,set_moveSpeed,true);
		addMember(l,"moveAnimSpeed",get_moveAnimSpeed,set_moveAnimSpeed,true);
		addMember(l,"initAnim",get_initAnim,set_initAnim,true);
		addMember(l,"idleAnim",get_idleAnim,set_idleAnim,true);
		addMember(l,"direction",get_direction,set_direction,true);
		addMember(l,"radius",get_radius,set_radius,true);
		addMember(l,"isXuLi",get_isXuLi,set_isXuLi,true);
		addMember(l,"isFenLie",get_isFenLie,set_isFenLie,true);
		addMember(l,"isFenShen",get_isFenShen,set_isFenShen,true);
		addMember(l,"isFear",get_isFear,set_isFear,true);
		addMember(l,"shadow",get_shadow,set_shadow,true);
		addMember(l,"bigSkillId",get_bigSkillId,set_bigSkillId,true);
		addMember(l,"saveBigSkillId",get_saveBigSkillId,set_saveBigSkillId,true);
		addMember(l,"comboSkillId",get_comboSkillId,set_comboSkillId,true);
		addMember(l,"mAnim",get_mAnim,set_mAnim,true);
		addMember(l,"target",get_target,set_target,true);
		addMember(l,"head",get_head,set_head,true);
		addMember(l,"deadType",get_deadType,set_deadType,true);
		addMember(l,"hitTarget",get_hitTarget,set_hitTarget,true);
		addMember(l,"duihuaObj",get_duihuaObj,set_duihuaObj,true);
		// A null setter makes the property read-only. invCamp is the first such entry; the same is
		// done for ReqSkillId, Model, Data and the other getter-only members.
		addMember(l,"invCamp",get_invCamp,null,true);
		addMember(l,"isMove",get_isMove,set_isMove,true);
		addMember(l,"isActiveBigSkill",get_isActiveBigSkill,set_isActiveBigSkill,true);
		addMember(l,"isActiveComboSkill",get_isActiveComboSkill,set_isActiveComboSkill,true);
		addMember(l,"isStartSkill",get_isStartSkill,set_isStartSkill,true);
		addMember(l,"ReqSkillId",get_ReqSkillId,null,true);
		addMember(l,"Model",get_Model,null,true);
		addMember(l,"Data",get_Data,null,true);
		addMember(l,"MaxHp",get_MaxHp,set_MaxHp,true);
		addMember(l,"HP",get_HP,set_HP,true);
		addMember(l,"AddATK",get_AddATK,set_AddATK,true);
		addMember(l,"AddAS",get_AddAS,set_AddAS,true);
		addMember(l,"AddDEF",get_AddDEF,set_AddDEF,true);
		addMember(l,"AddMaxHp",get_AddMaxHp,set_AddMaxHp,true);
		addMember(l,"InitATK",get_InitATK,null,true);
		addMember(l,"InitMaxHp",get_InitMaxHp,null,true);
		addMember(l,"InitDEF",get_InitDEF,null,true);
		addMember(l,"InitAS",get_InitAS,null,true);
		addMember(l,"ATK",get_ATK,set_ATK,true);
		addMember(l,"AS",get_AS,set_AS,true);
		addMember(l,"DEF",get_DEF,set_DEF,true);
		addMember(l,"WIS",get_WIS,set_WIS,true);
		addMember(l,"HITR",get_HITR,set_HITR,true);
		addMember(l,"AVD",get_AVD,set_AVD,true);
		addMember(l,"CRI",get_CRI,set_CRI,true);
		addMember(l,"CRIRate",get_CRIRate,set_CRIRate,true);
		addMember(l,"ATTRIBUTE",get_ATTRIBUTE,set_ATTRIBUTE,true);
		addMember(l,"AttriValue",get_AttriValue,null,true);
		addMember(l,"IsDizzy",get_IsDizzy,null,true);
		addMember(l,"IsBianYang",get_IsBianYang,null,true);
		addMember(l,"IsAntiDizzy",get_IsAntiDizzy,null,true);
		addMember(l,"IsAntiFanJi",get_IsAntiFanJi,null,true);
		addMember(l,"IsAntiCrit",get_IsAntiCrit,null,true);
		addMember(l,"IsAntiCharm",get_IsAntiCharm,null,true);
		addMember(l,"IsWuDi",get_IsWuDi,null,true);
		addMember(l,"Anger",get_Anger,set_Anger,true);
		addMember(l,"AngerGrow",get_AngerGrow,set_AngerGrow,true);
		addMember(l,"MaxAnger",get_MaxAnger,set_MaxAnger,true);
		addMember(l,"ComboAnger",get_ComboAnger,set_ComboAnger,true);
		addMember(l,"ComboMaxAnger",get_ComboMaxAnger,set_ComboMaxAnger,true);
		addMember(l,"AttriValuePlus",get_AttriValuePlus,set_AttriValuePlus,true);
		addMember(l,"ExtraAnger",get_ExtraAnger,set_ExtraAnger,true);
		addMember(l,"ExtraDamage",get_ExtraDamage,set_ExtraDamage,true);
		addMember(l,"DecreaseDamage",get_DecreaseDamage,set_DecreaseDamage,true);
		addMember(l,"ArmorPenetration",get_ArmorPenetration,set_ArmorPenetration,true);
		addMember(l,"slot",get_slot,set_slot,true);
		addMember(l,"CanAttack",get_CanAttack,null,true);
		addMember(l,"SrcPos",get_SrcPos,set_SrcPos,true);
		addMember(l,"SrcRotation",get_SrcRotation,set_SrcRotation,true);
		addMember(l,"SrcScale",get_SrcScale,set_SrcScale,true);
		addMember(l,"id",get_id,null,true);
		addMember(l,"IsDead",get_IsDead,null,true);
		addMember(l,"CanBeAtk",get_CanBeAtk,null,true);
		addMember(l,"CurrSkill",get_CurrSkill,null,true);
		addMember(l,"ComboSkill",get_ComboSkill,null,true);
		addMember(l,"DieSkillId",get_DieSkillId,null,true);
		addMember(l,"rotation",get_rotation,set_rotation,true);
		addMember(l,"position",get_position,set_position,true);
		addMember(l,"pos2v",get_pos2v,null,true);
		addMember(l,"Buffs",get_Buffs,null,true);
		addMember(l,"visible",get_visible,set_visible,true);
		addMember(l,"CurrAnim",get_CurrAnim,null,true);
		// Closes registration by building the metatable for typeof(Character), with
		// UnityEngine.MonoBehaviour as the parent type. This links Character's Lua table to
		// MonoBehaviour's, and it must come after all addMember calls.
		createTypeMetatable(l,null, typeof(Character),typeof(UnityEngine.MonoBehaviour));
	}
#endregion
}

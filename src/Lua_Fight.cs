/*
 * Exposes the Fight component to Lua scripts through SLua. Each static method here is a
 * Lua-callable C function: it reads its arguments off the Lua stack, calls the matching Fight
 * member, pushes any result back and returns how many values it pushed. Instance wrappers take the
 * Fight object from stack slot 1 via checkSelf, so their own arguments start at slot 2. The
 * wrappers ending in _s and the static getters call Fight directly and read from slot 1.
 * Overloaded members pick a branch by stack size or by the type at slot 2, exceptions are turned
 * into Lua errors, and reg installs everything into the "Fight" type table.
 */
using System;
using LuaInterface;
using SLua;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// Binding class that inherits its stack helpers (checkSelf, checkType, checkEnum, matchType,
/// pushValue, addMember) from LuaObject and holds no fields of its own, so every wrapper works only
/// on the Lua state passed in.
/// </summary>
public class Lua_Fight : LuaObject {
	/// <summary>
	/// The attribute marks the method as a native callback so that ahead-of-time builds can hand it
	/// to the Lua runtime; every wrapper below carries it for the same reason, while reg is called
	/// from C# and has none.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int AddEvent(IntPtr l) {
		try {
            // lua_gettop also counts the object itself, so argc is one more than the number of Lua
            // arguments: fight:AddEvent(fn) gives 2, fight:AddEvent(0.5, fn) gives 3 and
            // fight:AddEvent(0.5, fn, 2) gives 4.
            int argc = LuaDLL.lua_gettop(l);
            if (argc == 2) {
                // checkSelf reads slot 1 and the explicit cast throws if it is not a Fight, for
                // example when Lua uses a dot instead of a colon; the catch below turns that into
                // a Lua error.
                Fight self = (Fight)checkSelf(l);
                GameEvent.FuncNoTime a2;
                // The one-argument overload takes the GameEvent.FuncNoTime delegate type, so the
                // Lua function at slot 2 is converted to that type rather than to GameEvent.Func.
                LuaDelegation.checkDelegate(l, 2, out a2);
                self.AddEvent(a2);
                return 0;
            }
            else if (argc == 3) {
                Fight self = (Fight)checkSelf(l);
                System.Single a2;
                // In both longer overloads the float at slot 2 comes first, and the callback is
                // then read from slot 3 as GameEvent.Func.
                checkType(l, 2, out a2);
                GameEvent.Func a3;
                LuaDelegation.checkDelegate(l, 3, out a3);
                self.AddEvent(a2, a3);
                return 0;
            }
            else if (argc == 4) {
                Fight self = (Fight)checkSelf(l);
                System.Single a2;
                checkType(l, 2, out a2);
                GameEvent.Func a3;
                LuaDelegation.checkDelegate(l, 3, out a3);
                System.Int32 a4;
                // The extra Int32 at slot 4 is what selects the three-parameter Fight.AddEvent
                // overload.
                checkType(l, 4, out a4);
                self.AddEvent(a2, a3, a4);
                return 0;
            }
            // Reached for any other stack size, such as a call with no arguments (argc 1) or with
            // four or more arguments (argc 5 and up).
            LuaDLL.luaL_error(l, "No matched override function to call");
            return 0;
		}
		catch(Exception e) {
			// Exception.ToString carries the exception type, message and stack trace, so the Lua
			// side sees the full C# failure text; every wrapper in this class ends with this same
			// catch.
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int RemoveCurrAttack(IntPtr l) {
		try {
			Fight self = (Fight)checkSelf(l);
			Character a2;
			checkType(l,2,out a2);
			// Returns 0 because RemoveCurrAttack yields nothing; wrappers that push a result
			// return 1 instead, and that count is what Lua uses to collect results.
			self.RemoveCurrAttack(a2);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetCurrAttackers(IntPtr l) {
		try {
			Fight self = (Fight)checkSelf(l);
			System.Collections.Generic.List<Character> v;
			v=self.GetCurrAttackers();
			// pushValue hands the List<Character> to Lua as a single value, and the 1 returned
			// below tells Lua that exactly one result is on the stack.
			pushValue(l,v);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int FindAttackTarget(IntPtr l) {
		try {
            int argc = LuaDLL.lua_gettop(l);
            // Both FindAttackTarget overloads take one argument, so the branch is chosen by the
            // type at slot 2: a CampType selects the camp overload and a Character selects the
            // character overload. The CampType test runs first, so any value it accepts never
            // reaches the Character branch.
            if (matchType(l,argc,2,typeof(CampType))) {
                Fight self = (Fight)checkSelf(l);
                CampType a2;
                // checkEnum converts the Lua value at slot 2 into the CampType enum.
                checkEnum(l, 2, out a2);
                Character ret = self.FindAttackTarget(a2);
                pushValue(l, ret);
                return 1;
            }
            else if (matchType(l,argc,2,typeof(Character))) {
                Fight self = (Fight)checkSelf(l);
                Character a2;
                checkType(l, 2, out a2);
                Character ret = self.FindAttackTarget(a2);
                pushValue(l, ret);
                return 1;
            }
            // Reached when slot 2 matches neither type test, for example nil or a string.
            LuaDLL.luaL_error(l, "No matched override function to call");
            return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int FindFriend(IntPtr l) {
		try {
			Fight self = (Fight)checkSelf(l);
			Character a2;
			// Arguments are read in parameter order, the Character at slot 2 and then the Int32 at
			// slot 3, matching FindFriend(Character, int).
			checkType(l,2,out a2);
			System.Int32 a3;
			checkType(l,3,out a3);
			Character ret = self.FindFriend(a2,a3);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int FindAllFriend(IntPtr l) {
		try {
			Fight self = (Fight)checkSelf(l);
			Character a2;
			checkType(l,2,out a2);
			System.Collections.Generic.List<Character> v;
			v=self.FindAllFriend(a2);
			pushValue(l,v);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int FindRowTargets(IntPtr l) {
		try {
			Fight self = (Fight)checkSelf(l);
			Character a2;
			checkType(l,2,out a2);
			System.Int32 a3;
			checkType(l,3,out a3);
			System.Collections.Generic.List<Character> v;
			// The Int32 read from slot 3 is passed unchanged as the second argument; the wrapper
			// does no range check, so any limits are those of Fight.FindRowTargets.
			v=self.FindRowTargets(a2,a3);
			pushValue(l,v);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int FindBackRowTargets(IntPtr l) {
		try {
			Fight self = (Fight)checkSelf(l);
			Character a2;
			checkType(l,2,out a2);
			System.Collections.Generic.List<Character> v;
			v=self.FindBackRowTargets(a2);
			pushValue(l,v);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int FindCharacter(IntPtr l) {
		try {
			Fight self = (Fight)checkSelf(l);
			CampType a2;
			// Unlike the character-based finders, FindCharacter takes a camp enum at slot 2 and an
			// Int32 at slot 3, so Lua passes a camp value rather than a Character here.
			checkEnum(l,2,out a2);
			System.Int32 a3;
			checkType(l,3,out a3);
			Character ret = self.FindCharacter(a2,a3);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int FindColumnTargets(IntPtr l) {
		try {
            int argc = LuaDLL.lua_gettop(l);
            // Same arity split as AddEvent: fight:FindColumnTargets(c) gives argc 2 and the
            // one-parameter overload, while fight:FindColumnTargets(c, n) gives argc 3 and the
            // two-parameter one.
            if (argc == 2) {
                Fight self = (Fight)checkSelf(l);
                Character a2;
                checkType(l, 2, out a2);
                System.Collections.Generic.List<Character> ret = self.FindColumnTargets(a2);
                pushValue(l, ret);
                return 1;
            }
            else if (argc == 3) {
                Fight self = (Fight)checkSelf(l);
                Character a2;
                checkType(l, 2, out a2);
                System.Int32 a3;
                checkType(l, 3, out a3);
                System.Collections.Generic.List<Character> ret = self.FindColumnTargets(a2, a3);
                pushValue(l, ret);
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
	static public int FindExistBackTarget(IntPtr l) {
		try {
			Fight self = (Fight)checkSelf(l);
			Character a2;
			checkType(l,2,out a2);
			Character ret = self.FindExistBackTarget(a2);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int FindLastAttackTarget(IntPtr l) {
		try {
            int argc = LuaDLL.lua_gettop(l);
            // Same type-based dispatch as FindAttackTarget, with CampType tested before Character.
            if (matchType(l,argc,2,typeof(CampType))) {
                Fight self = (Fight)checkSelf(l);
                CampType a2;
                checkEnum(l, 2, out a2);
                Character ret = self.FindLastAttackTarget(a2);
                pushValue(l, ret);
                return 1;
            }
            else if (matchType(l,argc,2,typeof(Character))) {
                Fight self = (Fight)checkSelf(l);
                Character a2;
                checkType(l, 2, out a2);
                Character ret = self.FindLastAttackTarget(a2);
                pushValue(l, ret);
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
	static public int FindAllAttackTarget(IntPtr l) {
		try {
			Fight self = (Fight)checkSelf(l);
			Character a2;
			checkType(l,2,out a2);
			System.Collections.Generic.List<Character> v;
			v=self.FindAllAttackTarget(a2);
			pushValue(l,v);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int FindForward3Target(IntPtr l) {
		try {
			Fight self = (Fight)checkSelf(l);
			Character a2;
			checkType(l,2,out a2);
			System.Collections.Generic.List<Character> v;
			v=self.FindForward3Target(a2);
			pushValue(l,v);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int FindForwardColumnTargets(IntPtr l) {
		try {
			Fight self = (Fight)checkSelf(l);
			CampType a2;
			// This wrapper and the camp-based finders further down (FindAOE_, FindRound_6 and
			// FindLeftRight_3 targets) all read a CampType from slot 2 and an Int32 from slot 3.
			checkEnum(l,2,out a2);
			System.Int32 a3;
			checkType(l,3,out a3);
			System.Collections.Generic.List<Character> v;
			v=self.FindForwardColumnTargets(a2,a3);
			pushValue(l,v);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int FindForwardColumnSlots(IntPtr l) {
		try {
			Fight self = (Fight)checkSelf(l);
			System.Int32 a2;
			checkType(l,2,out a2);
			System.Collections.Generic.List<System.Int32> v;
			// This wrapper returns slot numbers rather than characters, so Lua receives a
			// List<Int32> here.
			v=self.FindForwardColumnSlots(a2);
			pushValue(l,v);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetAllCharacter(IntPtr l) {
		try {
			Fight self = (Fight)checkSelf(l);
			CampType a2;
			checkEnum(l,2,out a2);
			System.Collections.Generic.List<Character> v;
			v=self.GetAllCharacter(a2);
			pushValue(l,v);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int AddCharacter(IntPtr l) {
		try {
			Fight self = (Fight)checkSelf(l);
			Character a2;
			checkType(l,2,out a2);
			self.AddCharacter(a2);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SortAllChar(IntPtr l) {
		try {
            int argc = LuaDLL.lua_gettop(l);
            // SortAllChar has three forms. With argc 1 (no arguments) the parameterless overload
            // runs; otherwise the type at slot 2 chooses between the int and CampType overloads.
            if (argc == 1) {
                Fight self = (Fight)checkSelf(l);
                self.SortAllChar();
                return 0;
            }
            else if (matchType(l,argc,2,typeof(int))) {
                Fight self = (Fight)checkSelf(l);
                System.Int32 a2;
                checkType(l, 2, out a2);
                self.SortAllChar(a2);
                return 0;
            }
            else if (matchType(l,argc,2,typeof(CampType))) {
                Fight self = (Fight)checkSelf(l);
                CampType a2;
                checkEnum(l, 2, out a2);
                self.SortAllChar(a2);
                return 0;
            }
            // Reached when neither type test accepts the arguments.
            LuaDLL.luaL_error(l, "No matched override function to call");
            return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetFrontSlotIdx(IntPtr l) {
		try {
			Fight self = (Fight)checkSelf(l);
			System.Int32 a2;
			checkType(l,2,out a2);
			// The slot index comes back from Fight as an Int32 and is pushed as a Lua number.
			System.Int32 ret = self.GetFrontSlotIdx(a2);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetBackSlotIdx(IntPtr l) {
		try {
			Fight self = (Fight)checkSelf(l);
			System.Int32 a2;
			checkType(l,2,out a2);
			System.Int32 ret = self.GetBackSlotIdx(a2);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetNextSlotIdx(IntPtr l) {
		try {
			Fight self = (Fight)checkSelf(l);
			System.Int32 a2;
			checkType(l,2,out a2);
			System.Int32 ret = self.GetNextSlotIdx(a2);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetPrevSlotIdx(IntPtr l) {
		try {
			Fight self = (Fight)checkSelf(l);
			System.Int32 a2;
			checkType(l,2,out a2);
			System.Int32 ret = self.GetPrevSlotIdx(a2);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetAOE_9SlotIdxs(IntPtr l) {
		try {
			Fight self = (Fight)checkSelf(l);
			System.Int32 a2;
			checkType(l,2,out a2);
			System.Collections.Generic.List<System.Int32> v;
			// The GetAOE_9, _8, _5 and _4 SlotIdxs wrappers share one shape: an Int32 slot from
			// stack slot 2 goes in, and a List<Int32> of slot indices comes out. Only the Fight
			// method called differs.
			v=self.GetAOE_9SlotIdxs(a2);
			pushValue(l,v);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetAOE_8SlotIdxs(IntPtr l) {
		try {
			Fight self = (Fight)checkSelf(l);
			System.Int32 a2;
			checkType(l,2,out a2);
			System.Collections.Generic.List<System.Int32> v;
			v=self.GetAOE_8SlotIdxs(a2);
			pushValue(l,v);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetAOE_5SlotIdxs(IntPtr l) {
		try {
			Fight self = (Fight)checkSelf(l);
			System.Int32 a2;
			checkType(l,2,out a2);
			System.Collections.Generic.List<System.Int32> v;
			v=self.GetAOE_5SlotIdxs(a2);
			pushValue(l,v);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetAOE_4SlotIdxs(IntPtr l) {
		try {
			Fight self = (Fight)checkSelf(l);
			System.Int32 a2;
			checkType(l,2,out a2);
			System.Collections.Generic.List<System.Int32> v;
			v=self.GetAOE_4SlotIdxs(a2);
			pushValue(l,v);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int FindBackTarget(IntPtr l) {
		try {
			Fight self = (Fight)checkSelf(l);
			Character a2;
			checkType(l,2,out a2);
			Character ret = self.FindBackTarget(a2);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int FindNearTargets(IntPtr l) {
		try {
			Fight self = (Fight)checkSelf(l);
			Character a2;
			checkType(l,2,out a2);
			System.Collections.Generic.List<Character> v;
			v=self.FindNearTargets(a2);
			pushValue(l,v);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int FindNearAndBackTargets(IntPtr l) {
		try {
			Fight self = (Fight)checkSelf(l);
			Character a2;
			checkType(l,2,out a2);
			System.Collections.Generic.List<Character> v;
			v=self.FindNearAndBackTargets(a2);
			pushValue(l,v);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int FindFriendFirstTarget(IntPtr l) {
		try {
			Fight self = (Fight)checkSelf(l);
			Character a2;
			checkType(l,2,out a2);
			Character ret = self.FindFriendFirstTarget(a2);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int FindAOE_9Targets(IntPtr l) {
		try {
			Fight self = (Fight)checkSelf(l);
			CampType a2;
			checkEnum(l,2,out a2);
			System.Int32 a3;
			checkType(l,3,out a3);
			System.Collections.Generic.List<Character> v;
			v=self.FindAOE_9Targets(a2,a3);
			pushValue(l,v);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int FindAOE_5Targets(IntPtr l) {
		try {
			Fight self = (Fight)checkSelf(l);
			CampType a2;
			checkEnum(l,2,out a2);
			System.Int32 a3;
			checkType(l,3,out a3);
			System.Collections.Generic.List<Character> v;
			// Same shape as FindAOE_9Targets: the camp comes from slot 2, the slot number from
			// slot 3, and the matching characters are returned as one list.
			v=self.FindAOE_5Targets(a2,a3);
			pushValue(l,v);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int FindAOE_4Targets(IntPtr l) {
		try {
			Fight self = (Fight)checkSelf(l);
			CampType a2;
			checkEnum(l,2,out a2);
			System.Int32 a3;
			checkType(l,3,out a3);
			System.Collections.Generic.List<Character> v;
			v=self.FindAOE_4Targets(a2,a3);
			pushValue(l,v);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int FindAOE_8Targets(IntPtr l) {
		try {
			Fight self = (Fight)checkSelf(l);
			CampType a2;
			checkEnum(l,2,out a2);
			System.Int32 a3;
			checkType(l,3,out a3);
			System.Collections.Generic.List<Character> v;
			v=self.FindAOE_8Targets(a2,a3);
			pushValue(l,v);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetRound_6SlotIdxs(IntPtr l) {
		try {
			Fight self = (Fight)checkSelf(l);
			System.Int32 a2;
			checkType(l,2,out a2);
			System.Collections.Generic.List<System.Int32> v;
			v=self.GetRound_6SlotIdxs(a2);
			pushValue(l,v);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int FindRound_6Targets(IntPtr l) {
		try {
			Fight self = (Fight)checkSelf(l);
			CampType a2;
			checkEnum(l,2,out a2);
			System.Int32 a3;
			checkType(l,3,out a3);
			System.Collections.Generic.List<Character> v;
			v=self.FindRound_6Targets(a2,a3);
			pushValue(l,v);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetLeftRight_3SlotIdxs(IntPtr l) {
		try {
			Fight self = (Fight)checkSelf(l);
			System.Int32 a2;
			checkType(l,2,out a2);
			System.Collections.Generic.List<System.Int32> v;
			v=self.GetLeftRight_3SlotIdxs(a2);
			pushValue(l,v);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int FindLeftRight_3Targets(IntPtr l) {
		try {
			Fight self = (Fight)checkSelf(l);
			CampType a2;
			checkEnum(l,2,out a2);
			System.Int32 a3;
			checkType(l,3,out a3);
			System.Collections.Generic.List<Character> v;
			v=self.FindLeftRight_3Targets(a2,a3);
			pushValue(l,v);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int FindNextCastSkillTarget(IntPtr l) {
		try {
			Fight self = (Fight)checkSelf(l);
			CampType a2;
			checkEnum(l,2,out a2);
			Character ret = self.FindNextCastSkillTarget(a2);
			// Only a camp is needed here; the single Character found, which may be whatever Fight
			// returns for none, is pushed as one value.
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int RemoveFuHuoCharacter(IntPtr l) {
		try {
			Fight self = (Fight)checkSelf(l);
			Fight.DeadCharInfo a2;
			// checkType reads the nested Fight.DeadCharInfo from slot 2; GetFuHuoCharacter below
			// returns this same type, so its result can be passed straight back in here.
			checkType(l,2,out a2);
			self.RemoveFuHuoCharacter(a2);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetFuHuoCharacter(IntPtr l) {
		try {
			Fight self = (Fight)checkSelf(l);
			CampType a2;
			checkEnum(l,2,out a2);
			// The DeadCharInfo result is pushed as one value so Lua can later hand it to
			// RemoveFuHuoCharacter.
			Fight.DeadCharInfo ret = self.GetFuHuoCharacter(a2);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetFuHuoCharacterCount(IntPtr l) {
		try {
			Fight self = (Fight)checkSelf(l);
			CampType a2;
			checkEnum(l,2,out a2);
			// Takes the same camp argument as GetFuHuoCharacter and pushes the Int32 count as a
			// number.
			System.Int32 ret = self.GetFuHuoCharacterCount(a2);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int HasSlotPos(IntPtr l) {
		try {
            int argc = LuaDLL.lua_gettop(l);
            // HasSlotPos and GetSlotPos split by arity: one Int32 (argc 2) or a CampType plus an
            // Int32 (argc 3). For example, fight:GetSlotPos(4) uses the slot-only overload and
            // fight:GetSlotPos(camp, 4) uses the camp-qualified one.
            if (argc == 2) {
                Fight self = (Fight)checkSelf(l);
                System.Int32 a2;
                checkType(l, 2, out a2);
                System.Boolean ret = self.HasSlotPos(a2);
                pushValue(l, ret);
                return 1;
            }
            else if (argc == 3) {
                Fight self = (Fight)checkSelf(l);
                CampType a2;
                checkEnum(l, 2, out a2);
                System.Int32 a3;
                checkType(l, 3, out a3);
                System.Boolean ret = self.HasSlotPos(a2, a3);
                pushValue(l, ret);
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
	static public int GetSlotPos(IntPtr l) {
		try {
            int argc = LuaDLL.lua_gettop(l);
            if (argc == 2) {
                Fight self = (Fight)checkSelf(l);
                System.Int32 a2;
                checkType(l, 2, out a2);
                UnityEngine.Vector3 ret = self.GetSlotPos(a2);
                pushValue(l, ret);
                return 1;
            }
            else if (argc == 3) {
                Fight self = (Fight)checkSelf(l);
                CampType a2;
                checkEnum(l, 2, out a2);
                System.Int32 a3;
                checkType(l, 3, out a3);
                UnityEngine.Vector3 ret = self.GetSlotPos(a2, a3);
                pushValue(l, ret);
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
	static public int IsEmptySlot(IntPtr l) {
		try {
			Fight self = (Fight)checkSelf(l);
			CampType a2;
			checkEnum(l,2,out a2);
			System.Int32 a3;
			checkType(l,3,out a3);
			// Takes the same camp-plus-slot argument pair as the three-argument HasSlotPos form
			// and pushes a Boolean.
			Boolean ret = self.IsEmptySlot(a2,a3);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int PushAttackQueFirst(IntPtr l) {
		try {
			Fight self = (Fight)checkSelf(l);
			Character a2;
			checkType(l,2,out a2);
			// Void call: nothing is pushed and 0 results are reported.
			self.PushAttackQueFirst(a2);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetEmptySlot(IntPtr l) {
		try {
			Fight self = (Fight)checkSelf(l);
			CampType a2;
			checkEnum(l,2,out a2);
			// The slot number is pushed unchanged; how a camp with no free slot is reported
			// depends on Fight.GetEmptySlot itself.
			System.Int32 ret = self.GetEmptySlot(a2);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int HasReqBigSkill(IntPtr l) {
		try {
			Fight self = (Fight)checkSelf(l);
			// HasReqBigSkill takes no parameters, so only the object at slot 1 is read.
			System.Boolean ret = self.HasReqBigSkill();
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Rand_s(IntPtr l) {
		try {
			// Static wrapper: there is no object on the stack, so the first argument is read from
			// slot 1. The _s suffix is what SLua's addMember uses to register it as a static
			// function.
			System.Int32 a1;
			checkType(l,1,out a1);
			System.Int32 a2;
			checkType(l,2,out a2);
			System.Int32 ret = Fight.Rand(a1,a2);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int RandF_s(IntPtr l) {
		try {
			System.Single a1;
			checkType(l,1,out a1);
			System.Single a2;
			checkType(l,2,out a2);
			// The float variant of Rand reads both bounds from slots 1 and 2 as Single.
			System.Single ret = Fight.RandF(a1,a2);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int RandPos_s(IntPtr l) {
		try {
			UnityEngine.Vector3 a1;
			checkType(l,1,out a1);
			System.Single a2;
			checkType(l,2,out a2);
			// RandPos reads a Vector3 from slot 1 and a Single from slot 2, then pushes the
			// resulting Vector3.
			UnityEngine.Vector3 ret = Fight.RandPos(a1,a2);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int IsLockAutoFight_s(IntPtr l) {
		try {
			// No stack slots are read at all; the wrapper only pushes the static result.
			System.Boolean ret = Fight.IsLockAutoFight();
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_MaxSlotNum(IntPtr l) {
		try {
			// Static getter that reads Fight.MaxSlotNum with no object on the stack; reg gives it
			// no setter, so Lua can only read it.
			pushValue(l,Fight.MaxSlotNum);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_EnemyBeginSlot(IntPtr l) {
		try {
			pushValue(l,Fight.EnemyBeginSlot);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_teams(IntPtr l) {
		try {
			Fight self = (Fight)checkSelf(l);
			// Instance getter that needs the Fight at slot 1 and pushes the whole teams array as
			// one value.
			pushValue(l,self.teams);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_teams(IntPtr l) {
		try {
			Fight self = (Fight)checkSelf(l);
			System.Collections.Generic.List<Character>[] v;
			// For a property setter the object sits at slot 1 and the new value at slot 2. The
			// value is read as an array of List<Character> and assigned to teams in one step.
			checkType(l,2,out v);
			self.teams=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Inst(IntPtr l) {
		try {
			// Pushes the static Fight.Inst, which gives Lua a Fight to use as self with the
			// instance wrappers above.
			pushValue(l,Fight.Inst);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_IsAutoUseBigSkill(IntPtr l) {
		try {
			Fight self = (Fight)checkSelf(l);
			// Read-only from Lua, because reg passes null as the setter for this property.
			pushValue(l,self.IsAutoUseBigSkill);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	static public void reg(IntPtr l) {
		// getTypeTable must run first: it opens the table that each following addMember call
		// fills, and createTypeMetatable at the end finishes it.
		getTypeTable(l,"Fight");
		// Each addMember(l, func) registers one wrapper as a Lua function in that table; a wrapper
		// defined above but left out of this list cannot be reached from Lua.
		addMember(l,AddEvent);
		addMember(l,RemoveCurrAttack);
		addMember(l,GetCurrAttackers);
		addMember(l,FindAttackTarget);
		addMember(l,FindFriend);
		addMember(l,FindAllFriend);
		addMember(l,FindRowTargets);
		addMember(l,FindBackRowTargets);
		addMember(l,FindCharacter);
		addMember(l,FindColumnTargets);
		addMember(l,FindExistBackTarget);
		addMember(l,FindLastAttackTarget);
		addMember(l,FindAllAttackTarget);
		addMember(l,FindForward3Target);
		addMember(l,FindForwardColumnTargets);
		addMember(l,FindForwardColumnSlots);
		addMember(l,GetAllCharacter);
		addMember(l,AddCharacter);
		addMember(l,SortAllChar);
		addMember(l,GetFrontSlotIdx);
		addMember(l,GetBackSlotIdx);
		addMember(l,GetNextSlotIdx);
		addMember(l,GetPrevSlotIdx);
		addMember(l,GetAOE_9SlotIdxs);
		addMember(l,GetAOE_8SlotIdxs);
		addMember(l,GetAOE_5SlotIdxs);
		addMember(l,GetAOE_4SlotIdxs);
		addMember(l,FindBackTarget);
		addMember(l,FindNearTargets);
		addMember(l,FindNearAndBackTargets);
		addMember(l,FindFriendFirstTarget);
		addMember(l,FindAOE_9Targets);
		addMember(l,FindAOE_5Targets);
		addMember(l,FindAOE_4Targets);
		addMember(l,FindAOE_8Targets);
		addMember(l,GetRound_6SlotIdxs);
		addMember(l,FindRound_6Targets);
		addMember(l,GetLeftRight_3SlotIdxs);
		addMember(l,FindLeftRight_3Targets);
		addMember(l,FindNextCastSkillTarget);
		addMember(l,RemoveFuHuoCharacter);
		addMember(l,GetFuHuoCharacter);
		addMember(l,GetFuHuoCharacterCount);
		addMember(l,HasSlotPos);
		addMember(l,GetSlotPos);
		addMember(l,IsEmptySlot);
		addMember(l,PushAttackQueFirst);
		addMember(l,GetEmptySlot);
		addMember(l,HasReqBigSkill);
		// These four _s wrappers are registered as static functions, so Lua calls them on the type
		// table rather than with a Fight object.
		addMember(l,Rand_s);
		addMember(l,RandF_s);
		addMember(l,RandPos_s);
		addMember(l,IsLockAutoFight_s);
		// Property form: name, getter, setter (null means read-only) and whether the member
		// belongs to an instance. MaxSlotNum, EnemyBeginSlot and Inst are static (false), while
		// teams and IsAutoUseBigSkill are instance members (true).
		addMember(l,"MaxSlotNum",get_MaxSlotNum,null,false);
		addMember(l,"EnemyBeginSlot",get_EnemyBeginSlot,null,false);
		// teams is the only property registered with both a getter and a setter, so it is the only
		// one Lua can assign.
		addMember(l,"teams",get_teams,set_teams,true);
		addMember(l,"Inst",get_Inst,null,false);
		addMember(l,"IsAutoUseBigSkill",get_IsAutoUseBigSkill,null,true);
		// Builds the metatable for typeof(Fight) with UnityEngine.MonoBehaviour as its parent
		// type, so names not registered here are looked up in the MonoBehaviour binding. The
		// constructor argument is null, so this table offers Lua no way to create a Fight.
		createTypeMetatable(l,null, typeof(Fight),typeof(UnityEngine.MonoBehaviour));
	}
}

/*
 * Exposes the Hero class to Lua through the SLua binding. Each static wrapper takes the Lua state
 * pointer, reads a Hero from stack index 1 and any arguments after it, calls the matching Hero
 * member, and pushes back at most one result. The int a wrapper returns is the number of values it
 * left on the stack: 1 when a result is pushed, 0 otherwise. Every wrapper catches any exception
 * and turns its text into a Lua error, so no managed exception crosses into the native runtime.
 * reg ties everything together. It opens the Hero type table, registers each method wrapper and
 * each property getter/setter pair, and closes the table with createTypeMetatable, which also
 * installs the constructor.
 */
using System;
using SLua;
using System.Collections.Generic;
using LuaInterface;
/// <summary>
/// The class declares no fields and all of its members are static, so each call works only from
/// what the Lua stack passes in. The base LuaObject supplies the stack helpers used throughout:
/// checkSelf, checkType, checkEnum, matchType, pushValue and pushEnum.
/// </summary>
public class Lua_Hero : LuaObject {
	/// <summary>
	/// MonoPInvokeCallback names LuaCSFunction as the delegate type, so ahead-of-time compiled
	/// platforms can hand this static method to the native Lua runtime as a callback. Every wrapper
	/// below carries the same attribute for that reason.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		// Registered as the constructor in reg. Any arguments Lua passes are left unread, because
		// only the parameterless Hero constructor is used.
		try {
			Hero o;
			o=new Hero();
			// pushValue places the new Hero on the Lua stack. Returning 1 tells Lua that one
			// result, the instance, is waiting there.
			pushValue(l,o);
			return 1;
		}
		catch(Exception e) {
			// luaL_error raises a Lua error whose message is Exception.ToString, so it carries the
			// exception type, message and managed stack trace. The return 0 after it only
			// completes the int signature. Every wrapper below closes with this same catch shape.
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Lua calls this as hero:CalcJiBan(player). The colon puts the hero at stack index 1 and the
	/// player at index 2, the layout every instance wrapper in this class expects.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int CalcJiBan(IntPtr l) {
		try {
			
			// checkSelf reads index 1, and the cast throws if the value there is not a Hero. A
			// call written with a dot, hero.CalcJiBan(player), shifts every argument down one
			// index, so the player lands where the hero is expected.
			Hero self=(Hero)checkSelf(l);
			Player ply;
			// Both the receiver and the argument are converted before CalcJiBan is invoked, so a
			// conversion failure stops the call before the hero is touched.
			checkType(l,2,out ply);
			self.CalcJiBan(ply);
			// Nothing is pushed, so the Lua call evaluates to no values. Any effect of CalcJiBan
			// has to be read back from the objects afterwards.
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Wrapper for SetJiBan. The second stack value is converted to an Int32 array before the hero
	/// method runs.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SetJiBan(IntPtr l) {
		try {
			
			Hero self=(Hero)checkSelf(l);
			System.Int32[] skills;
			// If this conversion fails, control goes to the catch and SetJiBan is never reached,
			// so the hero stays as it was.
			checkType(l,2,out skills);
			self.SetJiBan(skills);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Reads the id at index 2 as an Int32 and returns the result of the lookup to Lua.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetJiBanByID(IntPtr l) {
		try {
			
			Hero self=(Hero)checkSelf(l);
			System.Int32 id;
			checkType(l,2,out id);
			var ret=self.GetJiBanByID(id);
			// The result is pushed whatever its value, so on success the Lua caller always
			// receives exactly one return and must test it itself.
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// CalcMaxHp and the five wrappers after it (CalcAtk, CalcShowAtk, CalcDef, CalcAS and CalcCRI)
	/// share one shape. Each takes a LitJson.JsonData argument at index 2, makes one call on the
	/// hero, and pushes one result.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int CalcMaxHp(IntPtr l) {
		try {
			
			Hero self=(Hero)checkSelf(l);
			LitJson.JsonData en;
			// The argument must be something checkType can turn into LitJson.JsonData. If it
			// cannot, the error is raised before CalcMaxHp runs.
			checkType(l,2,out en);
			var ret=self.CalcMaxHp(en);
			// The computed value is left on the stack as the call's only return.
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Same pattern as CalcMaxHp: forwards the JsonData at index 2 to CalcAtk and returns its
	/// result.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int CalcAtk(IntPtr l) {
		try {
			
			Hero self=(Hero)checkSelf(l);
			LitJson.JsonData en;
			checkType(l,2,out en);
			var ret=self.CalcAtk(en);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Calls CalcShowAtk, not CalcAtk. A script that needs both values makes two calls with the
	/// same JsonData.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int CalcShowAtk(IntPtr l) {
		try {
			
			Hero self=(Hero)checkSelf(l);
			LitJson.JsonData en;
			checkType(l,2,out en);
			var ret=self.CalcShowAtk(en);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Forwards the JsonData at index 2 to CalcDef and returns one value.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int CalcDef(IntPtr l) {
		try {
			
			Hero self=(Hero)checkSelf(l);
			LitJson.JsonData en;
			checkType(l,2,out en);
			var ret=self.CalcDef(en);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Forwards the JsonData at index 2 to CalcAS. The single result is pushed unchanged.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int CalcAS(IntPtr l) {
		try {
			
			Hero self=(Hero)checkSelf(l);
			LitJson.JsonData en;
			checkType(l,2,out en);
			var ret=self.CalcAS(en);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Forwards to CalcCRI using the same JsonData argument and returns one value.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int CalcCRI(IntPtr l) {
		try {
			
			Hero self=(Hero)checkSelf(l);
			LitJson.JsonData en;
			checkType(l,2,out en);
			var ret=self.CalcCRI(en);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// CalcExtraBuff, CalcExtraAnger, CalcExtraDam, CalcExtraDecrDam and CalcExtraArmorPenetration
	/// all take a JsonData named pet at index 2. None of them pushes anything back to Lua.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int CalcExtraBuff(IntPtr l) {
		try {
			
			Hero self=(Hero)checkSelf(l);
			LitJson.JsonData pet;
			checkType(l,2,out pet);
			self.CalcExtraBuff(pet);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// The argument at index 2 is read with checkEnum, which converts the Lua value to
	/// Hero.ExtraAttrType. The method's result is then pushed as one value.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int CalcShiPinExtraValue(IntPtr l) {
		try {
			
			Hero self=(Hero)checkSelf(l);
			Hero.ExtraAttrType attrType;
			checkEnum(l,2,out attrType);
			var ret=self.CalcShiPinExtraValue(attrType);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Forwards the pet JsonData to CalcExtraAnger and leaves no return value for Lua.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int CalcExtraAnger(IntPtr l) {
		try {
			
			Hero self=(Hero)checkSelf(l);
			LitJson.JsonData pet;
			checkType(l,2,out pet);
			self.CalcExtraAnger(pet);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Forwards the pet JsonData to CalcExtraDam and returns no values.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int CalcExtraDam(IntPtr l) {
		try {
			
			Hero self=(Hero)checkSelf(l);
			LitJson.JsonData pet;
			checkType(l,2,out pet);
			self.CalcExtraDam(pet);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Reads nothing beyond the hero at index 1. Any extra arguments a script passes are ignored,
	/// not rejected.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int CalcAttrtibute(IntPtr l) {
		try {
			
			Hero self=(Hero)checkSelf(l);
			self.CalcAttrtibute();
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Forwards the pet JsonData to CalcExtraDecrDam and pushes nothing.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int CalcExtraDecrDam(IntPtr l) {
		try {
			
			Hero self=(Hero)checkSelf(l);
			LitJson.JsonData pet;
			checkType(l,2,out pet);
			self.CalcExtraDecrDam(pet);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Forwards the pet JsonData to CalcExtraArmorPenetration. The resulting state is readable from
	/// Lua through the armorPenetration property registered in reg.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int CalcExtraArmorPenetration(IntPtr l) {
		try {
			
			Hero self=(Hero)checkSelf(l);
			LitJson.JsonData pet;
			checkType(l,2,out pet);
			self.CalcExtraArmorPenetration(pet);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// GetSkillShowAddition and the GetSkillAddition wrapper after it read only the hero. Each
	/// pushes whatever its Hero method returns as one value.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetSkillShowAddition(IntPtr l) {
		try {
			
			Hero self=(Hero)checkSelf(l);
			var ret=self.GetSkillShowAddition();
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetSkillAddition(IntPtr l) {
		try {
			
			Hero self=(Hero)checkSelf(l);
			var ret=self.GetSkillAddition();
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Like CalcAttrtibute, this reads nothing past index 1 and pushes nothing.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int CalcAtti(IntPtr l) {
		try {
			
			Hero self=(Hero)checkSelf(l);
			self.CalcAtti();
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Passes the JsonData at index 2 to InitSkills. The wrapper returns no values, so a script
	/// learns the outcome only through the hero's members afterwards, such as skills.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int InitSkills(IntPtr l) {
		try {
			
			Hero self=(Hero)checkSelf(l);
			LitJson.JsonData cfg;
			checkType(l,2,out cfg);
			self.InitSkills(cfg);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Reads only the hero and returns GetHeroDesc's result as one Lua value.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetHeroDesc(IntPtr l) {
		try {
			
			Hero self=(Hero)checkSelf(l);
			var ret=self.GetHeroDesc();
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Reads only the hero and pushes the result of GetFightCapacity.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetFightCapacity(IntPtr l) {
		try {
			
			Hero self=(Hero)checkSelf(l);
			var ret=self.GetFightCapacity();
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Forwards the JsonData at index 2 to initEquipsPos and returns no values.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int initEquipsPos(IntPtr l) {
		try {
			
			Hero self=(Hero)checkSelf(l);
			LitJson.JsonData en;
			checkType(l,2,out en);
			self.initEquipsPos(en);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// The only wrapper in this class that chooses between Hero overloads at run time. It does so
	/// by counting the Lua arguments and checking their types.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetAutoUpdateEquitItemMoney(IntPtr l) {
		try {
			// lua_gettop returns how many values are on the stack: the hero plus the arguments.
			// hero:GetAutoUpdateEquitItemMoney() gives 1; hero:GetAutoUpdateEquitItemMoney(x)
			// gives 2.
			int argc = LuaDLL.lua_gettop(l);
			// A count of 1 selects the parameterless overload without any type check.
			if(argc==1){
				Hero self=(Hero)checkSelf(l);
				var ret=self.GetAutoUpdateEquitItemMoney();
				pushValue(l,ret);
				return 1;
			}
			else if(matchType(l,argc,2,typeof(Equip))){
				Hero self=(Hero)checkSelf(l);
				Equip item;
				checkType(l,2,out item);
				var ret=self.GetAutoUpdateEquitItemMoney(item);
				pushValue(l,ret);
				return 1;
			}
			else if(matchType(l,argc,2,typeof(System.Int32))){
				Hero self=(Hero)checkSelf(l);
				System.Int32 equiptype;
				checkType(l,2,out equiptype);
				var ret=self.GetAutoUpdateEquitItemMoney(equiptype);
				pushValue(l,ret);
				return 1;
			}
			// Reached when no branch matched, for example a string at index 2. The error is raised
			// here directly rather than through an exception, so the catch below is not involved.
			LuaDLL.luaL_error(l,"No matched override function to call");
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Has a single form: only the hero is read and one value is pushed.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetAutoEquitItemJingJieMoney(IntPtr l) {
		try {
			
			Hero self=(Hero)checkSelf(l);
			var ret=self.GetAutoEquitItemJingJieMoney();
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// checkEnum reads index 2 as an EquipType, and the item id found for that slot type is
	/// returned.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetEquipItemId(IntPtr l) {
		try {
			
			Hero self=(Hero)checkSelf(l);
			EquipType type;
			checkEnum(l,2,out type);
			var ret=self.GetEquipItemId(type);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Takes the same EquipType argument as GetEquipItemId but returns GetEquipItem's result
	/// instead.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetEquipItem(IntPtr l) {
		try {
			
			Hero self=(Hero)checkSelf(l);
			EquipType en;
			checkEnum(l,2,out en);
			var ret=self.GetEquipItem(en);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Reads an EquipType from index 2 and pushes the result of the check, so the Lua caller gets
	/// one value to test.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int CheckEquitItemCanLvUpWithOuttipsEquitLimitLV(IntPtr l) {
		try {
			
			Hero self=(Hero)checkSelf(l);
			EquipType equiptype;
			checkEnum(l,2,out equiptype);
			var ret=self.CheckEquitItemCanLvUpWithOuttipsEquitLimitLV(equiptype);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Same argument and return shape as the wrapper above, but it calls CheckEquitItemCanLvUp
	/// instead.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int CheckEquitItemCanLvUp(IntPtr l) {
		try {
			
			Hero self=(Hero)checkSelf(l);
			EquipType equiptype;
			checkEnum(l,2,out equiptype);
			var ret=self.CheckEquitItemCanLvUp(equiptype);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// GetHeroElement returns an enum, which is pushed as its int value.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetHeroElement(IntPtr l) {
		try {
			
			Hero self=(Hero)checkSelf(l);
			var ret=self.GetHeroElement();
			// Because of the cast and pushEnum, Lua receives a plain number rather than an object,
			// so scripts compare it against numbers.
			pushEnum(l,(int)ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// The argument is read as LitJson.JsonData, not as a Lua string, and nothing is pushed back.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int ParseUpdatEquipJsonString(IntPtr l) {
		try {
			
			Hero self=(Hero)checkSelf(l);
			LitJson.JsonData cfg;
			checkType(l,2,out cfg);
			self.ParseUpdatEquipJsonString(cfg);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Reads an EquipType from index 2 and returns the comparison result for that one slot type.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int CheckEquipItemLvEqualHeroLvByType(IntPtr l) {
		try {
			
			Hero self=(Hero)checkSelf(l);
			EquipType type;
			checkEnum(l,2,out type);
			var ret=self.CheckEquipItemLvEqualHeroLvByType(type);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// The form without a slot type: only the hero is read, and one result is pushed.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int CheckEquipItemLvEqualHeroLv(IntPtr l) {
		try {
			
			Hero self=(Hero)checkSelf(l);
			var ret=self.CheckEquipItemLvEqualHeroLv();
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Reads only the hero and returns the result of CheckEquipItemLvMax.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int CheckEquipItemLvMax(IntPtr l) {
		try {
			
			Hero self=(Hero)checkSelf(l);
			var ret=self.CheckEquipItemLvMax();
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Reads only the hero and pushes the result of CheckNeedAutoUpdateAllEquip.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int CheckNeedAutoUpdateAllEquip(IntPtr l) {
		try {
			
			Hero self=(Hero)checkSelf(l);
			var ret=self.CheckNeedAutoUpdateAllEquip();
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Takes an EquipType from index 2 and returns nothing, so a script has to re-read the
	/// equipment, for example with GetEquipItem, to see the change.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int UpdateEquipDengji(IntPtr l) {
		try {
			
			Hero self=(Hero)checkSelf(l);
			EquipType type;
			checkEnum(l,2,out type);
			self.UpdateEquipDengji(type);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// checkEnum reads index 2 as DataMgr.ItemAttributeValue. CalcEquitAttrubute's result for that
	/// attribute is then pushed.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int CalcEquitAttrubute(IntPtr l) {
		try {
			
			Hero self=(Hero)checkSelf(l);
			DataMgr.ItemAttributeValue valuetype;
			checkEnum(l,2,out valuetype);
			var ret=self.CalcEquitAttrubute(valuetype);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Same argument as CalcEquitAttrubute but it calls CalcEquitAttrubuteShow, so scripts choose
	/// between the two by calling different functions.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int CalcEquitAttrubuteShow(IntPtr l) {
		try {
			
			Hero self=(Hero)checkSelf(l);
			DataMgr.ItemAttributeValue valuetype;
			checkEnum(l,2,out valuetype);
			var ret=self.CalcEquitAttrubuteShow(valuetype);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Reads only the hero and pushes the result of GetAllSkillTotalLv.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetAllSkillTotalLv(IntPtr l) {
		try {
			
			Hero self=(Hero)checkSelf(l);
			var ret=self.GetAllSkillTotalLv();
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Reads only the hero and returns GetAllEquipAttackShowValue's result.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetAllEquipAttackShowValue(IntPtr l) {
		try {
			
			Hero self=(Hero)checkSelf(l);
			var ret=self.GetAllEquipAttackShowValue();
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Like CalcEquitAttrubuteShow, it takes a DataMgr.ItemAttributeValue at index 2, but it calls
	/// GetAllEquipShowValue.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetAllEquipShowValue(IntPtr l) {
		try {
			
			Hero self=(Hero)checkSelf(l);
			DataMgr.ItemAttributeValue valuetype;
			checkEnum(l,2,out valuetype);
			var ret=self.GetAllEquipShowValue(valuetype);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Reads only the hero and pushes IsPet's result as one Lua value.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int IsPet(IntPtr l) {
		try {
			
			Hero self=(Hero)checkSelf(l);
			var ret=self.IsPet();
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Reads only the hero and pushes GetTypeISStrength's result.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetTypeISStrength(IntPtr l) {
		try {
			
			Hero self=(Hero)checkSelf(l);
			var ret=self.GetTypeISStrength();
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Forwards the JsonData named pet at index 2 to ParseShiPing and returns no values.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int ParseShiPing(IntPtr l) {
		try {
			
			Hero self=(Hero)checkSelf(l);
			LitJson.JsonData pet;
			checkType(l,2,out pet);
			self.ParseShiPing(pet);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Reads an Int32 id from index 2 and pushes NotifySkillCanAdd's result.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int NotifySkillCanAdd(IntPtr l) {
		try {
			
			Hero self=(Hero)checkSelf(l);
			System.Int32 id;
			checkType(l,2,out id);
			var ret=self.NotifySkillCanAdd(id);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Same Int32 argument as NotifySkillCanAdd, but it calls CanAddSkill, so the two can be
	/// queried separately for one id.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int CanAddSkill(IntPtr l) {
		try {
			
			Hero self=(Hero)checkSelf(l);
			System.Int32 id;
			checkType(l,2,out id);
			var ret=self.CanAddSkill(id);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Converts index 2 to a Mercenary and passes it to InitFromMercenary. The wrapper returns no
	/// values.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int InitFromMercenary(IntPtr l) {
		try {
			
			Hero self=(Hero)checkSelf(l);
			Mercenary cfg;
			checkType(l,2,out cfg);
			self.InitFromMercenary(cfg);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Converts index 2 to LitJson.JsonData and passes it to InitFromJson, leaving the result in
	/// the hero's own members.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int InitFromJson(IntPtr l) {
		try {
			
			Hero self=(Hero)checkSelf(l);
			LitJson.JsonData json;
			checkType(l,2,out json);
			self.InitFromJson(json);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Reads an Int32 item id from index 2 and returns GetEquipItemById's result. This is the
	/// id-based counterpart to GetEquipItem, which takes an EquipType.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetEquipItemById(IntPtr l) {
		try {
			
			Hero self=(Hero)checkSelf(l);
			System.Int32 _itemID;
			checkType(l,2,out _itemID);
			var ret=self.GetEquipItemById(_itemID);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Reads only the hero and pushes the result of GetQBGIconName.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetQBGIconName(IntPtr l) {
		try {
			
			Hero self=(Hero)checkSelf(l);
			var ret=self.GetQBGIconName();
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Reads a skill id from index 2 as Int32 and pushes the talent level found for it.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetTalentLvBySkillId(IntPtr l) {
		try {
			
			Hero self=(Hero)checkSelf(l);
			System.Int32 skillid;
			checkType(l,2,out skillid);
			var ret=self.GetTalentLvBySkillId(skillid);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Reads only the hero and pushes nothing. GetTalentListCount can be used afterwards to see the
	/// effect.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int ClearnTalentList(IntPtr l) {
		try {
			
			Hero self=(Hero)checkSelf(l);
			self.ClearnTalentList();
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Reads only the hero and pushes GetTalentListCount's result.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetTalentListCount(IntPtr l) {
		try {
			
			Hero self=(Hero)checkSelf(l);
			var ret=self.GetTalentListCount();
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Reads only the hero and pushes GetTalentList's result as one value.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetTalentList(IntPtr l) {
		try {
			
			Hero self=(Hero)checkSelf(l);
			var ret=self.GetTalentList();
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// The only wrapper in this class that takes no hero. It calls a static method, so its
	/// arguments start at stack index 1, not 2.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int CalcExtraAttr_s(IntPtr l) {
		try {
			
			Hero.ExtraAttrType type;
			// Index 1 holds the ExtraAttrType here, and indices 2 and 3 hold the two Int32 values
			// in the same order as the parameters of Hero.CalcExtraAttr.
			checkEnum(l,1,out type);
			System.Int32 jbExtraValue;
			checkType(l,2,out jbExtraValue);
			System.Int32 shipingValue;
			checkType(l,3,out shipingValue);
			// Hero.CalcExtraAttr is static, so no Hero instance is read or needed.
			var ret=Hero.CalcExtraAttr(type,jbExtraValue,shipingValue);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Property getters share one shape: read the hero at index 1, push one field or property
	/// value, return 1. reg wires them to Lua field reads.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_listEquips(IntPtr l) {
		try {
			Hero self=(Hero)checkSelf(l);
			pushValue(l,self.listEquips);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Setters read the hero at index 1 and the assigned value at index 2, store the value, and
	/// push nothing. Here the Lua value is converted to List&lt;Equip&gt; and assigned to
	/// listEquips in place of the current value.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_listEquips(IntPtr l) {
		try {
			Hero self=(Hero)checkSelf(l);
			System.Collections.Generic.List<Equip> v;
			checkType(l,2,out v);
			self.listEquips=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());			
			return 0;
		}
	}
	/// <summary>
	/// Getter for the Boolean islive.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_islive(IntPtr l) {
		try {
			Hero self=(Hero)checkSelf(l);
			pushValue(l,self.islive);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Converts the assigned Lua value to Boolean before storing it in islive.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_islive(IntPtr l) {
		try {
			Hero self=(Hero)checkSelf(l);
			System.Boolean v;
			checkType(l,2,out v);
			self.islive=v;			
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());			
			return 0;
		}
	}
	/// <summary>
	/// Getter for the Int32 yzexp.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_yzexp(IntPtr l) {
		try {
			Hero self=(Hero)checkSelf(l);
			pushValue(l,self.yzexp);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Stores an Int32 in yzexp. No range or consistency check against yzlv is made here.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_yzexp(IntPtr l) {
		try {
			Hero self=(Hero)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			self.yzexp=v;			
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());			
			return 0;
		}
	}
	/// <summary>
	/// Getter for fightValue.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_fightValue(IntPtr l) {
		try {
			Hero self=(Hero)checkSelf(l);
			pushValue(l,self.fightValue);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Stores an Int32 directly in fightValue without calling GetFightCapacity or any other Hero
	/// method.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_fightValue(IntPtr l) {
		try {
			Hero self=(Hero)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			self.fightValue=v;			
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());			
			return 0;
		}
	}
	/// <summary>
	/// Getter for the Int32 array reqSkillQueue.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_reqSkillQueue(IntPtr l) {
		try {
			Hero self=(Hero)checkSelf(l);
			pushValue(l,self.reqSkillQueue);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Converts the assigned value to an Int32 array and replaces reqSkillQueue with it.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_reqSkillQueue(IntPtr l) {
		try {
			Hero self=(Hero)checkSelf(l);
			System.Int32[] v;
			checkType(l,2,out v);
			self.reqSkillQueue=v;			
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());			
			return 0;
		}
	}
	/// <summary>
	/// Getter for skills, a dictionary of SkillInfo keyed by Int32.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_skills(IntPtr l) {
		try {
			Hero self=(Hero)checkSelf(l);
			pushValue(l,self.skills);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Converts the assigned value to Dictionary&lt;Int32, SkillInfo&gt; and assigns it to skills.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_skills(IntPtr l) {
		try {
			Hero self=(Hero)checkSelf(l);
			System.Collections.Generic.Dictionary<System.Int32,SkillInfo> v;
			checkType(l,2,out v);
			self.skills=v;			
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());			
			return 0;
		}
	}
	/// <summary>
	/// Getter for the Boolean isMercenary.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_isMercenary(IntPtr l) {
		try {
			Hero self=(Hero)checkSelf(l);
			pushValue(l,self.isMercenary);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Stores a Boolean in isMercenary. It does not call InitFromMercenary.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_isMercenary(IntPtr l) {
		try {
			Hero self=(Hero)checkSelf(l);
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
	/// <summary>
	/// Getter for comboSkillId.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_comboSkillId(IntPtr l) {
		try {
			Hero self=(Hero)checkSelf(l);
			pushValue(l,self.comboSkillId);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Stores an Int32 in comboSkillId.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_comboSkillId(IntPtr l) {
		try {
			Hero self=(Hero)checkSelf(l);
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
	/// <summary>
	/// Getter for comboHeroIds, a list of Int32.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_comboHeroIds(IntPtr l) {
		try {
			Hero self=(Hero)checkSelf(l);
			pushValue(l,self.comboHeroIds);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Converts the assigned value to List&lt;Int32&gt; and assigns it to comboHeroIds.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_comboHeroIds(IntPtr l) {
		try {
			Hero self=(Hero)checkSelf(l);
			System.Collections.Generic.List<System.Int32> v;
			checkType(l,2,out v);
			self.comboHeroIds=v;			
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());			
			return 0;
		}
	}
	/// <summary>
	/// Getter for luaVar, which holds an SLua.LuaTable. With the setter below, a script can attach
	/// a table to a hero and read it back later.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_luaVar(IntPtr l) {
		try {
			Hero self=(Hero)checkSelf(l);
			pushValue(l,self.luaVar);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Converts the assigned value to SLua.LuaTable before storing it in luaVar.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_luaVar(IntPtr l) {
		try {
			Hero self=(Hero)checkSelf(l);
			SLua.LuaTable v;
			checkType(l,2,out v);
			self.luaVar=v;			
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());			
			return 0;
		}
	}
	/// <summary>
	/// Getter for extraBuffList, a list of Int32.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_extraBuffList(IntPtr l) {
		try {
			Hero self=(Hero)checkSelf(l);
			pushValue(l,self.extraBuffList);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Converts the assigned value to List&lt;Int32&gt; and assigns it to extraBuffList.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_extraBuffList(IntPtr l) {
		try {
			Hero self=(Hero)checkSelf(l);
			System.Collections.Generic.List<System.Int32> v;
			checkType(l,2,out v);
			self.extraBuffList=v;			
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());			
			return 0;
		}
	}
	/// <summary>
	/// Getter for extraAnger.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_extraAnger(IntPtr l) {
		try {
			Hero self=(Hero)checkSelf(l);
			pushValue(l,self.extraAnger);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Stores an Int32 in extraAnger directly, bypassing CalcExtraAnger.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_extraAnger(IntPtr l) {
		try {
			Hero self=(Hero)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			self.extraAnger=v;			
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());			
			return 0;
		}
	}
	/// <summary>
	/// Getter for extraDamage.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_extraDamage(IntPtr l) {
		try {
			Hero self=(Hero)checkSelf(l);
			pushValue(l,self.extraDamage);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Stores an Int32 in extraDamage directly, without CalcExtraDam.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_extraDamage(IntPtr l) {
		try {
			Hero self=(Hero)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			self.extraDamage=v;			
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());			
			return 0;
		}
	}
	/// <summary>
	/// Getter for decreaseDamage.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_decreaseDamage(IntPtr l) {
		try {
			Hero self=(Hero)checkSelf(l);
			pushValue(l,self.decreaseDamage);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Stores an Int32 in decreaseDamage directly, without CalcExtraDecrDam.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_decreaseDamage(IntPtr l) {
		try {
			Hero self=(Hero)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			self.decreaseDamage=v;			
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());			
			return 0;
		}
	}
	/// <summary>
	/// Getter for armorPenetration, a Single.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_armorPenetration(IntPtr l) {
		try {
			Hero self=(Hero)checkSelf(l);
			pushValue(l,self.armorPenetration);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// The only setter in this class that converts to System.Single. A Lua number such as 0.1 is
	/// stored as the nearest float, so reading it back gives about 0.10000000149 rather than 0.1.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_armorPenetration(IntPtr l) {
		try {
			Hero self=(Hero)checkSelf(l);
			System.Single v;
			checkType(l,2,out v);
			self.armorPenetration=v;			
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());			
			return 0;
		}
	}
	/// <summary>
	/// Getter for heroStar.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_heroStar(IntPtr l) {
		try {
			Hero self=(Hero)checkSelf(l);
			pushValue(l,self.heroStar);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Stores an Int32 in heroStar.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_heroStar(IntPtr l) {
		try {
			Hero self=(Hero)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			self.heroStar=v;			
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());			
			return 0;
		}
	}
	/// <summary>
	/// Getter for jieExtraAttrList, a list of Hero.JieExtraAttr.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_jieExtraAttrList(IntPtr l) {
		try {
			Hero self=(Hero)checkSelf(l);
			pushValue(l,self.jieExtraAttrList);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Converts the assigned value to List&lt;Hero.JieExtraAttr&gt; and assigns it to
	/// jieExtraAttrList.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_jieExtraAttrList(IntPtr l) {
		try {
			Hero self=(Hero)checkSelf(l);
			System.Collections.Generic.List<Hero.JieExtraAttr> v;
			checkType(l,2,out v);
			self.jieExtraAttrList=v;			
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());			
			return 0;
		}
	}
	/// <summary>
	/// Getter for jiBanExtraAttrList, a list of Hero.JiBanExtraAttr.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_jiBanExtraAttrList(IntPtr l) {
		try {
			Hero self=(Hero)checkSelf(l);
			pushValue(l,self.jiBanExtraAttrList);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Converts the assigned value to List&lt;Hero.JiBanExtraAttr&gt;. The list is replaced as a
	/// whole, separately from SetJiBan and CalcJiBan.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_jiBanExtraAttrList(IntPtr l) {
		try {
			Hero self=(Hero)checkSelf(l);
			System.Collections.Generic.List<Hero.JiBanExtraAttr> v;
			checkType(l,2,out v);
			self.jiBanExtraAttrList=v;			
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());			
			return 0;
		}
	}
	/// <summary>
	/// ornament and medals are both typed Player.medals, but each has its own member and its own
	/// accessor pair.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_ornament(IntPtr l) {
		try {
			Hero self=(Hero)checkSelf(l);
			pushValue(l,self.ornament);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Converts the assigned value to Player.medals and stores it in ornament. medals is not
	/// changed.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_ornament(IntPtr l) {
		try {
			Hero self=(Hero)checkSelf(l);
			Player.medals v;
			checkType(l,2,out v);
			self.ornament=v;			
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());			
			return 0;
		}
	}
	/// <summary>
	/// Getter for medals.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_medals(IntPtr l) {
		try {
			Hero self=(Hero)checkSelf(l);
			pushValue(l,self.medals);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Converts the assigned value to Player.medals and stores it in medals. ornament is not
	/// changed.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_medals(IntPtr l) {
		try {
			Hero self=(Hero)checkSelf(l);
			Player.medals v;
			checkType(l,2,out v);
			self.medals=v;			
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());			
			return 0;
		}
	}
	/// <summary>
	/// Getter for the Boolean isSelfHero.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_isSelfHero(IntPtr l) {
		try {
			Hero self=(Hero)checkSelf(l);
			pushValue(l,self.isSelfHero);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Stores a Boolean in isSelfHero.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_isSelfHero(IntPtr l) {
		try {
			Hero self=(Hero)checkSelf(l);
			System.Boolean v;
			checkType(l,2,out v);
			self.isSelfHero=v;			
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());			
			return 0;
		}
	}
	/// <summary>
	/// Getter for yzlv.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_yzlv(IntPtr l) {
		try {
			Hero self=(Hero)checkSelf(l);
			pushValue(l,self.yzlv);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Stores an Int32 in yzlv, independently of yzexp.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_yzlv(IntPtr l) {
		try {
			Hero self=(Hero)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			self.yzlv=v;			
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());			
			return 0;
		}
	}
	/// <summary>
	/// race has only this getter. reg passes null as its setter, so this binding gives Lua no way
	/// to assign it.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_race(IntPtr l) {
		try {
			Hero self=(Hero)checkSelf(l);
			pushValue(l,self.race);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Getter only, like race: reg registers useAddTalnetType with a null setter.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_useAddTalnetType(IntPtr l) {
		try {
			Hero self=(Hero)checkSelf(l);
			pushValue(l,self.useAddTalnetType);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Getter for Data, typed HeroData.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Data(IntPtr l) {
		try {
			Hero self=(Hero)checkSelf(l);
			pushValue(l,self.Data);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Converts the assigned value to HeroData and assigns it to Data.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_Data(IntPtr l) {
		try {
			Hero self=(Hero)checkSelf(l);
			HeroData v;
			checkType(l,2,out v);
			self.Data=v;			
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());			
			return 0;
		}
	}
	/// <summary>
	/// Getter for POSITION.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_POSITION(IntPtr l) {
		try {
			Hero self=(Hero)checkSelf(l);
			pushValue(l,self.POSITION);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Stores an Int32 in POSITION.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_POSITION(IntPtr l) {
		try {
			Hero self=(Hero)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			self.POSITION=v;			
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());			
			return 0;
		}
	}
	/// <summary>
	/// Getter for ID.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_ID(IntPtr l) {
		try {
			Hero self=(Hero)checkSelf(l);
			pushValue(l,self.ID);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Stores an Int32 in ID. Nothing here checks it against any other Hero member.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_ID(IntPtr l) {
		try {
			Hero self=(Hero)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			self.ID=v;			
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());			
			return 0;
		}
	}
	/// <summary>
	/// Getter only: reg registers SoulID with a null setter.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_SoulID(IntPtr l) {
		try {
			Hero self=(Hero)checkSelf(l);
			pushValue(l,self.SoulID);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Getter for the string MODEL.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_MODEL(IntPtr l) {
		try {
			Hero self=(Hero)checkSelf(l);
			pushValue(l,self.MODEL);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Converts the assigned value to System.String and stores it in MODEL.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_MODEL(IntPtr l) {
		try {
			Hero self=(Hero)checkSelf(l);
			System.String v;
			checkType(l,2,out v);
			self.MODEL=v;			
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());			
			return 0;
		}
	}
	/// <summary>
	/// Getter for LV.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_LV(IntPtr l) {
		try {
			Hero self=(Hero)checkSelf(l);
			pushValue(l,self.LV);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Stores an Int32 in LV. No Calc method is called here, so derived values such as MaxHp are
	/// not recomputed by this setter.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_LV(IntPtr l) {
		try {
			Hero self=(Hero)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			self.LV=v;			
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());			
			return 0;
		}
	}
	/// <summary>
	/// Getter for the string NAME.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_NAME(IntPtr l) {
		try {
			Hero self=(Hero)checkSelf(l);
			pushValue(l,self.NAME);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Converts the assigned value to System.String and stores it in NAME.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_NAME(IntPtr l) {
		try {
			Hero self=(Hero)checkSelf(l);
			System.String v;
			checkType(l,2,out v);
			self.NAME=v;			
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());			
			return 0;
		}
	}
	/// <summary>
	/// Getter for ATTRIBUTE.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_ATTRIBUTE(IntPtr l) {
		try {
			Hero self=(Hero)checkSelf(l);
			pushValue(l,self.ATTRIBUTE);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Stores an Int32 in ATTRIBUTE.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_ATTRIBUTE(IntPtr l) {
		try {
			Hero self=(Hero)checkSelf(l);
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
	/// <summary>
	/// Getter only: AttriValue has no setter registered in reg.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_AttriValue(IntPtr l) {
		try {
			Hero self=(Hero)checkSelf(l);
			pushValue(l,self.AttriValue);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Getter only: ShowAttriValue has no setter registered in reg.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_ShowAttriValue(IntPtr l) {
		try {
			Hero self=(Hero)checkSelf(l);
			pushValue(l,self.ShowAttriValue);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Getter only: PROTYPE has no setter registered in reg.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_PROTYPE(IntPtr l) {
		try {
			Hero self=(Hero)checkSelf(l);
			pushValue(l,self.PROTYPE);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Getter for STRENGTHENID.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_STRENGTHENID(IntPtr l) {
		try {
			Hero self=(Hero)checkSelf(l);
			pushValue(l,self.STRENGTHENID);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Stores an Int32 in STRENGTHENID.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_STRENGTHENID(IntPtr l) {
		try {
			Hero self=(Hero)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			self.STRENGTHENID=v;			
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());			
			return 0;
		}
	}
	/// <summary>
	/// Getter for TOTALCOMBAT.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_TOTALCOMBAT(IntPtr l) {
		try {
			Hero self=(Hero)checkSelf(l);
			pushValue(l,self.TOTALCOMBAT);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Stores an Int32 in TOTALCOMBAT. It is separate from fightValue, which has its own setter.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_TOTALCOMBAT(IntPtr l) {
		try {
			Hero self=(Hero)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			self.TOTALCOMBAT=v;			
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());			
			return 0;
		}
	}
	/// <summary>
	/// Getter for QUALITY.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_QUALITY(IntPtr l) {
		try {
			Hero self=(Hero)checkSelf(l);
			pushValue(l,self.QUALITY);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Stores an Int32 in QUALITY.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_QUALITY(IntPtr l) {
		try {
			Hero self=(Hero)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			self.QUALITY=v;			
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());			
			return 0;
		}
	}
	/// <summary>
	/// Getter for EXP.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_EXP(IntPtr l) {
		try {
			Hero self=(Hero)checkSelf(l);
			pushValue(l,self.EXP);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Stores an Int32 in EXP with no comparison against MAXEXP, which Lua can only read.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_EXP(IntPtr l) {
		try {
			Hero self=(Hero)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			self.EXP=v;			
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());			
			return 0;
		}
	}
	/// <summary>
	/// Getter for MaxHp.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_MaxHp(IntPtr l) {
		try {
			Hero self=(Hero)checkSelf(l);
			pushValue(l,self.MaxHp);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Stores an Int32 in MaxHp. HP is left unchanged.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_MaxHp(IntPtr l) {
		try {
			Hero self=(Hero)checkSelf(l);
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
	/// <summary>
	/// Getter for HP.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_HP(IntPtr l) {
		try {
			Hero self=(Hero)checkSelf(l);
			pushValue(l,self.HP);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// HP and MaxHp are set independently. This setter stores the value as given, with no
	/// comparison against MaxHp.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_HP(IntPtr l) {
		try {
			Hero self=(Hero)checkSelf(l);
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
	/// <summary>
	/// Getter for ATK.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_ATK(IntPtr l) {
		try {
			Hero self=(Hero)checkSelf(l);
			pushValue(l,self.ATK);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Stores an Int32 in ATK. ATKSHOW has no setter, so it is not set from here.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_ATK(IntPtr l) {
		try {
			Hero self=(Hero)checkSelf(l);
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
	/// <summary>
	/// Getter only: ATKSHOW has no setter registered in reg.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_ATKSHOW(IntPtr l) {
		try {
			Hero self=(Hero)checkSelf(l);
			pushValue(l,self.ATKSHOW);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Getter for AS.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_AS(IntPtr l) {
		try {
			Hero self=(Hero)checkSelf(l);
			pushValue(l,self.AS);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Stores an Int32 in AS directly, without CalcAS.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_AS(IntPtr l) {
		try {
			Hero self=(Hero)checkSelf(l);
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
	/// <summary>
	/// Getter for DEF.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_DEF(IntPtr l) {
		try {
			Hero self=(Hero)checkSelf(l);
			pushValue(l,self.DEF);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Stores an Int32 in DEF directly, without CalcDef.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_DEF(IntPtr l) {
		try {
			Hero self=(Hero)checkSelf(l);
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
	/// <summary>
	/// Getter only: MAXEXP has no setter registered in reg.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_MAXEXP(IntPtr l) {
		try {
			Hero self=(Hero)checkSelf(l);
			pushValue(l,self.MAXEXP);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Getter for WIS.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_WIS(IntPtr l) {
		try {
			Hero self=(Hero)checkSelf(l);
			pushValue(l,self.WIS);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Stores an Int32 in WIS.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_WIS(IntPtr l) {
		try {
			Hero self=(Hero)checkSelf(l);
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
	/// <summary>
	/// Getter for HITR.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_HITR(IntPtr l) {
		try {
			Hero self=(Hero)checkSelf(l);
			pushValue(l,self.HITR);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Stores an Int32 in HITR.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_HITR(IntPtr l) {
		try {
			Hero self=(Hero)checkSelf(l);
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
	/// <summary>
	/// Getter for AVD.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_AVD(IntPtr l) {
		try {
			Hero self=(Hero)checkSelf(l);
			pushValue(l,self.AVD);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Stores an Int32 in AVD.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_AVD(IntPtr l) {
		try {
			Hero self=(Hero)checkSelf(l);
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
	/// <summary>
	/// Getter for CRI.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_CRI(IntPtr l) {
		try {
			Hero self=(Hero)checkSelf(l);
			pushValue(l,self.CRI);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Stores an Int32 in CRI directly, without CalcCRI.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_CRI(IntPtr l) {
		try {
			Hero self=(Hero)checkSelf(l);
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
	/// <summary>
	/// Registration order matters. getTypeTable opens the table named Hero that the addMember calls
	/// fill, and createTypeMetatable must come last to finish that table.
	/// </summary>
	static public void reg(IntPtr l) {
		getTypeTable(l,"Hero");
		// Method wrappers are registered as delegates, and the name Lua uses comes from the
		// delegate's method.
		addMember(l,CalcJiBan);
		addMember(l,SetJiBan);
		addMember(l,GetJiBanByID);
		addMember(l,CalcMaxHp);
		addMember(l,CalcAtk);
		addMember(l,CalcShowAtk);
		addMember(l,CalcDef);
		addMember(l,CalcAS);
		addMember(l,CalcCRI);
		addMember(l,CalcExtraBuff);
		addMember(l,CalcShiPinExtraValue);
		addMember(l,CalcExtraAnger);
		addMember(l,CalcExtraDam);
		addMember(l,CalcAttrtibute);
		addMember(l,CalcExtraDecrDam);
		addMember(l,CalcExtraArmorPenetration);
		addMember(l,GetSkillShowAddition);
		addMember(l,GetSkillAddition);
		addMember(l,CalcAtti);
		addMember(l,InitSkills);
		addMember(l,GetHeroDesc);
		addMember(l,GetFightCapacity);
		addMember(l,initEquipsPos);
		// One entry covers all three GetAutoUpdateEquitItemMoney overloads, because the wrapper
		// dispatches on the arguments itself.
		addMember(l,GetAutoUpdateEquitItemMoney);
		addMember(l,GetAutoEquitItemJingJieMoney);
		addMember(l,GetEquipItemId);
		addMember(l,GetEquipItem);
		addMember(l,CheckEquitItemCanLvUpWithOuttipsEquitLimitLV);
		addMember(l,CheckEquitItemCanLvUp);
		addMember(l,GetHeroElement);
		addMember(l,ParseUpdatEquipJsonString);
		addMember(l,CheckEquipItemLvEqualHeroLvByType);
		addMember(l,CheckEquipItemLvEqualHeroLv);
		addMember(l,CheckEquipItemLvMax);
		addMember(l,CheckNeedAutoUpdateAllEquip);
		addMember(l,UpdateEquipDengji);
		addMember(l,CalcEquitAttrubute);
		addMember(l,CalcEquitAttrubuteShow);
		addMember(l,GetAllSkillTotalLv);
		addMember(l,GetAllEquipAttackShowValue);
		addMember(l,GetAllEquipShowValue);
		addMember(l,IsPet);
		addMember(l,GetTypeISStrength);
		addMember(l,ParseShiPing);
		addMember(l,NotifySkillCanAdd);
		addMember(l,CanAddSkill);
		addMember(l,InitFromMercenary);
		addMember(l,InitFromJson);
		addMember(l,GetEquipItemById);
		addMember(l,GetQBGIconName);
		addMember(l,GetTalentLvBySkillId);
		addMember(l,ClearnTalentList);
		addMember(l,GetTalentListCount);
		addMember(l,GetTalentList);
		// Registered alongside the instance wrappers, though it reads no hero from the stack.
		addMember(l,CalcExtraAttr_s);
		// Properties are registered by name with a getter, a setter and true for an instance
		// member. The string is the field name Lua code uses, as in hero.listEquips.
		addMember(l,"listEquips",get_listEquips,set_listEquips,true);
		addMember(l,"islive",get_islive,set_islive,true);
		addMember(l,"yzexp",get_yzexp,set_yzexp,true);
		addMember(l,"fightValue",get_fightValue,set_fightValue,true);
		addMember(l,"reqSkillQueue",get_reqSkillQueue,set_reqSkillQueue,true);
		addMember(l,"skills",get_skills,set_skills,true);
		addMember(l,"isMercenary",get_isMercenary,set_isMercenary,true);
		addMember(l,"comboSkillId",get_comboSkillId,set_comboSkillId,true);
		addMember(l,"comboHeroIds",get_comboHeroIds,set_comboHeroIds,true);
		addMember(l,"luaVar",get_luaVar,set_luaVar,true);
		addMember(l,"extraBuffList",get_extraBuffList,set_extraBuffList,true);
		addMember(l,"extraAnger",get_extraAnger,set_extraAnger,true);
		addMember(l,"extraDamage",get_extraDamage,set_extraDamage,true);
		addMember(l,"decreaseDamage",get_decreaseDamage,set_decreaseDamage,true);
		addMember(l,"armorPenetration",get_armorPenetration,set_armorPenetration,true);
		addMember(l,"heroStar",get_heroStar,set_heroStar,true);
		addMember(l,"jieExtraAttrList",get_jieExtraAttrList,set_jieExtraAttrList,true);
		addMember(l,"jiBanExtraAttrList",get_jiBanExtraAttrList,set_jiBanExtraAttrList,true);
		addMember(l,"ornament",get_ornament,set_ornament,true);
		addMember(l,"medals",get_medals,set_medals,true);
		addMember(l,"isSelfHero",get_isSelfHero,set_isSelfHero,true);
		addMember(l,"yzlv",get_yzlv,set_yzlv,true);
		// A null setter leaves race without a write accessor. The same holds for useAddTalnetType,
		// SoulID, AttriValue, ShowAttriValue, PROTYPE, ATKSHOW and MAXEXP below.
		addMember(l,"race",get_race,null,true);
		addMember(l,"useAddTalnetType",get_useAddTalnetType,null,true);
		addMember(l,"Data",get_Data,set_Data,true);
		addMember(l,"POSITION",get_POSITION,set_POSITION,true);
		addMember(l,"ID",get_ID,set_ID,true);
		addMember(l,"SoulID",get_SoulID,null,true);
		addMember(l,"MODEL",get_MODEL,set_MODEL,true);
		addMember(l,"LV",get_LV,set_LV,true);
		addMember(l,"NAME",get_NAME,set_NAME,true);
		addMember(l,"ATTRIBUTE",get_ATTRIBUTE,set_ATTRIBUTE,true);
		addMember(l,"AttriValue",get_AttriValue,null,true);
		addMember(l,"ShowAttriValue",get_ShowAttriValue,null,true);
		addMember(l,"PROTYPE",get_PROTYPE,null,true);
		addMember(l,"STRENGTHENID",get_STRENGTHENID,set_STRENGTHENID,true);
		addMember(l,"TOTALCOMBAT",get_TOTALCOMBAT,set_TOTALCOMBAT,true);
		addMember(l,"QUALITY",get_QUALITY,set_QUALITY,true);
		addMember(l,"EXP",get_EXP,set_EXP,true);
		addMember(l,"MaxHp",get_MaxHp,set_MaxHp,true);
		addMember(l,"HP",get_HP,set_HP,true);
		addMember(l,"ATK",get_ATK,set_ATK,true);
		addMember(l,"ATKSHOW",get_ATKSHOW,null,true);
		addMember(l,"AS",get_AS,set_AS,true);
		addMember(l,"DEF",get_DEF,set_DEF,true);
		addMember(l,"MAXEXP",get_MAXEXP,null,true);
		addMember(l,"WIS",get_WIS,set_WIS,true);
		addMember(l,"HITR",get_HITR,set_HITR,true);
		addMember(l,"AVD",get_AVD,set_AVD,true);
		addMember(l,"CRI",get_CRI,set_CRI,true);
		// Must stay last: it completes the type table opened by getTypeTable, ties it to
		// typeof(Hero), and attaches constructor for creating new instances.
		createTypeMetatable(l,constructor, typeof(Hero));
	}
}

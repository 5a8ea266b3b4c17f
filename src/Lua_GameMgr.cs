/*
 * Exposes GameMgr's static methods and static fields to Lua scripts through SLua. Each function
 * here reads its arguments off the Lua stack at l, calls or reads GameMgr, and pushes any result.
 * It then returns the number of values it pushed. Methods take their arguments from slot 1 upward,
 * while property setters take the assigned value from slot 2. Nothing here is visible to Lua until
 * reg runs: it fills the GameMgr type table with every function and property, then installs the
 * metatable and constructor.
 */
using System;
using LuaInterface;
using SLua;
using System.Collections.Generic;
/// <summary>
/// Holds no state of its own. Every value it touches lives in GameMgr's static fields, so reads and
/// writes from Lua and from C# see the same storage.
/// </summary>
public class Lua_GameMgr : LuaObject {
	/// <summary>
	/// The attribute lets the static method be handed to native Lua as a callback, which
	/// ahead-of-time builds such as IL2CPP require. Every exported function in this class carries
	/// it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		// Each exported function wraps its body in the same try/catch, so any exception becomes a
		// Lua error whose message is the exception's full text, including the C# stack trace.
		try {
			GameMgr o;
			// Any arguments Lua passed are ignored. The single value pushed back is a new GameMgr
			// made with its parameterless constructor.
			o=new GameMgr();
			pushValue(l,o);
			return 1;
		}
		catch(Exception e) {
			// luaL_error raises the error inside Lua and does not return to this code in standard
			// Lua. The return 0 that follows only meets C#'s rule that every path returns a value.
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Static methods carry the _s suffix and read their first argument from slot 1, because no
	/// instance is passed ahead of them.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SetSelLevelId_s(IntPtr l) {
		try {
			FightHarder a1;
			// The first argument is read from its integer form into the FightHarder enum. A
			// missing or wrongly typed argument ends the call with a Lua error before GameMgr is
			// touched.
			checkEnum(l,1,out a1);
			System.Int32 a2;
			checkType(l,2,out a2);
			// Both values go to SetSelLevelId in the order Lua passed them. Lua gets no result
			// back, which is why the function returns 0.
			GameMgr.SetSelLevelId(a1,a2);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetSelLevelId_s(IntPtr l) {
		try {
			FightHarder a1;
			checkEnum(l,1,out a1);
			// GetSelLevelId and GetGoLevelId below both take a FightHarder and push exactly one
			// value. pushValue picks the Lua representation from the returned value's C# type.
			var ret=GameMgr.GetSelLevelId(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetGoLevelId_s(IntPtr l) {
		try {
			FightHarder a1;
			checkEnum(l,1,out a1);
			var ret=GameMgr.GetGoLevelId(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Go_s(IntPtr l) {
		try {
			// Go has three C# overloads, so the number of Lua arguments, and for three arguments
			// their types, choose one at run time.
			int count = LuaDLL.lua_gettop(l);
			// Exactly two arguments go straight to the two-parameter overload without a type
			// match. The enum and Int32 reads still reject values that cannot be converted.
			if(count==2){
				GameMgr.GoType a1;
				checkEnum(l,1,out a1);
				System.Int32 a2;
				checkType(l,2,out a2);
				GameMgr.Go(a1,a2);
				return 0;
			}
			else if(matchType(l,count,1,typeof(GameMgr.GoType),typeof(System.Int32),typeof(System.Int32))){
				GameMgr.GoType a1;
				checkEnum(l,1,out a1);
				System.Int32 a2;
				checkType(l,2,out a2);
				System.Int32 a3;
				checkType(l,3,out a3);
				GameMgr.Go(a1,a2,a3);
				return 0;
			}
			else if(matchType(l,count,1,typeof(GameMgr.GoType),typeof(System.Int32),typeof(UnityEngine.GameObject))){
				GameMgr.GoType a1;
				checkEnum(l,1,out a1);
				System.Int32 a2;
				checkType(l,2,out a2);
				UnityEngine.GameObject a3;
				checkType(l,3,out a3);
				GameMgr.Go(a1,a2,a3);
				return 0;
			}
			// Any other shape ends here, for example one or four arguments, or a third argument
			// matching neither branch. Lua sees the fixed message rather than an exception text.
			LuaDLL.luaL_error(l, "No matched override function to call");
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int IsPassLevel_s(IntPtr l) {
		try {
			FightHarder a1;
			checkEnum(l,1,out a1);
			System.Int32 a2;
			checkType(l,2,out a2);
			// The result of IsPassLevel for the given difficulty and level id is pushed as one
			// value.
			var ret=GameMgr.IsPassLevel(a1,a2);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int InitStarRewards_s(IntPtr l) {
		try {
			LitJson.JsonData a1;
			// The single argument must convert to LitJson.JsonData, so Lua has to pass a JsonData
			// object rather than build the data itself.
			checkType(l,1,out a1);
			GameMgr.InitStarRewards(a1);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SetStarRewards_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			System.Int32 a2;
			checkType(l,2,out a2);
			System.Int32 a3;
			checkType(l,3,out a3);
			// All three Int32 values are forwarded in Lua's order. The two methods that follow
			// take two Int32 values each and otherwise follow the same path.
			GameMgr.SetStarRewards(a1,a2,a3);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SetStarReward1_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			System.Int32 a2;
			checkType(l,2,out a2);
			GameMgr.SetStarReward1(a1,a2);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SetStarReward2_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			System.Int32 a2;
			checkType(l,2,out a2);
			GameMgr.SetStarReward2(a1,a2);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetStarRewards_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			// One Int32 key goes in and GetStarRewards' result comes back as one pushed value.
			var ret=GameMgr.GetStarRewards(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int CheckPower_s(IntPtr l) {
		try {
			// Unlike Go, CheckPower's overloads are told apart only by argument count. One
			// argument selects CheckPower(int), and three select CheckPower(int, int,
			// FightHarder).
			int count = LuaDLL.lua_gettop(l);
			if(count==1){
				System.Int32 a1;
				checkType(l,1,out a1);
				var ret=GameMgr.CheckPower(a1);
				pushValue(l,ret);
				return 1;
			}
			else if(count==3){
				System.Int32 a1;
				checkType(l,1,out a1);
				System.Int32 a2;
				checkType(l,2,out a2);
				FightHarder a3;
				checkEnum(l,3,out a3);
				var ret=GameMgr.CheckPower(a1,a2,a3);
				pushValue(l,ret);
				return 1;
			}
			// Two arguments, or any count other than one or three, reach this error even if the
			// values themselves are valid.
			LuaDLL.luaL_error(l, "No matched override function to call");
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int LoadLevel_s(IntPtr l) {
		try {
			System.String a1;
			// Slot 1 is read as a string and slot 2 as a Boolean, and both reach GameMgr.LoadLevel
			// unchanged. Nothing is pushed back.
			checkType(l,1,out a1);
			System.Boolean a2;
			checkType(l,2,out a2);
			GameMgr.LoadLevel(a1,a2);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SetAlreadyOpenUi_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			// A single Int32 is forwarded and nothing is returned to Lua.
			GameMgr.SetAlreadyOpenUi(a1);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_isFuDanOver(IntPtr l) {
		try {
			pushValue(l,GameMgr.isFuDanOver);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_isFuDanOver(IntPtr l) {
		try {
			System.Boolean v;
			// Property setters read the new value from slot 2 and leave slot 1 unread. Calling one
			// with the value in slot 1 fails the conversion.
			checkType(l,2,out v);
			GameMgr.isFuDanOver=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_isSmallBattle(IntPtr l) {
		try {
			pushValue(l,GameMgr.isSmallBattle);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_isSmallBattle(IntPtr l) {
		try {
			System.Boolean v;
			checkType(l,2,out v);
			// The flag is stored exactly as given. No other GameMgr field is checked or updated
			// together with it, so keeping related flags consistent is left to the caller.
			GameMgr.isSmallBattle=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_isInGame(IntPtr l) {
		try {
			pushValue(l,GameMgr.isInGame);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_isInGame(IntPtr l) {
		try {
			System.Boolean v;
			checkType(l,2,out v);
			GameMgr.isInGame=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_isLogin(IntPtr l) {
		try {
			// isLogin, like the other Boolean fields here, is read live on every access. Lua never
			// caches it.
			pushValue(l,GameMgr.isLogin);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_isLogin(IntPtr l) {
		try {
			System.Boolean v;
			checkType(l,2,out v);
			GameMgr.isLogin=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_SendAllFigthValue(IntPtr l) {
		try {
			pushValue(l,GameMgr.SendAllFigthValue);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_SendAllFigthValue(IntPtr l) {
		try {
			System.Boolean v;
			checkType(l,2,out v);
			GameMgr.SendAllFigthValue=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_showTongGuanLevel(IntPtr l) {
		try {
			pushValue(l,GameMgr.showTongGuanLevel);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_showTongGuanLevel(IntPtr l) {
		try {
			System.Boolean v;
			checkType(l,2,out v);
			GameMgr.showTongGuanLevel=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_blackMarkWin(IntPtr l) {
		try {
			// blackMarkWin and blackMarkLost are plain Int32 fields. No range or sign check is
			// made on either read or write.
			pushValue(l,GameMgr.blackMarkWin);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_blackMarkWin(IntPtr l) {
		try {
			System.Int32 v;
			checkType(l,2,out v);
			GameMgr.blackMarkWin=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_blackMarkLost(IntPtr l) {
		try {
			pushValue(l,GameMgr.blackMarkLost);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_blackMarkLost(IntPtr l) {
		try {
			System.Int32 v;
			checkType(l,2,out v);
			GameMgr.blackMarkLost=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_blackMarkTickType(IntPtr l) {
		try {
			// Enum-typed fields cross to Lua as their integer value, which is why the field is
			// cast to int before pushEnum.
			pushEnum(l,(int)GameMgr.blackMarkTickType);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_blackMarkTickType(IntPtr l) {
		try {
			GameMgr.blackMarkTickTypeEnum v;
			// checkEnum turns the number from Lua back into blackMarkTickTypeEnum, and the result
			// is assigned as read. The other enum setters below use the same pair.
			checkEnum(l,2,out v);
			GameMgr.blackMarkTickType=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_checkinVersion(IntPtr l) {
		try {
			pushValue(l,GameMgr.checkinVersion);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_checkinVersion(IntPtr l) {
		try {
			System.Int32 v;
			checkType(l,2,out v);
			GameMgr.checkinVersion=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_GamePlayer(IntPtr l) {
		try {
			// The Player reference held by GameMgr is pushed, so Lua works on the same object C#
			// holds rather than on a separate snapshot.
			pushValue(l,GameMgr.GamePlayer);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_GamePlayer(IntPtr l) {
		try {
			Player v;
			checkType(l,2,out v);
			// Assignment replaces the reference itself. Fields are not copied into the previous
			// Player, so code still holding the old object keeps seeing its old values.
			GameMgr.GamePlayer=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_canChooseSever(IntPtr l) {
		try {
			pushValue(l,GameMgr.canChooseSever);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_canChooseSever(IntPtr l) {
		try {
			System.Boolean v;
			checkType(l,2,out v);
			GameMgr.canChooseSever=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_deviceId(IntPtr l) {
		try {
			pushValue(l,GameMgr.deviceId);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_deviceId(IntPtr l) {
		try {
			System.String v;
			// The string from Lua replaces deviceId as a whole.
			checkType(l,2,out v);
			GameMgr.deviceId=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_hardType(IntPtr l) {
		try {
			// hardType uses the same FightHarder enum that SetSelLevelId, IsPassLevel and the
			// three-argument CheckPower take.
			pushEnum(l,(int)GameMgr.hardType);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_hardType(IntPtr l) {
		try {
			FightHarder v;
			checkEnum(l,2,out v);
			GameMgr.hardType=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_playerPvpId(IntPtr l) {
		try {
			pushValue(l,GameMgr.playerPvpId);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_playerPvpId(IntPtr l) {
		try {
			System.Int32 v;
			checkType(l,2,out v);
			GameMgr.playerPvpId=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_levelInfos(IntPtr l) {
		try {
			// The Dictionary object itself is pushed. Whether Lua sees later C# changes to it
			// depends on that object being passed by reference.
			pushValue(l,GameMgr.levelInfos);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_levelInfos(IntPtr l) {
		try {
			System.Collections.Generic.Dictionary<System.Int32,GameMgr.Level> v;
			checkType(l,2,out v);
			// The whole dictionary is swapped in one assignment. Any code that kept the previous
			// dictionary goes on reading the previous entries.
			GameMgr.levelInfos=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_QianChengAssistNum(IntPtr l) {
		try {
			pushValue(l,GameMgr.QianChengAssistNum);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_QianChengAssistNum(IntPtr l) {
		try {
			System.Int32 v;
			checkType(l,2,out v);
			GameMgr.QianChengAssistNum=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_QianChengSelectBuff(IntPtr l) {
		try {
			pushValue(l,GameMgr.QianChengSelectBuff);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_QianChengSelectBuff(IntPtr l) {
		try {
			System.Collections.Generic.List<System.Int32> v;
			checkType(l,2,out v);
			// The List<int> is replaced, not edited in place. Lua must supply a complete list,
			// because existing items are not merged.
			GameMgr.QianChengSelectBuff=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_BlackShopBuffList(IntPtr l) {
		try {
			pushValue(l,GameMgr.BlackShopBuffList);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_BlackShopBuffList(IntPtr l) {
		try {
			System.Collections.Generic.List<System.Int32> v;
			checkType(l,2,out v);
			// BlackShopBuffList follows the same whole-list replacement as the list above.
			GameMgr.BlackShopBuffList=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_easySelLevelId(IntPtr l) {
		try {
			pushValue(l,GameMgr.easySelLevelId);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_easySelLevelId(IntPtr l) {
		try {
			System.Int32 v;
			checkType(l,2,out v);
			// easySelLevelId, fubenSelLevelId and hardSelLevelId are separate Int32 fields.
			// Setting one here does not touch the others.
			GameMgr.easySelLevelId=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_fubenSelLevelId(IntPtr l) {
		try {
			pushValue(l,GameMgr.fubenSelLevelId);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_fubenSelLevelId(IntPtr l) {
		try {
			System.Int32 v;
			checkType(l,2,out v);
			GameMgr.fubenSelLevelId=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_gameData(IntPtr l) {
		try {
			pushValue(l,GameMgr.gameData);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_gameData(IntPtr l) {
		try {
			GameMgr.GameData v;
			checkType(l,2,out v);
			// A GameMgr.GameData value from Lua replaces gameData outright.
			GameMgr.gameData=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_s_fightType(IntPtr l) {
		try {
			// The FightType field is pushed as its integer value.
			pushEnum(l,(int)GameMgr.s_fightType);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_s_fightType(IntPtr l) {
		try {
			FightType v;
			checkEnum(l,2,out v);
			GameMgr.s_fightType=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_s_fightEggId(IntPtr l) {
		try {
			pushValue(l,GameMgr.s_fightEggId);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_s_fightEggId(IntPtr l) {
		try {
			System.Int32 v;
			checkType(l,2,out v);
			// The egg id, player UID and time fields below are independent Int32 fields. Setting
			// one does not set the others, so Lua must write each one it needs.
			GameMgr.s_fightEggId=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_s_fightEggPlayerUID(IntPtr l) {
		try {
			pushValue(l,GameMgr.s_fightEggPlayerUID);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_s_fightEggPlayerUID(IntPtr l) {
		try {
			System.Int32 v;
			checkType(l,2,out v);
			GameMgr.s_fightEggPlayerUID=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_s_fightEggTime(IntPtr l) {
		try {
			pushValue(l,GameMgr.s_fightEggTime);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_s_fightEggTime(IntPtr l) {
		try {
			System.Int32 v;
			checkType(l,2,out v);
			GameMgr.s_fightEggTime=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_globalObj(IntPtr l) {
		try {
			pushValue(l,GameMgr.globalObj);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_globalObj(IntPtr l) {
		try {
			UnityEngine.GameObject v;
			// The GameObject converted from slot 2 becomes the shared globalObj seen by all C#
			// code reading GameMgr.globalObj.
			checkType(l,2,out v);
			GameMgr.globalObj=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_global(IntPtr l) {
		try {
			// The @ prefix lets the contextual keyword global serve as an ordinary identifier. Lua
			// reaches the field simply as global, the name given in reg.
			pushValue(l,GameMgr.@global);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_global(IntPtr l) {
		try {
			Global v;
			checkType(l,2,out v);
			// The Global value from Lua replaces GameMgr.@global.
			GameMgr.@global=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_mainUI(IntPtr l) {
		try {
			pushValue(l,GameMgr.mainUI);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_mainUI(IntPtr l) {
		try {
			UnityEngine.GameObject v;
			checkType(l,2,out v);
			GameMgr.mainUI=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_showShopTime(IntPtr l) {
		try {
			pushValue(l,GameMgr.showShopTime);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_showShopTime(IntPtr l) {
		try {
			System.Int32 v;
			checkType(l,2,out v);
			// showShopTime is an Int32, while shoptimes below is a List<int> replaced as a whole.
			GameMgr.showShopTime=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_shoptimes(IntPtr l) {
		try {
			pushValue(l,GameMgr.shoptimes);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_shoptimes(IntPtr l) {
		try {
			System.Collections.Generic.List<System.Int32> v;
			checkType(l,2,out v);
			GameMgr.shoptimes=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_m_powerinfor(IntPtr l) {
		try {
			pushValue(l,GameMgr.m_powerinfor);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_m_powerinfor(IntPtr l) {
		try {
			PowerInfor v;
			checkType(l,2,out v);
			// A PowerInfor value converted from slot 2 replaces m_powerinfor.
			GameMgr.m_powerinfor=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_SuiPianGoCurrentId(IntPtr l) {
		try {
			pushValue(l,GameMgr.SuiPianGoCurrentId);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_SuiPianGoCurrentId(IntPtr l) {
		try {
			System.Int32 v;
			checkType(l,2,out v);
			GameMgr.SuiPianGoCurrentId=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_rightArrow(IntPtr l) {
		try {
			pushValue(l,GameMgr.rightArrow);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_rightArrow(IntPtr l) {
		try {
			System.String v;
			checkType(l,2,out v);
			// rightArrow is a string field, stored exactly as Lua passes it.
			GameMgr.rightArrow=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_GameShop(IntPtr l) {
		try {
			// GameShop crosses to Lua as the integer value of ShopType.
			pushEnum(l,(int)GameMgr.GameShop);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_GameShop(IntPtr l) {
		try {
			ShopType v;
			checkEnum(l,2,out v);
			GameMgr.GameShop=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_GameSoundState(IntPtr l) {
		try {
			pushValue(l,GameMgr.GameSoundState);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_GameSoundState(IntPtr l) {
		try {
			System.Boolean v;
			checkType(l,2,out v);
			GameMgr.GameSoundState=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_GameObjectUIDic(IntPtr l) {
		try {
			// The dictionary pushed here maps OpenUI enum values to GameObjects.
			pushValue(l,GameMgr.GameObjectUIDic);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_GameObjectUIDic(IntPtr l) {
		try {
			System.Collections.Generic.Dictionary<OpenUI,UnityEngine.GameObject> v;
			checkType(l,2,out v);
			// Replacing the map drops every entry of the previous one from GameMgr's view.
			GameMgr.GameObjectUIDic=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_IsHaveEveryDayActivity(IntPtr l) {
		try {
			pushValue(l,GameMgr.IsHaveEveryDayActivity);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_IsHaveEveryDayActivity(IntPtr l) {
		try {
			System.Boolean v;
			checkType(l,2,out v);
			GameMgr.IsHaveEveryDayActivity=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_useTouch(IntPtr l) {
		try {
			pushValue(l,GameMgr.useTouch);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_useTouch(IntPtr l) {
		try {
			System.Boolean v;
			checkType(l,2,out v);
			GameMgr.useTouch=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_BombActivity(IntPtr l) {
		try {
			pushValue(l,GameMgr.BombActivity);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_BombActivity(IntPtr l) {
		try {
			System.Int32 v;
			checkType(l,2,out v);
			// BombActivity is an Int32 field, unlike the Boolean flags around it.
			GameMgr.BombActivity=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_TeachOpenMainBagUi(IntPtr l) {
		try {
			pushValue(l,GameMgr.TeachOpenMainBagUi);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_TeachOpenMainBagUi(IntPtr l) {
		try {
			System.Boolean v;
			checkType(l,2,out v);
			GameMgr.TeachOpenMainBagUi=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_FightOpenUi(IntPtr l) {
		try {
			// FightOpenUi and EveryDayOpenUi both use the OpenUI enum, the same type used as keys
			// in GameObjectUIDic.
			pushEnum(l,(int)GameMgr.FightOpenUi);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_FightOpenUi(IntPtr l) {
		try {
			OpenUI v;
			checkEnum(l,2,out v);
			GameMgr.FightOpenUi=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_ArenaRefresh(IntPtr l) {
		try {
			pushValue(l,GameMgr.ArenaRefresh);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_ArenaRefresh(IntPtr l) {
		try {
			System.Int32 v;
			checkType(l,2,out v);
			GameMgr.ArenaRefresh=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_goType(IntPtr l) {
		try {
			// goType holds the same GameMgr.GoType enum that Go takes as its first argument.
			pushEnum(l,(int)GameMgr.goType);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_goType(IntPtr l) {
		try {
			GameMgr.GoType v;
			checkEnum(l,2,out v);
			GameMgr.goType=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_goLevelId(IntPtr l) {
		try {
			pushValue(l,GameMgr.goLevelId);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_goLevelId(IntPtr l) {
		try {
			System.Int32 v;
			checkType(l,2,out v);
			// The level id fields goLevelId, goEasyLevelId, goHardLevelId and goFubenId are
			// written independently. No setter here keeps them in step with goType.
			GameMgr.goLevelId=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_goEasyLevelId(IntPtr l) {
		try {
			pushValue(l,GameMgr.goEasyLevelId);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_goEasyLevelId(IntPtr l) {
		try {
			System.Int32 v;
			checkType(l,2,out v);
			GameMgr.goEasyLevelId=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_goHardLevelId(IntPtr l) {
		try {
			pushValue(l,GameMgr.goHardLevelId);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_goHardLevelId(IntPtr l) {
		try {
			System.Int32 v;
			checkType(l,2,out v);
			GameMgr.goHardLevelId=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_goFubenId(IntPtr l) {
		try {
			pushValue(l,GameMgr.goFubenId);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_goFubenId(IntPtr l) {
		try {
			System.Int32 v;
			checkType(l,2,out v);
			GameMgr.goFubenId=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_openParentObj(IntPtr l) {
		try {
			pushValue(l,GameMgr.openParentObj);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_openParentObj(IntPtr l) {
		try {
			UnityEngine.GameObject v;
			checkType(l,2,out v);
			// The GameObject from Lua becomes openParentObj.
			GameMgr.openParentObj=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_starRewards(IntPtr l) {
		try {
			// starRewards is a Dictionary keyed by Int32 with GameMgr.StarReward values, pushed as
			// one object.
			pushValue(l,GameMgr.starRewards);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_starRewards(IntPtr l) {
		try {
			System.Collections.Generic.Dictionary<System.Int32,GameMgr.StarReward> v;
			checkType(l,2,out v);
			// Assigning here swaps the whole starRewards map.
			GameMgr.starRewards=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_zhanChang(IntPtr l) {
		try {
			pushValue(l,GameMgr.zhanChang);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_zhanChang(IntPtr l) {
		try {
			ZhanChang v;
			checkType(l,2,out v);
			// A ZhanChang value from slot 2 replaces zhanChang.
			GameMgr.zhanChang=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_hardSelLevelId(IntPtr l) {
		try {
			pushValue(l,GameMgr.hardSelLevelId);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_hardSelLevelId(IntPtr l) {
		try {
			System.Int32 v;
			checkType(l,2,out v);
			GameMgr.hardSelLevelId=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_timeScale(IntPtr l) {
		try {
			pushValue(l,GameMgr.timeScale);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_timeScale(IntPtr l) {
		try {
			System.Single v;
			// The Lua number is read as Single, so precision beyond a float is lost. For example,
			// 0.1 is held as about 0.100000001.
			checkType(l,2,out v);
			GameMgr.timeScale=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_EveryDayOpenUi(IntPtr l) {
		try {
			pushEnum(l,(int)GameMgr.EveryDayOpenUi);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_EveryDayOpenUi(IntPtr l) {
		try {
			OpenUI v;
			checkEnum(l,2,out v);
			GameMgr.EveryDayOpenUi=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Must run for a Lua state before scripts use GameMgr. The order is fixed: open the type
	/// table, add every member, then finish with the metatable.
	/// </summary>
	static public void reg(IntPtr l) {
		// Pushes the type tables that the addMember calls below fill. They stay on the stack until
		// createTypeMetatable consumes them, so nothing in between may leave extra values behind.
		getTypeTable(l,"GameMgr");
		// For function-only members, SLua takes the Lua name from the delegate's method name and
		// strips a trailing _s to mark a static member. SetSelLevelId_s is therefore called from
		// Lua as GameMgr.SetSelLevelId.
		addMember(l,SetSelLevelId_s);
		addMember(l,GetSelLevelId_s);
		addMember(l,GetGoLevelId_s);
		// Go and CheckPower are each registered once, and their single wrappers do the overload
		// selection.
		addMember(l,Go_s);
		addMember(l,IsPassLevel_s);
		addMember(l,InitStarRewards_s);
		addMember(l,SetStarRewards_s);
		addMember(l,SetStarReward1_s);
		addMember(l,SetStarReward2_s);
		addMember(l,GetStarRewards_s);
		addMember(l,CheckPower_s);
		addMember(l,LoadLevel_s);
		addMember(l,SetAlreadyOpenUi_s);
		// Each property is registered with its Lua name, getter and setter. The final false marks
		// it as static, so Lua reads and writes it on GameMgr itself rather than on an instance.
		addMember(l,"isFuDanOver",get_isFuDanOver,set_isFuDanOver,false);
		addMember(l,"isSmallBattle",get_isSmallBattle,set_isSmallBattle,false);
		addMember(l,"isInGame",get_isInGame,set_isInGame,false);
		addMember(l,"isLogin",get_isLogin,set_isLogin,false);
		addMember(l,"SendAllFigthValue",get_SendAllFigthValue,set_SendAllFigthValue,false);
		addMember(l,"showTongGuanLevel",get_showTongGuanLevel,set_showTongGuanLevel,false);
		addMember(l,"blackMarkWin",get_blackMarkWin,set_blackMarkWin,false);
		addMember(l,"blackMarkLost",get_blackMarkLost,set_blackMarkLost,false);
		addMember(l,"blackMarkTickType",get_blackMarkTickType,set_blackMarkTickType,false);
		addMember(l,"checkinVersion",get_checkinVersion,set_checkinVersion,false);
		addMember(l,"GamePlayer",get_GamePlayer,set_GamePlayer,false);
		addMember(l,"canChooseSever",get_canChooseSever,set_canChooseSever,false);
		addMember(l,"deviceId",get_deviceId,set_deviceId,false);
		addMember(l,"hardType",get_hardType,set_hardType,false);
		addMember(l,"playerPvpId",get_playerPvpId,set_playerPvpId,false);
		addMember(l,"levelInfos",get_levelInfos,set_levelInfos,false);
		addMember(l,"QianChengAssistNum",get_QianChengAssistNum,set_QianChengAssistNum,false);
		addMember(l,"QianChengSelectBuff",get_QianChengSelectBuff,set_QianChengSelectBuff,false);
		addMember(l,"BlackShopBuffList",get_BlackShopBuffList,set_BlackShopBuffList,false);
		addMember(l,"easySelLevelId",get_easySelLevelId,set_easySelLevelId,false);
		addMember(l,"fubenSelLevelId",get_fubenSelLevelId,set_fubenSelLevelId,false);
		addMember(l,"gameData",get_gameData,set_gameData,false);
		addMember(l,"s_fightType",get_s_fightType,set_s_fightType,false);
		addMember(l,"s_fightEggId",get_s_fightEggId,set_s_fightEggId,false);
		addMember(l,"s_fightEggPlayerUID",get_s_fightEggPlayerUID,set_s_fightEggPlayerUID,false);
		addMember(l,"s_fightEggTime",get_s_fightEggTime,set_s_fightEggTime,false);
		addMember(l,"globalObj",get_globalObj,set_globalObj,false);
		// The Lua name is global, without the @ that C# needs.
		addMember(l,"global",get_global,set_global,false);
		addMember(l,"mainUI",get_mainUI,set_mainUI,false);
		addMember(l,"showShopTime",get_showShopTime,set_showShopTime,false);
		addMember(l,"shoptimes",get_shoptimes,set_shoptimes,false);
		addMember(l,"m_powerinfor",get_m_powerinfor,set_m_powerinfor,false);
		addMember(l,"SuiPianGoCurrentId",get_SuiPianGoCurrentId,set_SuiPianGoCurrentId,false);
		addMember(l,"rightArrow",get_rightArrow,set_rightArrow,false);
		addMember(l,"GameShop",get_GameShop,set_GameShop,false);
		addMember(l,"GameSoundState",get_GameSoundState,set_GameSoundState,false);
		addMember(l,"GameObjectUIDic",get_GameObjectUIDic,set_GameObjectUIDic,false);
		addMember(l,"IsHaveEveryDayActivity",get_IsHaveEveryDayActivity,set_IsHaveEveryDayActivity,false);
		addMember(l,"useTouch",get_useTouch,set_useTouch,false);
		addMember(l,"BombActivity",get_BombActivity,set_BombActivity,false);
		addMember(l,"TeachOpenMainBagUi",get_TeachOpenMainBagUi,set_TeachOpenMainBagUi,false);
		addMember(l,"FightOpenUi",get_FightOpenUi,set_FightOpenUi,false);
		addMember(l,"ArenaRefresh",get_ArenaRefresh,set_ArenaRefresh,false);
		// Each string here must match the Lua field name scripts use. Renaming a C# field does not
		// change it, because the string is passed as written.
		addMember(l,"goType",get_goType,set_goType,false);
		addMember(l,"goLevelId",get_goLevelId,set_goLevelId,false);
		addMember(l,"goEasyLevelId",get_goEasyLevelId,set_goEasyLevelId,false);
		addMember(l,"goHardLevelId",get_goHardLevelId,set_goHardLevelId,false);
		addMember(l,"goFubenId",get_goFubenId,set_goFubenId,false);
		addMember(l,"openParentObj",get_openParentObj,set_openParentObj,false);
		addMember(l,"starRewards",get_starRewards,set_starRewards,false);
		addMember(l,"zhanChang",get_zhanChang,set_zhanChang,false);
		addMember(l,"hardSelLevelId",get_hardSelLevelId,set_hardSelLevelId,false);
		addMember(l,"timeScale",get_timeScale,set_timeScale,false);
		addMember(l,"EveryDayOpenUi",get_EveryDayOpenUi,set_EveryDayOpenUi,false);
		// Comes last because it turns the filled tables into the type's metatable and attaches
		// constructor, which Lua reaches when it calls the GameMgr table. typeof(GameMgr) ties the
		// Lua type to the C# class.
		createTypeMetatable(l,constructor, typeof(GameMgr));
	}
}

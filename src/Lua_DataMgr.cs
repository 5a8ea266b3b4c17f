/*
 * Exposes DataMgr's static fields, constants and methods to Lua through SLua. Each callback
 * follows one pattern: read arguments off the Lua stack, read or call DataMgr, push any result,
 * and return how many values it pushed. Static function wrappers read their arguments starting at
 * stack index 1, while property setters read the assigned value from index 2. Every callback runs
 * inside try/catch and turns any exception into a Lua error through luaL_error. reg opens the
 * DataMgr type table, registers every function and property, and closes with createTypeMetatable,
 * so none of these names exist in Lua until reg has run.
 */
using System;
using System.Collections.Generic;
using LitJson;
using LuaInterface;
using SLua;

public partial class Lua_DataMgr : LuaObject {
	
	/// <summary>
	/// Pushes the integer literal written here rather than reading a DataMgr field, so the value
	/// Lua sees is fixed in this file and follows no other definition. reg registers xilianCoin
	/// with a null setter, which makes it read-only from Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_xilianCoin(IntPtr l) {
		// The try block also covers the push, so nothing thrown in this callback leaves it
		// unhandled; the catch below turns it into a Lua error instead.
		try {
			pushValue(l,69984);
			// The return value tells Lua how many results were left on the stack; 1 matches the
			// single pushValue above.
			return 1;
		}
		catch(Exception e) {
			// e.ToString() includes the exception type, message and stack trace, so the Lua error
			// text carries the whole C# context, not just the message.
			LuaDLL.luaL_error(l, e.ToString());
			// On the error path the callback reports zero results to Lua.
			return 0;
		}
	}
	
	/// <summary>
	/// Same literal-getter shape as get_xilianCoin: one fixed integer, one result, and no setter in
	/// reg.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_YiZhiCoin(IntPtr l) {
		try {
			// Editing this literal is the only way to change what Lua reads for YiZhiCoin; nothing
			// here ties it to any other definition of the same id.
			pushValue(l,69985);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Read-only literal getter for RongLianCoin; its literal sits next to the two before it, but
	/// nothing in the code relies on that ordering.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_RongLianCoin(IntPtr l) {
		try {
			// Kept exactly as written; keeping it consistent with any matching value used
			// elsewhere is a manual task.
			pushValue(l,69986);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Another fixed literal; Lua code reading SkillPointTypeId gets this number even if other data
	/// loaded by the Load functions below uses something different, because the value never passes
	/// through DataMgr.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_SkillPointTypeId(IntPtr l) {
		try {
			pushValue(l,69987);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Read-only literal getter for CoinJiTanChouTypeId, built the same way as the getters above.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_CoinJiTanChouTypeId(IntPtr l) {
		try {
			pushValue(l,69988);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Pushes the same literal as get_NullJieZhiId further down, so from Lua CrystalJiTanChouTypeId
	/// and NullJieZhiId compare equal; changing one here does not change the other.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_CrystalJiTanChouTypeId(IntPtr l) {
		try {
			pushValue(l,69996);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// The only negative literal among the fixed getters in this file; Lua code that filters ids
	/// with a check such as id &gt; 0 would treat GuildDkpTypeId differently from all the others.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_GuildDkpTypeId(IntPtr l) {
		try {
			pushValue(l,-1009);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Read-only literal getter for PowerTypeId.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_PowerTypeId(IntPtr l) {
		try {
			pushValue(l,69991);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Read-only literal getter for TeamRefreshTypeId; like its neighbours it is listed in reg with
	/// null in the setter slot.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_TeamRefreshTypeId(IntPtr l) {
		try {
			pushValue(l,69992);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Read-only literal getter for jingjiChangHuoTypeId, registered in reg under that exact
	/// lower-case spelling.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_jingjiChangHuoTypeId(IntPtr l) {
		try {
			pushValue(l,69994);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Read-only literal getter for GoblinCoinTypeId.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_GoblinCoinTypeId(IntPtr l) {
		try {
			pushValue(l,69989);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// The literal here is far below the 699xx band most neighbouring getters use, so any Lua range
	/// check that assumes that band would not cover RandEggTypeId.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_RandEggTypeId(IntPtr l) {
		try {
			pushValue(l,22000);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Shares its literal with get_CrystalJiTanChouTypeId above; the two are separate getters, so
	/// each must be edited on its own.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_NullJieZhiId(IntPtr l) {
		try {
			pushValue(l,69996);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Read-only literal getter for NullHuiZhangIconId.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_NullHuiZhangIconId(IntPtr l) {
		try {
			pushValue(l,69995);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Read-only literal getter for tianTiPvpRongYu; the literal breaks the ascending run of the
	/// values above it, which the code does not depend on.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_tianTiPvpRongYu(IntPtr l) {
		try {
			pushValue(l,69975);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Read-only literal getter for ziZunXiLianShiId.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_ziZunXiLianShiId(IntPtr l) {
		try {
			pushValue(l,69974);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Read-only literal getter for attributeRestStore.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_attributeRestStore(IntPtr l) {
		try {
			pushValue(l,69976);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Read-only literal getter for worldpowerItem.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_worldpowerItem(IntPtr l) {
		try {
			pushValue(l,69960);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// MaxWorldPower is the number 50 as written here; it is not read from any loaded table, so
	/// reloading data through LoadAllFile_s or LoadConfig_s leaves it unchanged.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_MaxWorldPower(IntPtr l) {
		try {
			pushValue(l,50);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// MaxHeroId is likewise fixed at 3000 in this file, with no setter registered in reg.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_MaxHeroId(IntPtr l) {
		try {
			pushValue(l,3000);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Unlike the literal getters above, reads DataMgr.platform at call time, so Lua sees changes
	/// made from C# or through set_platform on the very next read.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_platform(IntPtr l) {
		try {
			pushValue(l,DataMgr.platform);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Setter half of the platform property. The assigned value is read from stack index 2, not
	/// index 1 as in the static function wrappers further down, and the callback returns 0 because
	/// an assignment produces no Lua values.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_platform(IntPtr l) {
		try {
			DataMgr.Platform v;
			// The generic checkType<DataMgr.Platform> overload names the target type explicitly;
			// converting the Lua value into that enum happens inside it.
			checkType<DataMgr.Platform>(l,2,out v);
			// Stores straight into the static field with no range or value check in this wrapper,
			// so whatever checkType produced becomes the platform for all later readers, C#
			// included.
			DataMgr.platform = v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Reads DataMgr.loginVer on every call, so each get and set pair from here down acts as a live
	/// view of one static field rather than a cached copy.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_loginVer(IntPtr l) {
		try {
			pushValue(l,DataMgr.loginVer);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// String setter: for a Lua assignment such as DataMgr.loginVer = "x", the value "x" sits at
	/// index 2 and replaces the field.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_loginVer(IntPtr l) {
		try {
			System.String v;
			checkType(l,2,out v);
			DataMgr.loginVer = v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Live getter for DataMgr.gameVer.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_gameVer(IntPtr l) {
		try {
			pushValue(l,DataMgr.gameVer);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Replaces DataMgr.gameVer with the string at index 2; no format check happens here.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_gameVer(IntPtr l) {
		try {
			System.String v;
			checkType(l,2,out v);
			DataMgr.gameVer = v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Live getter for DataMgr.ver1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_ver1(IntPtr l) {
		try {
			pushValue(l,DataMgr.ver1);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Replaces DataMgr.ver1 with the string at index 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_ver1(IntPtr l) {
		try {
			System.String v;
			checkType(l,2,out v);
			DataMgr.ver1 = v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Live getter for DataMgr.ver2, built the same way as the ver1 getter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_ver2(IntPtr l) {
		try {
			pushValue(l,DataMgr.ver2);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Replaces DataMgr.ver2 with the string at index 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_ver2(IntPtr l) {
		try {
			System.String v;
			checkType(l,2,out v);
			DataMgr.ver2 = v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Unlike the string version fields around it, verCode is an Int32 both when read and when
	/// written.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_verCode(IntPtr l) {
		try {
			pushValue(l,DataMgr.verCode);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Converts index 2 into System.Int32 before storing; a Lua assignment DataMgr.verCode = 7 ends
	/// with DataMgr.verCode holding 7.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_verCode(IntPtr l) {
		try {
			System.Int32 v;
			checkType(l,2,out v);
			DataMgr.verCode = v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Live getter for DataMgr.version, a string.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_version(IntPtr l) {
		try {
			pushValue(l,DataMgr.version);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Replaces DataMgr.version with the string at index 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_version(IntPtr l) {
		try {
			System.String v;
			checkType(l,2,out v);
			DataMgr.version = v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// patcherVer is an Int32 property, read live like verCode.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_patcherVer(IntPtr l) {
		try {
			pushValue(l,DataMgr.patcherVer);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Converts index 2 into Int32 and stores it in DataMgr.patcherVer.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_patcherVer(IntPtr l) {
		try {
			System.Int32 v;
			checkType(l,2,out v);
			DataMgr.patcherVer = v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Pushes the ZhanChangCamera array object held by DataMgr as one value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_zhanChangCamera(IntPtr l) {
		try {
			pushValue(l,DataMgr.zhanChangCamera);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Replaces the whole ZhanChangCamera[] reference in one assignment; this binding has no setter
	/// for single elements.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_zhanChangCamera(IntPtr l) {
		try {
			ZhanChangCamera[] v;
			// The generic checkType names the array type explicitly; the Lua value at index 2 must
			// convert to ZhanChangCamera[].
			checkType<ZhanChangCamera[]>(l,2,out v);
			DataMgr.zhanChangCamera = v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Live getter for the warningGlobalStrFormat string.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_warningGlobalStrFormat(IntPtr l) {
		try {
			pushValue(l,DataMgr.warningGlobalStrFormat);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Replaces warningGlobalStrFormat with the string at index 2; the wrapper does not check its
	/// placeholders.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_warningGlobalStrFormat(IntPtr l) {
		try {
			System.String v;
			checkType(l,2,out v);
			DataMgr.warningGlobalStrFormat = v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Live getter for the warningAllGlobalStrFormat string.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_warningAllGlobalStrFormat(IntPtr l) {
		try {
			pushValue(l,DataMgr.warningAllGlobalStrFormat);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Replaces warningAllGlobalStrFormat with the string at index 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_warningAllGlobalStrFormat(IntPtr l) {
		try {
			System.String v;
			checkType(l,2,out v);
			DataMgr.warningAllGlobalStrFormat = v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Live getter for DataMgr.invalidValue.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_invalidValue(IntPtr l) {
		try {
			pushValue(l,DataMgr.invalidValue);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Because reg gives invalidValue a setter, Lua can change this value for every later reader of
	/// the single static field, C# code included.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_invalidValue(IntPtr l) {
		try {
			System.Int32 v;
			checkType(l,2,out v);
			DataMgr.invalidValue = v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Live getter for DataMgr.invalidGuildId.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_invalidGuildId(IntPtr l) {
		try {
			pushValue(l,DataMgr.invalidGuildId);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Writable from Lua like invalidValue; the Int32 at index 2 replaces the static field for all
	/// readers.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_invalidGuildId(IntPtr l) {
		try {
			System.Int32 v;
			checkType(l,2,out v);
			DataMgr.invalidGuildId = v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Collection properties from here down share one pattern: the getter pushes DataMgr's current
	/// collection, and the setter replaces the field with the collection converted from index 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_heroDatas(IntPtr l) {
		try {
			pushValue(l,DataMgr.heroDatas);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Assigning from Lua swaps the whole Dictionary&lt;Int32,HeroData&gt; reference held by
	/// DataMgr.heroDatas; individual entries are not merged.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_heroDatas(IntPtr l) {
		try {
			Dictionary<System.Int32,HeroData> v;
			checkType<Dictionary<System.Int32,HeroData>>(l,2,out v);
			DataMgr.heroDatas = v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Live getter for DataMgr.chapters, an Int32-keyed table of ChapterData.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_chapters(IntPtr l) {
		try {
			pushValue(l,DataMgr.chapters);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Replaces DataMgr.chapters wholesale with the converted dictionary.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_chapters(IntPtr l) {
		try {
			Dictionary<System.Int32,ChapterData> v;
			checkType<Dictionary<System.Int32,ChapterData>>(l,2,out v);
			DataMgr.chapters = v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Live getter for DataMgr.jsd_items.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_jsd_items(IntPtr l) {
		try {
			pushValue(l,DataMgr.jsd_items);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Replaces DataMgr.jsd_items wholesale with a Dictionary&lt;Int32,ItemsData&gt;.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_jsd_items(IntPtr l) {
		try {
			Dictionary<System.Int32,ItemsData> v;
			checkType<Dictionary<System.Int32,ItemsData>>(l,2,out v);
			DataMgr.jsd_items = v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Live getter for DataMgr.jsd_tasks.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_jsd_tasks(IntPtr l) {
		try {
			pushValue(l,DataMgr.jsd_tasks);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Replaces DataMgr.jsd_tasks wholesale with a Dictionary&lt;Int32,TaskData&gt;.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_jsd_tasks(IntPtr l) {
		try {
			Dictionary<System.Int32,TaskData> v;
			checkType<Dictionary<System.Int32,TaskData>>(l,2,out v);
			DataMgr.jsd_tasks = v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// jsd_souls holds raw JsonData values rather than a typed row class, so Lua receives JsonData
	/// objects from this table.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_jsd_souls(IntPtr l) {
		try {
			pushValue(l,DataMgr.jsd_souls);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Replaces DataMgr.jsd_souls with a Dictionary&lt;Int32,JsonData&gt; read from index 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_jsd_souls(IntPtr l) {
		try {
			Dictionary<System.Int32,JsonData> v;
			checkType<Dictionary<System.Int32,JsonData>>(l,2,out v);
			DataMgr.jsd_souls = v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Live getter for DataMgr.yizhiliInfo.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_yizhiliInfo(IntPtr l) {
		try {
			pushValue(l,DataMgr.yizhiliInfo);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Replaces DataMgr.yizhiliInfo wholesale with a Dictionary&lt;Int32,YizhiliData&gt;.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_yizhiliInfo(IntPtr l) {
		try {
			Dictionary<System.Int32,YizhiliData> v;
			checkType<Dictionary<System.Int32,YizhiliData>>(l,2,out v);
			DataMgr.yizhiliInfo = v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Live getter for DataMgr.LimitheroDataInfo.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_LimitheroDataInfo(IntPtr l) {
		try {
			pushValue(l,DataMgr.LimitheroDataInfo);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Replaces DataMgr.LimitheroDataInfo wholesale with a Dictionary&lt;Int32,LimitheroData&gt;.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_LimitheroDataInfo(IntPtr l) {
		try {
			Dictionary<System.Int32,LimitheroData> v;
			checkType<Dictionary<System.Int32,LimitheroData>>(l,2,out v);
			DataMgr.LimitheroDataInfo = v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Live getter for DataMgr.ForecastDataInfo.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_ForecastDataInfo(IntPtr l) {
		try {
			pushValue(l,DataMgr.ForecastDataInfo);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Replaces DataMgr.ForecastDataInfo wholesale with a Dictionary&lt;Int32,ForecastData&gt;.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_ForecastDataInfo(IntPtr l) {
		try {
			Dictionary<System.Int32,ForecastData> v;
			checkType<Dictionary<System.Int32,ForecastData>>(l,2,out v);
			DataMgr.ForecastDataInfo = v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// serverList is keyed by string, unlike the Int32-keyed tables above, so Lua lookups into it
	/// use string keys.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_serverList(IntPtr l) {
		try {
			pushValue(l,DataMgr.serverList);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Replaces DataMgr.serverList with a Dictionary&lt;String,String&gt; converted from index 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_serverList(IntPtr l) {
		try {
			Dictionary<System.String,System.String> v;
			checkType<Dictionary<System.String,System.String>>(l,2,out v);
			DataMgr.serverList = v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// upgradeSkillList is a List&lt;JsonData&gt;, an ordered sequence rather than a keyed table.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_upgradeSkillList(IntPtr l) {
		try {
			pushValue(l,DataMgr.upgradeSkillList);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Replaces DataMgr.upgradeSkillList wholesale; element order comes entirely from the list Lua
	/// passes.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_upgradeSkillList(IntPtr l) {
		try {
			System.Collections.Generic.List<JsonData> v;
			checkType<System.Collections.Generic.List<JsonData>>(l,2,out v);
			DataMgr.upgradeSkillList = v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Live getter for DataMgr.qualityUpgradeList, another List&lt;JsonData&gt;.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_qualityUpgradeList(IntPtr l) {
		try {
			pushValue(l,DataMgr.qualityUpgradeList);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Replaces DataMgr.qualityUpgradeList wholesale.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_qualityUpgradeList(IntPtr l) {
		try {
			System.Collections.Generic.List<JsonData> v;
			checkType<System.Collections.Generic.List<JsonData>>(l,2,out v);
			DataMgr.qualityUpgradeList = v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Data_GongHuiIcon and Data_HeadIcon both hold List&lt;GhiconData&gt;, so a list read from one
	/// can be assigned to the other without conversion errors.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_Data_GongHuiIcon(IntPtr l) {
		try {
			pushValue(l,DataMgr.Data_GongHuiIcon);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Replaces DataMgr.Data_GongHuiIcon with the List&lt;GhiconData&gt; at index 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_Data_GongHuiIcon(IntPtr l) {
		try {
			System.Collections.Generic.List<GhiconData> v;
			checkType<System.Collections.Generic.List<GhiconData>>(l,2,out v);
			DataMgr.Data_GongHuiIcon = v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Live getter for DataMgr.Data_HeadIcon.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_Data_HeadIcon(IntPtr l) {
		try {
			pushValue(l,DataMgr.Data_HeadIcon);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Replaces DataMgr.Data_HeadIcon with the List&lt;GhiconData&gt; at index 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_Data_HeadIcon(IntPtr l) {
		try {
			System.Collections.Generic.List<GhiconData> v;
			checkType<System.Collections.Generic.List<GhiconData>>(l,2,out v);
			DataMgr.Data_HeadIcon = v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Live getter for DataMgr.jsd_rankrewards, an Int32-keyed table of JsonData.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_jsd_rankrewards(IntPtr l) {
		try {
			pushValue(l,DataMgr.jsd_rankrewards);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Replaces DataMgr.jsd_rankrewards wholesale.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_jsd_rankrewards(IntPtr l) {
		try {
			Dictionary<System.Int32,JsonData> v;
			checkType<Dictionary<System.Int32,JsonData>>(l,2,out v);
			DataMgr.jsd_rankrewards = v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Static wrapper with no arguments and no results: calls DataMgr.LoadAllFile and returns 0, so
	/// a Lua caller gets nothing back and learns about a failure only through the raised error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int LoadAllFile_s(IntPtr l) {
		try {
			DataMgr.LoadAllFile();
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Registered in reg under its leading-underscore name, so Lua calls it as _LoadTestFile.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int _LoadTestFile_s(IntPtr l) {
		try {
			DataMgr._LoadTestFile();
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Zero-argument, zero-result wrapper around DataMgr.LoadBaseFile.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int LoadBaseFile_s(IntPtr l) {
		try {
			DataMgr.LoadBaseFile();
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Zero-argument, zero-result wrapper around DataMgr.LoadCoreFile.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int LoadCoreFile_s(IntPtr l) {
		try {
			DataMgr.LoadCoreFile();
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Zero-argument, zero-result wrapper around DataMgr.LoadString; any arguments Lua passes are
	/// ignored because nothing reads the stack.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int LoadString_s(IntPtr l) {
		try {
			DataMgr.LoadString();
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Static function wrappers read their first argument from index 1, since no self value comes
	/// before it; compare the property setters, which read index 2. One Int32 in, one value out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetMaxLevel_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			var ret=DataMgr.GetMaxLevel(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Takes a string key at index 1 and pushes whatever DataMgr.Load returns as a single value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int Load_s(IntPtr l) {
		try {
			System.String a1;
			checkType(l,1,out a1);
			var ret=DataMgr.Load(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Same shape as Load_s but forwards to DataMgr.LoadBuf.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int LoadBuf_s(IntPtr l) {
		try {
			System.String a1;
			checkType(l,1,out a1);
			var ret=DataMgr.LoadBuf(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Zero-argument wrapper around DataMgr.LoadChapterTable.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int LoadChapterTable_s(IntPtr l) {
		try {
			DataMgr.LoadChapterTable();
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Zero-argument wrapper around DataMgr.LoadDrops.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int LoadDrops_s(IntPtr l) {
		try {
			DataMgr.LoadDrops();
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Zero-argument wrapper around DataMgr.LoadServerList.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int LoadServerList_s(IntPtr l) {
		try {
			DataMgr.LoadServerList();
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Zero-argument wrapper around DataMgr.LoadPlatform.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int LoadPlatform_s(IntPtr l) {
		try {
			DataMgr.LoadPlatform();
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Zero-argument wrapper around DataMgr.LoadConfig.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int LoadConfig_s(IntPtr l) {
		try {
			DataMgr.LoadConfig();
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Mixes argument readers: checkType for the Int32 at index 1 and checkEnum for the EquipType
	/// at index 2. The two must be passed in that order from Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetEquipGradeMoney_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			EquipType a2;
			checkEnum(l,2,out a2);
			var ret=DataMgr.GetEquipGradeMoney(a1,a2);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Same (Int32, EquipType) signature as GetEquipGradeMoney_s, forwarding to the ByItemId
	/// variant; Lua must choose the right one, since the arguments look alike.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetEquipGradeMoneyByItemId_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			EquipType a2;
			checkEnum(l,2,out a2);
			var ret=DataMgr.GetEquipGradeMoneyByItemId(a1,a2);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// One Int32 in, DataMgr.GetMaxDengjie result out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetMaxDengjie_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			var ret=DataMgr.GetMaxDengjie(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Forwards one Int32 and pushes DataMgr's answer; the wrapper performs no checks of its own.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int IsHeroSuiPian_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			var ret=DataMgr.IsHeroSuiPian(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Same shape as IsHeroSuiPian_s, forwarding to IsPetSuiPian.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int IsPetSuiPian_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			var ret=DataMgr.IsPetSuiPian(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// One Int32 in, DataMgr.GetHeroId result out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetHeroId_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			var ret=DataMgr.GetHeroId(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Pushes the enum result with pushEnum after casting to int, so Lua receives the underlying
	/// number. For example, a member whose underlying value is 3 arrives in Lua as 3 and must be
	/// compared with 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetItemType_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			var ret=DataMgr.GetItemType(a1);
			pushEnum(l,(int)ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// One Int32 in, the camera Z value from DataMgr out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetGongHuiZhanCameraZPos_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			var ret=DataMgr.GetGongHuiZhanCameraZPos(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// GetDiffSelectIndexByLv and GetDiffSelectLvByindex both take one Int32, so Lua gets no type
	/// help in telling a level from an index.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetDiffSelectIndexByLv_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			var ret=DataMgr.GetDiffSelectIndexByLv(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Reverse lookup of GetDiffSelectIndexByLv_s, with the same one-Int32 signature.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetDiffSelectLvByindex_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			var ret=DataMgr.GetDiffSelectLvByindex(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// One Int32 in, DataMgr.GetItemNameNew result out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetItemNameNew_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			var ret=DataMgr.GetItemNameNew(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// One Int32 in, DataMgr.GetGuildWarBeiGuWuMaxCount result out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetGuildWarBeiGuWuMaxCount_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			var ret=DataMgr.GetGuildWarBeiGuWuMaxCount(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// No arguments are read; any values Lua passes are ignored.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetGuildWarGuWuCount_s(IntPtr l) {
		try {
			var ret=DataMgr.GetGuildWarGuWuCount();
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Two Int32 arguments at indexes 1 and 2, passed to DataMgr in the same order.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetEquipLvUpNeedNum_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			System.Int32 a2;
			checkType(l,2,out a2);
			var ret=DataMgr.GetEquipLvUpNeedNum(a1,a2);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Three Int32 arguments at indexes 1 to 3, forwarded positionally.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetEquipLvToSpLvUpNeedNum_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			System.Int32 a2;
			checkType(l,2,out a2);
			System.Int32 a3;
			checkType(l,3,out a3);
			var ret=DataMgr.GetEquipLvToSpLvUpNeedNum(a1,a2,a3);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// One Int32 in, DataMgr.GetIcon result out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetIcon_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			var ret=DataMgr.GetIcon(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// One Int32 in, DataMgr.GetItemInfo result out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetItemInfo_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			var ret=DataMgr.GetItemInfo(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// One Int32 in, DataMgr.GetHero result out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetHero_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			var ret=DataMgr.GetHero(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Like GetItemType_s, the enum result reaches Lua as its int value through pushEnum.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetHeroAttrubute_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			var ret=DataMgr.GetHeroAttrubute(a1);
			pushEnum(l,(int)ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// One Int32 in, DataMgr.GetMonster result out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetMonster_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			var ret=DataMgr.GetMonster(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// No arguments; pushes DataMgr.GetChapterTable's result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetChapterTable_s(IntPtr l) {
		try {
			var ret=DataMgr.GetChapterTable();
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// One Int32 in, DataMgr.GetChapterKeyById result out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetChapterKeyById_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			var ret=DataMgr.GetChapterKeyById(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// The FightHarder enum is the second argument and is read with checkEnum; the Int32 comes
	/// first.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetLevelNeedPower_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			FightHarder a2;
			checkEnum(l,2,out a2);
			var ret=DataMgr.GetLevelNeedPower(a1,a2);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// One Int32 in, DataMgr.GetGHLevel result out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetGHLevel_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			var ret=DataMgr.GetGHLevel(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// One Int32 in, DataMgr.HaveGHLevelReward result out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int HaveGHLevelReward_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			var ret=DataMgr.HaveGHLevelReward(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// One Int32 in, DataMgr.GetGHLevelRewardCount result out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetGHLevelRewardCount_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			var ret=DataMgr.GetGHLevelRewardCount(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Two Int32 arguments forwarded in order to GetGHLevelReward.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetGHLevelReward_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			System.Int32 a2;
			checkType(l,2,out a2);
			var ret=DataMgr.GetGHLevelReward(a1,a2);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Same two-Int32 shape as GetGHLevelReward_s, forwarding to GetGHLevelRewardItem.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetGHLevelRewardItem_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			System.Int32 a2;
			checkType(l,2,out a2);
			var ret=DataMgr.GetGHLevelRewardItem(a1,a2);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// One Int32 in, DataMgr.GetLevel result out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetLevel_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			var ret=DataMgr.GetLevel(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// One Int32 in, DataMgr.GetChapterIdOfLevel result out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetChapterIdOfLevel_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			var ret=DataMgr.GetChapterIdOfLevel(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// One Int32 in, DataMgr.GetChapter result out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetChapter_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			var ret=DataMgr.GetChapter(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Picks a DataMgr.GetString overload from the argument count, since Lua has no overloading of
	/// its own.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetString_s(IntPtr l) {
		try {
			// lua_gettop gives the argument count, because a Lua-called C function's stack holds
			// only its arguments.
			int argc = LuaDLL.lua_gettop(l);
			// One argument selects GetString(int); for a Lua call GetString(5) this branch passes
			// 5.
			if(argc==1){
				System.Int32 a1;
				checkType(l,1,out a1);
				var ret=DataMgr.GetString(a1);
				pushValue(l,ret);
				return 1;
			}
			else if(argc>=2){
				System.Int32 a1;
				checkType(l,1,out a1);
				object[] a2;
				// checkParams gathers every argument from index 2 to the top of the stack into one
				// object array.
				checkParams(l,2,out a2);
				var ret=DataMgr.GetString(a1,a2);
				pushValue(l,ret);
				return 1;
			}
			// Reached only when argc is 0, since the two branches above cover every count of one
			// or more.
			LuaDLL.luaL_error(l,"No matched override function to call");
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Unlike GetString_s there is no count check: the Int32 at index 1 is always read, and
	/// whatever follows it is gathered into a2 by checkParams.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetStringFormat_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			object[] a2;
			checkParams(l,2,out a2);
			var ret=DataMgr.GetStringFormat(a1,a2);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Two Int32 arguments forwarded in order to GetHeroGrade.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetHeroGrade_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			System.Int32 a2;
			checkType(l,2,out a2);
			var ret=DataMgr.GetHeroGrade(a1,a2);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// One Int32 in, DataMgr.GetPlayGrade result out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetPlayGrade_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			var ret=DataMgr.GetPlayGrade(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// One Int32 in, DataMgr.GetPlayGradeLimit result out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetPlayGradeLimit_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			var ret=DataMgr.GetPlayGradeLimit(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// One Int32 in, DataMgr.GetPlayGradeData result out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetPlayGradeData_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			var ret=DataMgr.GetPlayGradeData(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Three arguments with an enum in the middle: Int32 at index 1, EquipType at index 2 via
	/// checkEnum, Int32 at index 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetEquip_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			EquipType a2;
			checkEnum(l,2,out a2);
			System.Int32 a3;
			checkType(l,3,out a3);
			var ret=DataMgr.GetEquip(a1,a2,a3);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// The second argument is the nested enum DataMgr.ItemAttributeValue, read with checkEnum.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetItemAttrubuteValue_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			DataMgr.ItemAttributeValue a2;
			checkEnum(l,2,out a2);
			var ret=DataMgr.GetItemAttrubuteValue(a1,a2);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Same shape as GetItemAttrubuteValue_s but with the separate DataMgr.ItemAttributeUpValue
	/// enum; values of the two enums are not interchangeable in these signatures.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetItemAttrubuteUpValue_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			DataMgr.ItemAttributeUpValue a2;
			checkEnum(l,2,out a2);
			var ret=DataMgr.GetItemAttrubuteUpValue(a1,a2);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// One Int32 in, DataMgr.GetItem result out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetItem_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			var ret=DataMgr.GetItem(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// One Int32 in, DataMgr.GetAttrubutStrByType result out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetAttrubutStrByType_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			var ret=DataMgr.GetAttrubutStrByType(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// GetItemAtt_s through GetItemCUR_s are seven wrappers with the same (Int32, Int32) signature,
	/// each forwarding both values in order to its own DataMgr method.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetItemAtt_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			System.Int32 a2;
			checkType(l,2,out a2);
			var ret=DataMgr.GetItemAtt(a1,a2);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// (Int32, Int32) wrapper for GetItemDef.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetItemDef_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			System.Int32 a2;
			checkType(l,2,out a2);
			var ret=DataMgr.GetItemDef(a1,a2);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// (Int32, Int32) wrapper for GetItemHealth.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetItemHealth_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			System.Int32 a2;
			checkType(l,2,out a2);
			var ret=DataMgr.GetItemHealth(a1,a2);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// (Int32, Int32) wrapper for GetItemAgile.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetItemAgile_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			System.Int32 a2;
			checkType(l,2,out a2);
			var ret=DataMgr.GetItemAgile(a1,a2);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// (Int32, Int32) wrapper for GetItemCRI.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetItemCRI_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			System.Int32 a2;
			checkType(l,2,out a2);
			var ret=DataMgr.GetItemCRI(a1,a2);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// (Int32, Int32) wrapper for GetItemANG.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetItemANG_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			System.Int32 a2;
			checkType(l,2,out a2);
			var ret=DataMgr.GetItemANG(a1,a2);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// (Int32, Int32) wrapper for GetItemCUR, the last of the seven.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetItemCUR_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			System.Int32 a2;
			checkType(l,2,out a2);
			var ret=DataMgr.GetItemCUR(a1,a2);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// One Int32 in, DataMgr.GetItemDengjie result out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetItemDengjie_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			var ret=DataMgr.GetItemDengjie(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// One Int32 in, DataMgr.GetItemName result out; GetItemNameNew_s is a separate wrapper.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetItemName_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			var ret=DataMgr.GetItemName(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// One Int32 in, DataMgr.GetItemGoType result out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetItemGoType_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			var ret=DataMgr.GetItemGoType(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// One Int32 in, DataMgr.GetQualityIconNameByQ result out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetQualityIconNameByQ_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			var ret=DataMgr.GetQualityIconNameByQ(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// GetQualityByData_s through GetIdQuality_s are single-Int32 wrappers for related DataMgr
	/// quality lookups; they differ only in which method they call.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetQualityByData_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			var ret=DataMgr.GetQualityByData(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// One Int32 in, DataMgr.GetQuality result out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetQuality_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			var ret=DataMgr.GetQuality(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// One Int32 in, DataMgr.GetQualityByGetNum result out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetQualityByGetNum_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			var ret=DataMgr.GetQualityByGetNum(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// One Int32 in, DataMgr.GetIdQualityByData result out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetIdQualityByData_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			var ret=DataMgr.GetIdQualityByData(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// One Int32 in, DataMgr.GetIdQualityNoCheckSelfBag result out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetIdQualityNoCheckSelfBag_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			var ret=DataMgr.GetIdQualityNoCheckSelfBag(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// One Int32 in, DataMgr.GetIdQuality result out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetIdQuality_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			var ret=DataMgr.GetIdQuality(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// The second argument is a Boolean read from index 2, the flag passed on to
	/// GetIdQualityisCheckBag.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetIdQualityisCheckBag_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			System.Boolean a2;
			checkType(l,2,out a2);
			var ret=DataMgr.GetIdQualityisCheckBag(a1,a2);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// One Int32 in, DataMgr.GetSkillQuality result out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetSkillQuality_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			var ret=DataMgr.GetSkillQuality(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// One Int32 in, DataMgr.GetEquipCurrentDengjieMaxLv result out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetEquipCurrentDengjieMaxLv_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			var ret=DataMgr.GetEquipCurrentDengjieMaxLv(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// No arguments; pushes DataMgr.GetMaxEquipJinJie's result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetMaxEquipJinJie_s(IntPtr l) {
		try {
			var ret=DataMgr.GetMaxEquipJinJie();
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// One Int32 in, DataMgr.GetLvDengji result out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetLvDengji_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			var ret=DataMgr.GetLvDengji(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// No arguments; pushes DataMgr.GetEquipMaxLv's result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetEquipMaxLv_s(IntPtr l) {
		try {
			var ret=DataMgr.GetEquipMaxLv();
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// No arguments; pushes DataMgr.GetMaxEquipDengJieLv's result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetMaxEquipDengJieLv_s(IntPtr l) {
		try {
			var ret=DataMgr.GetMaxEquipDengJieLv();
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// No arguments; pushes DataMgr.GetBombActivityCdTime's result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetBombActivityCdTime_s(IntPtr l) {
		try {
			var ret=DataMgr.GetBombActivityCdTime();
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// One Int32 in, DataMgr.GetColor result out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetColor_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			var ret=DataMgr.GetColor(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Int32 first, string second; swapping them in Lua sends the wrong values to AddStringColor.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int AddStringColor_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			System.String a2;
			checkType(l,2,out a2);
			var ret=DataMgr.AddStringColor(a1,a2);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Dispatches on exact argument counts: GetItemBaseValue(10, 2, attr) has argc 3 and takes the
	/// three-argument overload, while GetItemBaseValue(10, 2, attr, 1) has argc 4 and passes the
	/// extra Int32 too.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetItemBaseValue_s(IntPtr l) {
		try {
			int argc = LuaDLL.lua_gettop(l);
			if(argc==3){
				System.Int32 a1;
				checkType(l,1,out a1);
				System.Int32 a2;
				checkType(l,2,out a2);
				DataMgr.ItemAttributeValue a3;
				// The enum is the third argument in both branches, read with checkEnum.
				checkEnum(l,3,out a3);
				var ret=DataMgr.GetItemBaseValue(a1,a2,a3);
				pushValue(l,ret);
				return 1;
			}
			else if(argc==4){
				System.Int32 a1;
				checkType(l,1,out a1);
				System.Int32 a2;
				checkType(l,2,out a2);
				DataMgr.ItemAttributeValue a3;
				checkEnum(l,3,out a3);
				System.Int32 a4;
				checkType(l,4,out a4);
				var ret=DataMgr.GetItemBaseValue(a1,a2,a3,a4);
				pushValue(l,ret);
				return 1;
			}
			// Reached for any count other than 3 or 4, so a call with 2 or 5 arguments raises this
			// error.
			LuaDLL.luaL_error(l,"No matched override function to call");
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// One Int32 in, DataMgr.GetMixMaterialKindCount result out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetMixMaterialKindCount_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			var ret=DataMgr.GetMixMaterialKindCount(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// One Int32 in, DataMgr.GetMixNextDengJieMoney result out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetMixNextDengJieMoney_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			var ret=DataMgr.GetMixNextDengJieMoney(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// One Int32 in, DataMgr.GetFirstMixMaterialItemId result out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetFirstMixMaterialItemId_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			var ret=DataMgr.GetFirstMixMaterialItemId(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// One Int32 in, DataMgr.GetFirstMixMaterialItemCount result out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetFirstMixMaterialItemCount_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			var ret=DataMgr.GetFirstMixMaterialItemCount(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Two Int32 arguments forwarded in order to GetMixMaterialItemId.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetMixMaterialItemId_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			System.Int32 a2;
			checkType(l,2,out a2);
			var ret=DataMgr.GetMixMaterialItemId(a1,a2);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// One Int32 in, DataMgr.GetHaveMixMaterialItem result out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetHaveMixMaterialItem_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			var ret=DataMgr.GetHaveMixMaterialItem(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Two Int32 arguments forwarded in order to GetMixMaterialItemCount.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetMixMaterialItemCount_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			System.Int32 a2;
			checkType(l,2,out a2);
			var ret=DataMgr.GetMixMaterialItemCount(a1,a2);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// One Int32 in, DataMgr.GetItemGoArray result out as one value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetItemGoArray_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			var ret=DataMgr.GetItemGoArray(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// One Int32 in, DataMgr.GetItemPrice result out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetItemPrice_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			var ret=DataMgr.GetItemPrice(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// One Int32 in, DataMgr.GetItemDes result out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetItemDes_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			var ret=DataMgr.GetItemDes(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// One Int32 in, DataMgr.GetDrops result out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetDrops_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			var ret=DataMgr.GetDrops(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Starts with a lower-case letter unlike its neighbours; reg registers it from the method
	/// name, so Lua must use that exact spelling.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int getQualityUpgradeJDByTQ_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			System.Int32 a2;
			checkType(l,2,out a2);
			var ret=DataMgr.getQualityUpgradeJDByTQ(a1,a2);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// One Int32 in, DataMgr.GetPopularitylv result out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetPopularitylv_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			var ret=DataMgr.GetPopularitylv(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Two Int32 arguments forwarded in order to GetSkill.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetSkill_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			System.Int32 a2;
			checkType(l,2,out a2);
			var ret=DataMgr.GetSkill(a1,a2);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Two Int32 arguments forwarded in order to GetBuff.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetBuff_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			System.Int32 a2;
			checkType(l,2,out a2);
			var ret=DataMgr.GetBuff(a1,a2);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// One Int32 in, DataMgr.GetEgg result out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetEgg_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			var ret=DataMgr.GetEgg(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Takes a string key at index 1, not an Int32 like most lookups here.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetEffect_s(IntPtr l) {
		try {
			System.String a1;
			checkType(l,1,out a1);
			var ret=DataMgr.GetEffect(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// One Int32 in, DataMgr.GetPower result out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetPower_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			var ret=DataMgr.GetPower(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// One Int32 in, DataMgr.GetUserewards result out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetUserewards_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			var ret=DataMgr.GetUserewards(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// One Int32 in, DataMgr.GetUserewardsPrice result out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetUserewardsPrice_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			var ret=DataMgr.GetUserewardsPrice(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// One Int32 in, DataMgr.GetJinJie result out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetJinJie_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			var ret=DataMgr.GetJinJie(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// One Int32 in, DataMgr.GetSoulNeedCoin result out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetSoulNeedCoin_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			var ret=DataMgr.GetSoulNeedCoin(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// One Int32 in, DataMgr.GetSoul result out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetSoul_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			var ret=DataMgr.GetSoul(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// One Int32 in, DataMgr.GetRankrewards result out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetRankrewards_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			var ret=DataMgr.GetRankrewards(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Takes a string key at index 1 and pushes DataMgr.GetMusic's result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetMusic_s(IntPtr l) {
		try {
			System.String a1;
			checkType(l,1,out a1);
			var ret=DataMgr.GetMusic(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// One Int32 in, DataMgr.GetFormatEquipLvupShowArray result out as one value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetFormatEquipLvupShowArray_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			var ret=DataMgr.GetFormatEquipLvupShowArray(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// One Int32 in, DataMgr.GetEveryDayAcitveTableData result out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetEveryDayAcitveTableData_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			var ret=DataMgr.GetEveryDayAcitveTableData(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// One Int32 in, DataMgr.GetEveryDayActiveBoxTableData result out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetEveryDayActiveBoxTableData_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			var ret=DataMgr.GetEveryDayActiveBoxTableData(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// GetAtkParameter_s through GetHeroParameter_s are four single-Int32 wrappers of the same
	/// shape.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetAtkParameter_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			var ret=DataMgr.GetAtkParameter(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// One Int32 in, DataMgr.GetDefensiveParameter result out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetDefensiveParameter_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			var ret=DataMgr.GetDefensiveParameter(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// One Int32 in, DataMgr.GetSkillParameter result out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetSkillParameter_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			var ret=DataMgr.GetSkillParameter(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// One Int32 in, DataMgr.GetHeroParameter result out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetHeroParameter_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			var ret=DataMgr.GetHeroParameter(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Chooses a DataMgr overload by exact count: one argument passes only the JsonData, two pass
	/// the JsonData and a Boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetRewardDataFromJsonGetVersion_s(IntPtr l) {
		try {
			int argc = LuaDLL.lua_gettop(l);
			if(argc==1){
				JsonData a1;
				checkType(l,1,out a1);
				var ret=DataMgr.GetRewardDataFromJsonGetVersion(a1);
				pushValue(l,ret);
				return 1;
			}
			else if(argc==2){
				JsonData a1;
				checkType(l,1,out a1);
				System.Boolean a2;
				checkType(l,2,out a2);
				var ret=DataMgr.GetRewardDataFromJsonGetVersion(a1,a2);
				pushValue(l,ret);
				return 1;
			}
			// Any count other than 1 or 2 ends here.
			LuaDLL.luaL_error(l,"No matched override function to call");
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Three overloads are tried in a fixed order: a single argument first, then (JsonData,
	/// Boolean), then (TaskData, Boolean). Putting the TaskData test first would change which
	/// overload a two-argument call reaches only if a value could match both types.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetRewardDataFromJson_s(IntPtr l) {
		try {
			int argc = LuaDLL.lua_gettop(l);
			if(argc==1){
				JsonData a1;
				checkType(l,1,out a1);
				var ret=DataMgr.GetRewardDataFromJson(a1);
				pushValue(l,ret);
				return 1;
			}
			else if(matchType(l,argc,1,typeof(JsonData),typeof(System.Boolean))){
				JsonData a1;
				checkType(l,1,out a1);
				System.Boolean a2;
				checkType(l,2,out a2);
				var ret=DataMgr.GetRewardDataFromJson(a1,a2);
				pushValue(l,ret);
				return 1;
			}
			else if(matchType(l,argc,1,typeof(TaskData),typeof(System.Boolean))){
				TaskData a1;
				checkType(l,1,out a1);
				System.Boolean a2;
				checkType(l,2,out a2);
				var ret=DataMgr.GetRewardDataFromJson(a1,a2);
				pushValue(l,ret);
				return 1;
			}
			// Reached when neither two-argument signature matches, for example a string and a
			// Boolean, or three arguments.
			LuaDLL.luaL_error(l,"No matched override function to call");
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// One Int32 in, DataMgr.GetGonghuiZheKouStr result out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetGonghuiZheKouStr_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			var ret=DataMgr.GetGonghuiZheKouStr(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// The MoneyType enum is the second argument, read with checkEnum after the Int32.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetRewardFromBmpkData_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			MoneyType a2;
			checkEnum(l,2,out a2);
			var ret=DataMgr.GetRewardFromBmpkData(a1,a2);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// String key in, DataMgr.GetEffectSync result out; it has the same signature as GetEffect_s
	/// and calls a different DataMgr method.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetEffectSync_s(IntPtr l) {
		try {
			System.String a1;
			checkType(l,1,out a1);
			var ret=DataMgr.GetEffectSync(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// One Int32 in, DataMgr.GetVipinfoData result out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetVipinfoData_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			var ret=DataMgr.GetVipinfoData(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// One Int32 in, DataMgr.GetDuihuaData result out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetDuihuaData_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			var ret=DataMgr.GetDuihuaData(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// No arguments; pushes DataMgr.GetFuBenMaxCount's result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetFuBenMaxCount_s(IntPtr l) {
		try {
			var ret=DataMgr.GetFuBenMaxCount();
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// The four BuZhen wrappers from here each take one Int32 and call the matching hero or pet,
	/// current or next DataMgr method.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetBuZhenHeroMaxNum_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			var ret=DataMgr.GetBuZhenHeroMaxNum(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// One Int32 in, DataMgr.GetNextBuZhenHeroMaxNum result out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetNextBuZhenHeroMaxNum_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			var ret=DataMgr.GetNextBuZhenHeroMaxNum(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// One Int32 in, DataMgr.GetBuZhenPetMaxNum result out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetBuZhenPetMaxNum_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			var ret=DataMgr.GetBuZhenPetMaxNum(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// One Int32 in, DataMgr.GetNextBuZhenPetMaxNum result out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetNextBuZhenPetMaxNum_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			var ret=DataMgr.GetNextBuZhenPetMaxNum(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// String in, DataMgr.FilterText result out; the wrapper does no filtering of its own.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int FilterText_s(IntPtr l) {
		try {
			System.String a1;
			checkType(l,1,out a1);
			var ret=DataMgr.FilterText(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// One Int32 in, DataMgr.GetLevelshowData result out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetLevelshowData_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			var ret=DataMgr.GetLevelshowData(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// One Int32 in, DataMgr.GetJibanData result out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetJibanData_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			var ret=DataMgr.GetJibanData(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// One Int32 in, DataMgr.GetSkillChangeByLv result out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetSkillChangeByLv_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			var ret=DataMgr.GetSkillChangeByLv(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// One Int32 in, DataMgr.GetGalleryDatasByHeroId result out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetGalleryDatasByHeroId_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			var ret=DataMgr.GetGalleryDatasByHeroId(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// One Int32 in, DataMgr.GetQualitystrByQLv result out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetQualitystrByQLv_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			var ret=DataMgr.GetQualitystrByQLv(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// One Int32 in, DataMgr.GetAttributeIconName result out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetAttributeIconName_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			var ret=DataMgr.GetAttributeIconName(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// The four month-card wrappers from here take no arguments and each push one DataMgr result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetMonthCarData_s(IntPtr l) {
		try {
			var ret=DataMgr.GetMonthCarData();
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// No arguments; pushes DataMgr.GetSuperMonthCarData's result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetSuperMonthCarData_s(IntPtr l) {
		try {
			var ret=DataMgr.GetSuperMonthCarData();
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// No arguments; pushes DataMgr.GetMonthCarNowGetReward's result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetMonthCarNowGetReward_s(IntPtr l) {
		try {
			var ret=DataMgr.GetMonthCarNowGetReward();
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// No arguments; pushes DataMgr.GetSuperMonthCarNowGetReward's result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetSuperMonthCarNowGetReward_s(IntPtr l) {
		try {
			var ret=DataMgr.GetSuperMonthCarNowGetReward();
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// One Int32 in, DataMgr.GetRingRatioConfig result out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetRingRatioConfig_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			var ret=DataMgr.GetRingRatioConfig(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// No arguments; pushes DataMgr.GetMaxRingRatioLv's result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetMaxRingRatioLv_s(IntPtr l) {
		try {
			var ret=DataMgr.GetMaxRingRatioLv();
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Same count-based dispatch as GetRewardDataFromJsonGetVersion_s: one Int32, or an Int32 plus
	/// a Boolean at index 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetDayDataFitstNameBayDay_s(IntPtr l) {
		try {
			int argc = LuaDLL.lua_gettop(l);
			if(argc==1){
				System.Int32 a1;
				checkType(l,1,out a1);
				var ret=DataMgr.GetDayDataFitstNameBayDay(a1);
				pushValue(l,ret);
				return 1;
			}
			else if(argc==2){
				System.Int32 a1;
				checkType(l,1,out a1);
				System.Boolean a2;
				checkType(l,2,out a2);
				var ret=DataMgr.GetDayDataFitstNameBayDay(a1,a2);
				pushValue(l,ret);
				return 1;
			}
			// Any count other than 1 or 2 ends here.
			LuaDLL.luaL_error(l,"No matched override function to call");
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Mirrors GetDayDataFitstNameBayDay_s, forwarding to GetDayDataBayDay with one or two
	/// arguments.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetDayDataBayDay_s(IntPtr l) {
		try {
			int argc = LuaDLL.lua_gettop(l);
			if(argc==1){
				System.Int32 a1;
				checkType(l,1,out a1);
				var ret=DataMgr.GetDayDataBayDay(a1);
				pushValue(l,ret);
				return 1;
			}
			else if(argc==2){
				System.Int32 a1;
				checkType(l,1,out a1);
				System.Boolean a2;
				checkType(l,2,out a2);
				var ret=DataMgr.GetDayDataBayDay(a1,a2);
				pushValue(l,ret);
				return 1;
			}
			// Any count other than 1 or 2 ends here.
			LuaDLL.luaL_error(l,"No matched override function to call");
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// One Int32 in, DataMgr.GetBullet result out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetBullet_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			var ret=DataMgr.GetBullet(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// One Int32 in, DataMgr.CanGoShop result out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int CanGoShop_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			var ret=DataMgr.CanGoShop(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// The only wrapper in this file whose first argument is an enum: DropGallery.ShowType is read
	/// with checkEnum from index 1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetHeroPreviewData_s(IntPtr l) {
		try {
			DropGallery.ShowType a1;
			checkEnum(l,1,out a1);
			var ret=DataMgr.GetHeroPreviewData(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// One Int32 in, DataMgr.GetShiPinQiangHuaLv result out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetShiPinQiangHuaLv_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			var ret=DataMgr.GetShiPinQiangHuaLv(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// No arguments; pushes DataMgr.GetShiPinQiangHuaMinLv's result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetShiPinQiangHuaMinLv_s(IntPtr l) {
		try {
			var ret=DataMgr.GetShiPinQiangHuaMinLv();
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// One Int32 in, DataMgr.GetLasatChapterLevelIdByLevelId result out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetLasatChapterLevelIdByLevelId_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			var ret=DataMgr.GetLasatChapterLevelIdByLevelId(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Reads a Boolean from index 1 and returns no values; the flag is passed to
	/// DataMgr.UnloadCache as is.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int UnloadCache_s(IntPtr l) {
		try {
			System.Boolean a1;
			checkType(l,1,out a1);
			DataMgr.UnloadCache(a1);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// The resource wrappers from here each take one string at index 1; those that return something
	/// push a single value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int LoadCharacterRes_s(IntPtr l) {
		try {
			System.String a1;
			checkType(l,1,out a1);
			var ret=DataMgr.LoadCharacterRes(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// String in, DataMgr.InstantiateCharacter result out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int InstantiateCharacter_s(IntPtr l) {
		try {
			System.String a1;
			checkType(l,1,out a1);
			var ret=DataMgr.InstantiateCharacter(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// String in, DataMgr.LoadCharacterTex result out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int LoadCharacterTex_s(IntPtr l) {
		try {
			System.String a1;
			checkType(l,1,out a1);
			var ret=DataMgr.LoadCharacterTex(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// String in, DataMgr.LoadEffectRes result out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int LoadEffectRes_s(IntPtr l) {
		try {
			System.String a1;
			checkType(l,1,out a1);
			var ret=DataMgr.LoadEffectRes(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// String in, DataMgr.InstantiateEffect result out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int InstantiateEffect_s(IntPtr l) {
		try {
			System.String a1;
			checkType(l,1,out a1);
			var ret=DataMgr.InstantiateEffect(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Takes a string and pushes nothing, returning 0 results like the load wrappers above.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int CacheUIAtlasBundle_s(IntPtr l) {
		try {
			System.String a1;
			checkType(l,1,out a1);
			DataMgr.CacheUIAtlasBundle(a1);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// String in, no result; forwards to DataMgr.UnloadUIAtlas.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int UnloadUIAtlas_s(IntPtr l) {
		try {
			System.String a1;
			checkType(l,1,out a1);
			DataMgr.UnloadUIAtlas(a1);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// String in, DataMgr.GetUIAtlas result out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetUIAtlas_s(IntPtr l) {
		try {
			System.String a1;
			checkType(l,1,out a1);
			var ret=DataMgr.GetUIAtlas(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// String in, DataMgr.LoadUIRes result out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int LoadUIRes_s(IntPtr l) {
		try {
			System.String a1;
			checkType(l,1,out a1);
			var ret=DataMgr.LoadUIRes(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// No arguments; pushes DataMgr.GetFeedbackListFirstLv's result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetFeedbackListFirstLv_s(IntPtr l) {
		try {
			var ret=DataMgr.GetFeedbackListFirstLv();
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// One Int32 in, DataMgr.GetYiZhiLiByLevel result out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetYiZhiLiByLevel_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			var ret=DataMgr.GetYiZhiLiByLevel(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// One Int32 in, DataMgr.GetLimitheroData result out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetLimitheroData_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			var ret=DataMgr.GetLimitheroData(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// No arguments; pushes DataMgr.GetLimitheroDataCount's result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetLimitheroDataCount_s(IntPtr l) {
		try {
			var ret=DataMgr.GetLimitheroDataCount();
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// One Int32 in, DataMgr.GetLimitheroDataByLv result out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetLimitheroDataByLv_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			var ret=DataMgr.GetLimitheroDataByLv(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// No arguments; pushes DataMgr.GetForecastDataInfoCount's result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetForecastDataInfoCount_s(IntPtr l) {
		try {
			var ret=DataMgr.GetForecastDataInfoCount();
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// ById and ByIndex both take one Int32, so the Lua caller must pick the right wrapper; nothing
	/// here tells an id from an index.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetForecastDataInfoById_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			var ret=DataMgr.GetForecastDataInfoById(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// One Int32 in, DataMgr.GetForecastDataInfoByIndex result out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetForecastDataInfoByIndex_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			var ret=DataMgr.GetForecastDataInfoByIndex(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// One Int32 in, DataMgr.GetForecastDataInfoSmallLvBuZheng result out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetForecastDataInfoSmallLvBuZheng_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			var ret=DataMgr.GetForecastDataInfoSmallLvBuZheng(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// One Int32 in, DataMgr.GetForecastDataInfoByLv result out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetForecastDataInfoByLv_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			var ret=DataMgr.GetForecastDataInfoByLv(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// One Int32 in, DataMgr.GetLadderPVPrewardDataInfoByRank result out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetLadderPVPrewardDataInfoByRank_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			var ret=DataMgr.GetLadderPVPrewardDataInfoByRank(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Two Int32 arguments forwarded in order to GetSkillIdByTalnetLevel.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetSkillIdByTalnetLevel_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			System.Int32 a2;
			checkType(l,2,out a2);
			var ret=DataMgr.GetSkillIdByTalnetLevel(a1,a2);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// One Int32 in, DataMgr.GetTalnetCengjiBySkillId result out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetTalnetCengjiBySkillId_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			var ret=DataMgr.GetTalnetCengjiBySkillId(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// One Int32 in, DataMgr.GetTalnetMaxLvBySkillId result out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetTalnetMaxLvBySkillId_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			var ret=DataMgr.GetTalnetMaxLvBySkillId(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// From here to get_vipExp the getters read DataMgr fields live, unlike the literal getters at
	/// the top, but reg gives none of them a setter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_hatchpoolfreeStr(IntPtr l) {
		try {
			pushValue(l,DataMgr.hatchpoolfreeStr);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Live read of DataMgr.MinChangeSuiPianNum.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_MinChangeSuiPianNum(IntPtr l) {
		try {
			pushValue(l,DataMgr.MinChangeSuiPianNum);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Live read of DataMgr.FightCoinTypeId, unlike ids such as xilianCoin that are literals in
	/// this file.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_FightCoinTypeId(IntPtr l) {
		try {
			pushValue(l,DataMgr.FightCoinTypeId);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Live read of DataMgr.CoinTypeId.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_CoinTypeId(IntPtr l) {
		try {
			pushValue(l,DataMgr.CoinTypeId);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Live read of DataMgr.CrystalTypeId.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_CrystalTypeId(IntPtr l) {
		try {
			pushValue(l,DataMgr.CrystalTypeId);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Live read of DataMgr.HeroExpTypeId.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_HeroExpTypeId(IntPtr l) {
		try {
			pushValue(l,DataMgr.HeroExpTypeId);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Live read of DataMgr.vipExp.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_vipExp(IntPtr l) {
		try {
			pushValue(l,DataMgr.vipExp);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Live getter for DataMgr.jsd_musices, a string-keyed table.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_jsd_musices(IntPtr l) {
		try {
			pushValue(l,DataMgr.jsd_musices);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Uses the non-generic checkType(l,2,out v), so the target type is inferred from the
	/// declaration of v, while set_heroDatas names it explicitly; changing v's declared type
	/// changes the conversion.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_jsd_musices(IntPtr l) {
		try {
			Dictionary<System.String,System.String> v;
			checkType(l,2,out v);
			DataMgr.jsd_musices=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Live getter for the Config JsonData.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_Config(IntPtr l) {
		try {
			pushValue(l,DataMgr.Config);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Replaces the whole Config JsonData object with the value at index 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_Config(IntPtr l) {
		try {
			JsonData v;
			checkType(l,2,out v);
			DataMgr.Config=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// PKConfig maps strings to Single values.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_PKConfig(IntPtr l) {
		try {
			pushValue(l,DataMgr.PKConfig);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Replaces DataMgr.PKConfig with a Dictionary&lt;String,Single&gt; converted from index 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_PKConfig(IntPtr l) {
		try {
			Dictionary<System.String, System.Single> v;
			checkType(l,2,out v);
			DataMgr.PKConfig=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Live getter for DataMgr.EquipGradeList.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_EquipGradeList(IntPtr l) {
		try {
			pushValue(l,DataMgr.EquipGradeList);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Replaces DataMgr.EquipGradeList with a List&lt;JsonData&gt;.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_EquipGradeList(IntPtr l) {
		try {
			List<JsonData> v;
			checkType(l,2,out v);
			DataMgr.EquipGradeList=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Live getter for DataMgr.data_active.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_data_active(IntPtr l) {
		try {
			pushValue(l,DataMgr.data_active);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Replaces DataMgr.data_active wholesale with a Dictionary&lt;Int32,ActiveData&gt;.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_data_active(IntPtr l) {
		try {
			Dictionary<System.Int32,ActiveData> v;
			checkType(l,2,out v);
			DataMgr.data_active=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Live getter for DataMgr.data_activeBox.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_data_activeBox(IntPtr l) {
		try {
			pushValue(l,DataMgr.data_activeBox);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Replaces DataMgr.data_activeBox wholesale with a Dictionary&lt;Int32,ActiveboxData&gt;.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_data_activeBox(IntPtr l) {
		try {
			Dictionary<System.Int32,ActiveboxData> v;
			checkType(l,2,out v);
			DataMgr.data_activeBox=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Live getter for DataMgr.data_EquipLvUpList.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_data_EquipLvUpList(IntPtr l) {
		try {
			pushValue(l,DataMgr.data_EquipLvUpList);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Replaces DataMgr.data_EquipLvUpList with a List&lt;JsonData&gt;.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_data_EquipLvUpList(IntPtr l) {
		try {
			List<JsonData> v;
			checkType(l,2,out v);
			DataMgr.data_EquipLvUpList=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Live getter for DataMgr.data_mainCondition, whose type is the nested DataMgr.MainCondition.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_data_mainCondition(IntPtr l) {
		try {
			pushValue(l,DataMgr.data_mainCondition);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// The value at index 2 must convert to DataMgr.MainCondition before it replaces the field.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_data_mainCondition(IntPtr l) {
		try {
			DataMgr.MainCondition v;
			checkType(l,2,out v);
			DataMgr.data_mainCondition=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Live getter for DataMgr.data_fight.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_data_fight(IntPtr l) {
		try {
			pushValue(l,DataMgr.data_fight);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Replaces DataMgr.data_fight wholesale with a Dictionary&lt;Int32,JsonData&gt;.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_data_fight(IntPtr l) {
		try {
			Dictionary<System.Int32, JsonData> v;
			checkType(l,2,out v);
			DataMgr.data_fight=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Live getter for DataMgr.data_JewelryData.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_data_JewelryData(IntPtr l) {
		try {
			pushValue(l,DataMgr.data_JewelryData);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Replaces DataMgr.data_JewelryData wholesale with a Dictionary&lt;Int32,JewelryData&gt;.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_data_JewelryData(IntPtr l) {
		try {
			Dictionary<System.Int32, JewelryData> v;
			checkType(l,2,out v);
			DataMgr.data_JewelryData=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Live getter for DataMgr.ghLvlupInfo.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_ghLvlupInfo(IntPtr l) {
		try {
			pushValue(l,DataMgr.ghLvlupInfo);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Replaces DataMgr.ghLvlupInfo wholesale with a Dictionary&lt;Int32,GhlvupData&gt;.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_ghLvlupInfo(IntPtr l) {
		try {
			Dictionary<System.Int32, GhlvupData> v;
			checkType(l,2,out v);
			DataMgr.ghLvlupInfo=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Live getter for DataMgr.ghDkpTaskInfo.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_ghDkpTaskInfo(IntPtr l) {
		try {
			pushValue(l,DataMgr.ghDkpTaskInfo);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Replaces DataMgr.ghDkpTaskInfo wholesale with a Dictionary&lt;Int32,DkpdailyData&gt;.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_ghDkpTaskInfo(IntPtr l) {
		try {
			Dictionary<System.Int32, DkpdailyData> v;
			checkType(l,2,out v);
			DataMgr.ghDkpTaskInfo=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// heroBuZhenCondition and petBuZhenCondition both hold List&lt;BuZhenCondition&gt;.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_heroBuZhenCondition(IntPtr l) {
		try {
			pushValue(l,DataMgr.heroBuZhenCondition);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Replaces DataMgr.heroBuZhenCondition with the list at index 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_heroBuZhenCondition(IntPtr l) {
		try {
			List<BuZhenCondition> v;
			checkType(l,2,out v);
			DataMgr.heroBuZhenCondition=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Live getter for DataMgr.petBuZhenCondition.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_petBuZhenCondition(IntPtr l) {
		try {
			pushValue(l,DataMgr.petBuZhenCondition);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Replaces DataMgr.petBuZhenCondition with the list at index 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_petBuZhenCondition(IntPtr l) {
		try {
			List<BuZhenCondition> v;
			checkType(l,2,out v);
			DataMgr.petBuZhenCondition=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Live getter for DataMgr.payInfoDict.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_payInfoDict(IntPtr l) {
		try {
			pushValue(l,DataMgr.payInfoDict);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Replaces DataMgr.payInfoDict wholesale with a Dictionary&lt;Int32,PayData&gt;.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_payInfoDict(IntPtr l) {
		try {
			Dictionary<System.Int32, PayData> v;
			checkType(l,2,out v);
			DataMgr.payInfoDict=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Live getter for DataMgr.feedbackList.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_feedbackList(IntPtr l) {
		try {
			pushValue(l,DataMgr.feedbackList);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Replaces DataMgr.feedbackList with a List&lt;FeedbackData&gt;.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_feedbackList(IntPtr l) {
		try {
			List<FeedbackData> v;
			checkType(l,2,out v);
			DataMgr.feedbackList=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Live getter for DataMgr.sevendayDataList, a dictionary despite the List in its name.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_sevendayDataList(IntPtr l) {
		try {
			pushValue(l,DataMgr.sevendayDataList);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Replaces DataMgr.sevendayDataList wholesale with a Dictionary&lt;Int32,SevendayData&gt;.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_sevendayDataList(IntPtr l) {
		try {
			Dictionary<System.Int32, SevendayData> v;
			checkType(l,2,out v);
			DataMgr.sevendayDataList=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Live getter for DataMgr.promotionDataList, also a dictionary.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_promotionDataList(IntPtr l) {
		try {
			pushValue(l,DataMgr.promotionDataList);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Replaces DataMgr.promotionDataList wholesale with a Dictionary&lt;Int32,PromotionData&gt;.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_promotionDataList(IntPtr l) {
		try {
			Dictionary<System.Int32, PromotionData> v;
			checkType(l,2,out v);
			DataMgr.promotionDataList=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Live getter for DataMgr.heroPreviewDataList, a List&lt;HeroPreviewData&gt;.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_heroPreviewDataList(IntPtr l) {
		try {
			pushValue(l,DataMgr.heroPreviewDataList);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Replaces DataMgr.heroPreviewDataList with the list at index 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_heroPreviewDataList(IntPtr l) {
		try {
			List<HeroPreviewData> v;
			checkType(l,2,out v);
			DataMgr.heroPreviewDataList=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Live getter for DataMgr.XdzrewardDataList.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_XdzrewardDataList(IntPtr l) {
		try {
			pushValue(l,DataMgr.XdzrewardDataList);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Replaces DataMgr.XdzrewardDataList wholesale with a Dictionary&lt;Int32,XdzrewardData&gt;.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_XdzrewardDataList(IntPtr l) {
		try {
			Dictionary<System.Int32, XdzrewardData> v;
			checkType(l,2,out v);
			DataMgr.XdzrewardDataList=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Live getter for DataMgr.raceDataMapList.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_raceDataMapList(IntPtr l) {
		try {
			pushValue(l,DataMgr.raceDataMapList);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Replaces DataMgr.raceDataMapList with a Dictionary&lt;Int32,JsonData&gt;.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_raceDataMapList(IntPtr l) {
		try {
			Dictionary<System.Int32,JsonData> v;
			checkType(l,2,out v);
			DataMgr.raceDataMapList=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Live getter for DataMgr.talentHeroMapList.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_talentHeroMapList(IntPtr l) {
		try {
			pushValue(l,DataMgr.talentHeroMapList);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Replaces DataMgr.talentHeroMapList wholesale with a Dictionary&lt;Int32,TalentheroData&gt;.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_talentHeroMapList(IntPtr l) {
		try {
			Dictionary<System.Int32,TalentheroData> v;
			checkType(l,2,out v);
			DataMgr.talentHeroMapList=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Live getter for DataMgr.talentlimitMapList.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_talentlimitMapList(IntPtr l) {
		try {
			pushValue(l,DataMgr.talentlimitMapList);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Replaces DataMgr.talentlimitMapList wholesale with a
	/// Dictionary&lt;Int32,TalentlimitData&gt;.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_talentlimitMapList(IntPtr l) {
		try {
			Dictionary<System.Int32,TalentlimitData> v;
			checkType(l,2,out v);
			DataMgr.talentlimitMapList=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Live getter for DataMgr.talentuseMapList.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_talentuseMapList(IntPtr l) {
		try {
			pushValue(l,DataMgr.talentuseMapList);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Replaces DataMgr.talentuseMapList wholesale with a Dictionary&lt;Int32,TalentuseData&gt;.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_talentuseMapList(IntPtr l) {
		try {
			Dictionary<System.Int32,TalentuseData> v;
			checkType(l,2,out v);
			DataMgr.talentuseMapList=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Live getter for DataMgr.ladderPVPrewardDataList, a List&lt;LadderPVPrewardData&gt;.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_ladderPVPrewardDataList(IntPtr l) {
		try {
			pushValue(l,DataMgr.ladderPVPrewardDataList);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Replaces DataMgr.ladderPVPrewardDataList with the list at index 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_ladderPVPrewardDataList(IntPtr l) {
		try {
			List<LadderPVPrewardData> v;
			checkType(l,2,out v);
			DataMgr.ladderPVPrewardDataList=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Live getter for the DataMgr.UpdateURL string.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_UpdateURL(IntPtr l) {
		try {
			pushValue(l,DataMgr.UpdateURL);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Replaces DataMgr.UpdateURL with the string at index 2; no format check happens here.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_UpdateURL(IntPtr l) {
		try {
			System.String v;
			checkType(l,2,out v);
			DataMgr.UpdateURL=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Live getter for DataMgr.galleryDatas.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_galleryDatas(IntPtr l) {
		try {
			pushValue(l,DataMgr.galleryDatas);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Replaces DataMgr.galleryDatas with a List&lt;GalleryData&gt;.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_galleryDatas(IntPtr l) {
		try {
			List<GalleryData> v;
			checkType(l,2,out v);
			DataMgr.galleryDatas=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Live getter for DataMgr.VipinfoDatas.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_VipinfoDatas(IntPtr l) {
		try {
			pushValue(l,DataMgr.VipinfoDatas);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Replaces DataMgr.VipinfoDatas wholesale with a Dictionary&lt;Int32,VipinfoData&gt;.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_VipinfoDatas(IntPtr l) {
		try {
			Dictionary<System.Int32, VipinfoData> v;
			checkType(l,2,out v);
			DataMgr.VipinfoDatas=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Live getter for DataMgr.duihuaDatas.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_duihuaDatas(IntPtr l) {
		try {
			pushValue(l,DataMgr.duihuaDatas);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Replaces DataMgr.duihuaDatas wholesale with a Dictionary&lt;Int32,DuihuaData&gt;.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_duihuaDatas(IntPtr l) {
		try {
			Dictionary<System.Int32,DuihuaData> v;
			checkType(l,2,out v);
			DataMgr.duihuaDatas=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// MaxGhlevelDataId is the last read/write property; the Int32 fields after it are read-only
	/// from Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_MaxGhlevelDataId(IntPtr l) {
		try {
			pushValue(l,DataMgr.MaxGhlevelDataId);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Converts index 2 into Int32 and stores it in DataMgr.MaxGhlevelDataId.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_MaxGhlevelDataId(IntPtr l) {
		try {
			System.Int32 v;
			checkType(l,2,out v);
			DataMgr.MaxGhlevelDataId=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// From here to get_progress the getters read DataMgr fields live but are registered in reg
	/// without setters.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_serverRefreshDataHourTime(IntPtr l) {
		try {
			pushValue(l,DataMgr.serverRefreshDataHourTime);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Live read of DataMgr.illegalMarketLostCount.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_illegalMarketLostCount(IntPtr l) {
		try {
			pushValue(l,DataMgr.illegalMarketLostCount);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Live read of DataMgr.maxHeroDengJieLv.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_maxHeroDengJieLv(IntPtr l) {
		try {
			pushValue(l,DataMgr.maxHeroDengJieLv);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Live read of DataMgr.maxPetDengJieLv.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_maxPetDengJieLv(IntPtr l) {
		try {
			pushValue(l,DataMgr.maxPetDengJieLv);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Live read of DataMgr.tipsEquitLimitLV.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_tipsEquitLimitLV(IntPtr l) {
		try {
			pushValue(l,DataMgr.tipsEquitLimitLV);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Live read of DataMgr.tipsSkillLimitLV.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_tipsSkillLimitLV(IntPtr l) {
		try {
			pushValue(l,DataMgr.tipsSkillLimitLV);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Live read of DataMgr.tipsHeroStrengthLimitLV.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_tipsHeroStrengthLimitLV(IntPtr l) {
		try {
			pushValue(l,DataMgr.tipsHeroStrengthLimitLV);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Each read samples DataMgr.progress at that moment; Lua code polling it gets a fresh value
	/// each time.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_progress(IntPtr l) {
		try {
			pushValue(l,DataMgr.progress);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Builds the Lua-side DataMgr table. The calls must stay in this order: getTypeTable opens the
	/// table, the addMember calls fill it, and createTypeMetatable closes it.
	/// </summary>
	static public void reg(IntPtr l) {
		// Opens the type table named "DataMgr"; every addMember call below works on it, so this
		// call has to come first.
		getTypeTable(l,"DataMgr");
		// Functions are registered without an explicit name, so the Lua name comes from the
		// delegate's method; renaming a wrapper in this file changes what Lua code must call.
		addMember(l,LoadAllFile_s);
		addMember(l,_LoadTestFile_s);
		addMember(l,LoadBaseFile_s);
		addMember(l,LoadCoreFile_s);
		addMember(l,LoadString_s);
		addMember(l,GetMaxLevel_s);
		addMember(l,Load_s);
		addMember(l,LoadBuf_s);
		addMember(l,LoadChapterTable_s);
		addMember(l,LoadDrops_s);
		addMember(l,LoadServerList_s);
		addMember(l,LoadPlatform_s);
		addMember(l,LoadConfig_s);
		addMember(l,GetEquipGradeMoney_s);
		addMember(l,GetEquipGradeMoneyByItemId_s);
		addMember(l,GetMaxDengjie_s);
		addMember(l,IsHeroSuiPian_s);
		addMember(l,IsPetSuiPian_s);
		addMember(l,GetHeroId_s);
		addMember(l,GetItemType_s);
		addMember(l,GetGongHuiZhanCameraZPos_s);
		addMember(l,GetDiffSelectIndexByLv_s);
		addMember(l,GetDiffSelectLvByindex_s);
		addMember(l,GetItemNameNew_s);
		addMember(l,GetGuildWarBeiGuWuMaxCount_s);
		addMember(l,GetGuildWarGuWuCount_s);
		addMember(l,GetEquipLvUpNeedNum_s);
		addMember(l,GetEquipLvToSpLvUpNeedNum_s);
		addMember(l,GetIcon_s);
		addMember(l,GetItemInfo_s);
		addMember(l,GetHero_s);
		addMember(l,GetHeroAttrubute_s);
		addMember(l,GetMonster_s);
		addMember(l,GetChapterTable_s);
		addMember(l,GetChapterKeyById_s);
		addMember(l,GetLevelNeedPower_s);
		addMember(l,GetGHLevel_s);
		addMember(l,HaveGHLevelReward_s);
		addMember(l,GetGHLevelRewardCount_s);
		addMember(l,GetGHLevelReward_s);
		addMember(l,GetGHLevelRewardItem_s);
		addMember(l,GetLevel_s);
		addMember(l,GetChapterIdOfLevel_s);
		addMember(l,GetChapter_s);
		addMember(l,GetString_s);
		addMember(l,GetStringFormat_s);
		addMember(l,GetHeroGrade_s);
		addMember(l,GetPlayGrade_s);
		addMember(l,GetPlayGradeLimit_s);
		addMember(l,GetPlayGradeData_s);
		addMember(l,GetEquip_s);
		addMember(l,GetItemAttrubuteValue_s);
		addMember(l,GetItemAttrubuteUpValue_s);
		addMember(l,GetItem_s);
		addMember(l,GetAttrubutStrByType_s);
		addMember(l,GetItemAtt_s);
		addMember(l,GetItemDef_s);
		addMember(l,GetItemHealth_s);
		addMember(l,GetItemAgile_s);
		addMember(l,GetItemCRI_s);
		addMember(l,GetItemANG_s);
		addMember(l,GetItemCUR_s);
		addMember(l,GetItemDengjie_s);
		addMember(l,GetItemName_s);
		addMember(l,GetItemGoType_s);
		addMember(l,GetQualityIconNameByQ_s);
		addMember(l,GetQualityByData_s);
		addMember(l,GetQuality_s);
		addMember(l,GetQualityByGetNum_s);
		addMember(l,GetIdQualityByData_s);
		addMember(l,GetIdQualityNoCheckSelfBag_s);
		addMember(l,GetIdQuality_s);
		addMember(l,GetIdQualityisCheckBag_s);
		addMember(l,GetSkillQuality_s);
		addMember(l,GetEquipCurrentDengjieMaxLv_s);
		addMember(l,GetMaxEquipJinJie_s);
		addMember(l,GetLvDengji_s);
		addMember(l,GetEquipMaxLv_s);
		addMember(l,GetMaxEquipDengJieLv_s);
		addMember(l,GetBombActivityCdTime_s);
		addMember(l,GetColor_s);
		addMember(l,AddStringColor_s);
		addMember(l,GetItemBaseValue_s);
		addMember(l,GetMixMaterialKindCount_s);
		addMember(l,GetMixNextDengJieMoney_s);
		addMember(l,GetFirstMixMaterialItemId_s);
		addMember(l,GetFirstMixMaterialItemCount_s);
		addMember(l,GetMixMaterialItemId_s);
		addMember(l,GetHaveMixMaterialItem_s);
		addMember(l,GetMixMaterialItemCount_s);
		addMember(l,GetItemGoArray_s);
		addMember(l,GetItemPrice_s);
		addMember(l,GetItemDes_s);
		addMember(l,GetDrops_s);
		addMember(l,getQualityUpgradeJDByTQ_s);
		addMember(l,GetPopularitylv_s);
		addMember(l,GetSkill_s);
		addMember(l,GetBuff_s);
		addMember(l,GetEgg_s);
		addMember(l,GetEffect_s);
		addMember(l,GetPower_s);
		addMember(l,GetUserewards_s);
		addMember(l,GetUserewardsPrice_s);
		addMember(l,GetJinJie_s);
		addMember(l,GetSoulNeedCoin_s);
		addMember(l,GetSoul_s);
		addMember(l,GetRankrewards_s);
		addMember(l,GetMusic_s);
		addMember(l,GetFormatEquipLvupShowArray_s);
		addMember(l,GetEveryDayAcitveTableData_s);
		addMember(l,GetEveryDayActiveBoxTableData_s);
		addMember(l,GetAtkParameter_s);
		addMember(l,GetDefensiveParameter_s);
		addMember(l,GetSkillParameter_s);
		addMember(l,GetHeroParameter_s);
		addMember(l,GetRewardDataFromJsonGetVersion_s);
		addMember(l,GetRewardDataFromJson_s);
		addMember(l,GetGonghuiZheKouStr_s);
		addMember(l,GetRewardFromBmpkData_s);
		addMember(l,GetEffectSync_s);
		addMember(l,GetVipinfoData_s);
		addMember(l,GetDuihuaData_s);
		addMember(l,GetFuBenMaxCount_s);
		addMember(l,GetBuZhenHeroMaxNum_s);
		addMember(l,GetNextBuZhenHeroMaxNum_s);
		addMember(l,GetBuZhenPetMaxNum_s);
		addMember(l,GetNextBuZhenPetMaxNum_s);
		addMember(l,FilterText_s);
		addMember(l,GetLevelshowData_s);
		addMember(l,GetJibanData_s);
		addMember(l,GetSkillChangeByLv_s);
		addMember(l,GetGalleryDatasByHeroId_s);
		addMember(l,GetQualitystrByQLv_s);
		addMember(l,GetAttributeIconName_s);
		addMember(l,GetMonthCarData_s);
		addMember(l,GetSuperMonthCarData_s);
		addMember(l,GetMonthCarNowGetReward_s);
		addMember(l,GetSuperMonthCarNowGetReward_s);
		addMember(l,GetRingRatioConfig_s);
		addMember(l,GetMaxRingRatioLv_s);
		addMember(l,GetDayDataFitstNameBayDay_s);
		addMember(l,GetDayDataBayDay_s);
		addMember(l,GetBullet_s);
		addMember(l,CanGoShop_s);
		addMember(l,GetHeroPreviewData_s);
		addMember(l,GetShiPinQiangHuaLv_s);
		addMember(l,GetShiPinQiangHuaMinLv_s);
		addMember(l,GetLasatChapterLevelIdByLevelId_s);
		addMember(l,UnloadCache_s);
		addMember(l,LoadCharacterRes_s);
		addMember(l,InstantiateCharacter_s);
		addMember(l,LoadCharacterTex_s);
		addMember(l,LoadEffectRes_s);
		addMember(l,InstantiateEffect_s);
		addMember(l,CacheUIAtlasBundle_s);
		addMember(l,UnloadUIAtlas_s);
		addMember(l,GetUIAtlas_s);
		addMember(l,LoadUIRes_s);
		addMember(l,GetFeedbackListFirstLv_s);
		addMember(l,GetYiZhiLiByLevel_s);
		addMember(l,GetLimitheroData_s);
		addMember(l,GetLimitheroDataCount_s);
		addMember(l,GetLimitheroDataByLv_s);
		addMember(l,GetForecastDataInfoCount_s);
		addMember(l,GetForecastDataInfoById_s);
		addMember(l,GetForecastDataInfoByIndex_s);
		addMember(l,GetForecastDataInfoSmallLvBuZheng_s);
		addMember(l,GetForecastDataInfoByLv_s);
		addMember(l,GetLadderPVPrewardDataInfoByRank_s);
		addMember(l,GetSkillIdByTalnetLevel_s);
		addMember(l,GetTalnetCengjiBySkillId_s);
		addMember(l,GetTalnetMaxLvBySkillId_s);
		// Properties are registered with explicit string names plus a getter and a setter slot;
		// null in the setter slot registers no setter, so the property is read-only from Lua.
		addMember(l,"hatchpoolfreeStr",get_hatchpoolfreeStr,null,false);
		addMember(l,"MinChangeSuiPianNum",get_MinChangeSuiPianNum,null,false);
		addMember(l,"FightCoinTypeId",get_FightCoinTypeId,null,false);
		addMember(l,"CoinTypeId",get_CoinTypeId,null,false);
		addMember(l,"CrystalTypeId",get_CrystalTypeId,null,false);
		addMember(l,"HeroExpTypeId",get_HeroExpTypeId,null,false);
		addMember(l,"vipExp",get_vipExp,null,false);
		// The literal getters defined at the top of the file are registered here, after the live
		// read-only fields.
		addMember(l,"xilianCoin",get_xilianCoin,null,false);
		addMember(l,"YiZhiCoin",get_YiZhiCoin,null,false);
		addMember(l,"RongLianCoin",get_RongLianCoin,null,false);
		addMember(l,"SkillPointTypeId",get_SkillPointTypeId,null,false);
		addMember(l,"CoinJiTanChouTypeId",get_CoinJiTanChouTypeId,null,false);
		addMember(l,"CrystalJiTanChouTypeId",get_CrystalJiTanChouTypeId,null,false);
		addMember(l,"GuildDkpTypeId",get_GuildDkpTypeId,null,false);
		addMember(l,"PowerTypeId",get_PowerTypeId,null,false);
		addMember(l,"TeamRefreshTypeId",get_TeamRefreshTypeId,null,false);
		addMember(l,"jingjiChangHuoTypeId",get_jingjiChangHuoTypeId,null,false);
		addMember(l,"GoblinCoinTypeId",get_GoblinCoinTypeId,null,false);
		addMember(l,"RandEggTypeId",get_RandEggTypeId,null,false);
		addMember(l,"NullJieZhiId",get_NullJieZhiId,null,false);
		addMember(l,"NullHuiZhangIconId",get_NullHuiZhangIconId,null,false);
		addMember(l,"tianTiPvpRongYu",get_tianTiPvpRongYu,null,false);
		addMember(l,"ziZunXiLianShiId",get_ziZunXiLianShiId,null,false);
		addMember(l,"attributeRestStore",get_attributeRestStore,null,false);
		addMember(l,"worldpowerItem",get_worldpowerItem,null,false);
		addMember(l,"MaxWorldPower",get_MaxWorldPower,null,false);
		addMember(l,"MaxHeroId",get_MaxHeroId,null,false);
		// From platform to MaxGhlevelDataId each property passes both its get_ and set_ callbacks,
		// making it writable from Lua.
		addMember(l,"platform",get_platform,set_platform,false);
		addMember(l,"loginVer",get_loginVer,set_loginVer,false);
		addMember(l,"gameVer",get_gameVer,set_gameVer,false);
		addMember(l,"ver1",get_ver1,set_ver1,false);
		addMember(l,"ver2",get_ver2,set_ver2,false);
		addMember(l,"verCode",get_verCode,set_verCode,false);
		addMember(l,"version",get_version,set_version,false);
		addMember(l,"patcherVer",get_patcherVer,set_patcherVer,false);
		addMember(l,"zhanChangCamera",get_zhanChangCamera,set_zhanChangCamera,false);
		addMember(l,"warningGlobalStrFormat",get_warningGlobalStrFormat,set_warningGlobalStrFormat,false);
		addMember(l,"warningAllGlobalStrFormat",get_warningAllGlobalStrFormat,set_warningAllGlobalStrFormat,false);
		addMember(l,"invalidValue",get_invalidValue,set_invalidValue,false);
		addMember(l,"invalidGuildId",get_invalidGuildId,set_invalidGuildId,false);
		addMember(l,"heroDatas",get_heroDatas,set_heroDatas,false);
		addMember(l,"chapters",get_chapters,set_chapters,false);
		addMember(l,"jsd_items",get_jsd_items,set_jsd_items,false);
		addMember(l,"jsd_tasks",get_jsd_tasks,set_jsd_tasks,false);
		addMember(l,"jsd_souls",get_jsd_souls,set_jsd_souls,false);
		addMember(l,"yizhiliInfo",get_yizhiliInfo,set_yizhiliInfo,false);
		addMember(l,"LimitheroDataInfo",get_LimitheroDataInfo,set_LimitheroDataInfo,false);
		addMember(l,"ForecastDataInfo",get_ForecastDataInfo,set_ForecastDataInfo,false);
		addMember(l,"serverList",get_serverList,set_serverList,false);
		addMember(l,"upgradeSkillList",get_upgradeSkillList,set_upgradeSkillList,false);
		addMember(l,"qualityUpgradeList",get_qualityUpgradeList,set_qualityUpgradeList,false);
		addMember(l,"Data_GongHuiIcon",get_Data_GongHuiIcon,set_Data_GongHuiIcon,false);
		addMember(l,"Data_HeadIcon",get_Data_HeadIcon,set_Data_HeadIcon,false);
		addMember(l,"jsd_rankrewards",get_jsd_rankrewards,set_jsd_rankrewards,false);
		addMember(l,"jsd_musices",get_jsd_musices,set_jsd_musices,false);
		addMember(l,"Config",get_Config,set_Config,false);
		addMember(l,"PKConfig",get_PKConfig,set_PKConfig,false);
		addMember(l,"EquipGradeList",get_EquipGradeList,set_EquipGradeList,false);
		addMember(l,"data_active",get_data_active,set_data_active,false);
		addMember(l,"data_activeBox",get_data_activeBox,set_data_activeBox,false);
		addMember(l,"data_EquipLvUpList",get_data_EquipLvUpList,set_data_EquipLvUpList,false);
		addMember(l,"data_mainCondition",get_data_mainCondition,set_data_mainCondition,false);
		addMember(l,"data_fight",get_data_fight,set_data_fight,false);
		addMember(l,"data_JewelryData",get_data_JewelryData,set_data_JewelryData,false);
		addMember(l,"ghLvlupInfo",get_ghLvlupInfo,set_ghLvlupInfo,false);
		addMember(l,"ghDkpTaskInfo",get_ghDkpTaskInfo,set_ghDkpTaskInfo,false);
		addMember(l,"heroBuZhenCondition",get_heroBuZhenCondition,set_heroBuZhenCondition,false);
		addMember(l,"petBuZhenCondition",get_petBuZhenCondition,set_petBuZhenCondition,false);
		addMember(l,"payInfoDict",get_payInfoDict,set_payInfoDict,false);
		addMember(l,"feedbackList",get_feedbackList,set_feedbackList,false);
		addMember(l,"sevendayDataList",get_sevendayDataList,set_sevendayDataList,false);
		addMember(l,"promotionDataList",get_promotionDataList,set_promotionDataList,false);
		addMember(l,"heroPreviewDataList",get_heroPreviewDataList,set_heroPreviewDataList,false);
		addMember(l,"XdzrewardDataList",get_XdzrewardDataList,set_XdzrewardDataList,false);
		addMember(l,"raceDataMapList",get_raceDataMapList,set_raceDataMapList,false);
		addMember(l,"talentHeroMapList",get_talentHeroMapList,set_talentHeroMapList,false);
		addMember(l,"talentlimitMapList",get_talentlimitMapList,set_talentlimitMapList,false);
		addMember(l,"talentuseMapList",get_talentuseMapList,set_talentuseMapList,false);
		addMember(l,"ladderPVPrewardDataList",get_ladderPVPrewardDataList,set_ladderPVPrewardDataList,false);
		addMember(l,"UpdateURL",get_UpdateURL,set_UpdateURL,false);
		addMember(l,"galleryDatas",get_galleryDatas,set_galleryDatas,false);
		addMember(l,"VipinfoDatas",get_VipinfoDatas,set_VipinfoDatas,false);
		addMember(l,"duihuaDatas",get_duihuaDatas,set_duihuaDatas,false);
		addMember(l,"MaxGhlevelDataId",get_MaxGhlevelDataId,set_MaxGhlevelDataId,false);
		// The trailing group goes back to null setters, matching the getters defined without set_
		// counterparts.
		addMember(l,"serverRefreshDataHourTime",get_serverRefreshDataHourTime,null,false);
		addMember(l,"illegalMarketLostCount",get_illegalMarketLostCount,null,false);
		addMember(l,"maxHeroDengJieLv",get_maxHeroDengJieLv,null,false);
		addMember(l,"maxPetDengJieLv",get_maxPetDengJieLv,null,false);
		addMember(l,"tipsEquitLimitLV",get_tipsEquitLimitLV,null,false);
		addMember(l,"tipsSkillLimitLV",get_tipsSkillLimitLV,null,false);
		addMember(l,"tipsHeroStrengthLimitLV",get_tipsHeroStrengthLimitLV,null,false);
		addMember(l,"progress",get_progress,null,false);
		// Finishes the type with null in the constructor slot, so this binding gives Lua no way to
		// construct a DataMgr, and with UnityEngine.MonoBehaviour as the base type.
		createTypeMetatable(l,null, typeof(DataMgr),typeof(UnityEngine.MonoBehaviour));
	}
}

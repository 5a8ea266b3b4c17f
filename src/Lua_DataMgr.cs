using System;
using System.Collections.Generic;
using LitJson;
using LuaInterface;
using SLua;

public partial class Lua_DataMgr : LuaObject {
	
	/// <summary>
	/// Lua-facing accessors for DataMgr statics and fixed ids. Each getter pushes one value and
	/// returns 1, the count of results Lua receives. Each setter returns 0 because it pushes
	/// nothing. The MonoPInvokeCallback attribute lets native Lua code call these static methods
	/// under Mono's ahead-of-time compilation.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_xilianCoin(IntPtr l) {
		// Exceptions must not unwind through the native Lua frames that called in. Every accessor
		// catches them and reports them to Lua instead.
		try {
			// The id is pushed as a literal, not read from DataMgr. Changing a matching value
			// elsewhere in C# does not change what Lua reads here.
			pushValue(l,69984);
			return 1;
		}
		catch(Exception e) {
			// Raises a Lua error carrying the full exception text, including the C# stack trace,
			// so the calling script or its pcall sees the failure.
			LuaDLL.luaL_error(l, e.ToString());
			// luaL_error unwinds back into Lua, so this return is there for the compiler rather
			// than as a real result.
			return 0;
		}
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_YiZhiCoin(IntPtr l) {
		try {
			pushValue(l,69985);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_RongLianCoin(IntPtr l) {
		try {
			pushValue(l,69986);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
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
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_CrystalJiTanChouTypeId(IntPtr l) {
		try {
			// Pushes 69996, the same number as NullJieZhiId, so Lua cannot tell these two ids
			// apart by value.
			pushValue(l,69996);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_GuildDkpTypeId(IntPtr l) {
		try {
			// The only negative id in this group. Scripts that assume type ids are positive will
			// treat it differently.
			pushValue(l,-1009);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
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
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_NullJieZhiId(IntPtr l) {
		try {
			// Same number as CrystalJiTanChouTypeId. A Lua comparison against either id matches
			// both.
			pushValue(l,69996);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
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
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_MaxWorldPower(IntPtr l) {
		try {
			// The cap of 50 is fixed here, not read from DataMgr, so changing it requires editing
			// this line.
			pushValue(l,50);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_MaxHeroId(IntPtr l) {
		try {
			// The upper hero id bound of 3000 is fixed here in the same way as the other literals.
			pushValue(l,3000);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_platform(IntPtr l) {
		try {
			// Pushes the DataMgr.Platform enum value as SLua represents it for Lua.
			pushValue(l,DataMgr.platform);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_platform(IntPtr l) {
		try {
			DataMgr.Platform v;
			// The new value is read from stack slot 2. Slot 1 is never read by any setter in this
			// class.
			checkType<DataMgr.Platform>(l,2,out v);
			// Takes effect for every later C# or Lua reader of DataMgr.platform. Nothing else is
			// notified of the change.
			DataMgr.platform = v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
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
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_loginVer(IntPtr l) {
		try {
			System.String v;
			// The value must convert to a C# string. A failed conversion lands in the catch below
			// and becomes a Lua error.
			checkType(l,2,out v);
			// Assignment replaces the shared string for all later readers of DataMgr.loginVer.
			DataMgr.loginVer = v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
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
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_verCode(IntPtr l) {
		try {
			System.Int32 v;
			// verCode is an Int32, so the Lua number is converted to a 32-bit integer rather than
			// kept as a double.
			checkType(l,2,out v);
			DataMgr.verCode = v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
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
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_patcherVer(IntPtr l) {
		try {
			System.Int32 v;
			// patcherVer is read as an Int32, like verCode, while the other version fields are
			// strings.
			checkType(l,2,out v);
			DataMgr.patcherVer = v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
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
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_zhanChangCamera(IntPtr l) {
		try {
			ZhanChangCamera[] v;
			// The whole camera array is replaced. Existing entries are not merged or updated in
			// place.
			checkType<ZhanChangCamera[]>(l,2,out v);
			DataMgr.zhanChangCamera = v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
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
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_warningGlobalStrFormat(IntPtr l) {
		try {
			System.String v;
			checkType(l,2,out v);
			// Later code using this string as a format pattern depends on whatever placeholders
			// the new value contains.
			DataMgr.warningGlobalStrFormat = v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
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
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_invalidValue(IntPtr l) {
		try {
			System.Int32 v;
			checkType(l,2,out v);
			// Readers that compare against DataMgr.invalidValue after this set will use the new
			// number. Values stored earlier under the old number no longer match.
			DataMgr.invalidValue = v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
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
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_invalidGuildId(IntPtr l) {
		try {
			System.Int32 v;
			checkType(l,2,out v);
			// The same rule applies to invalidGuildId: ids saved before the change keep the old
			// sentinel value.
			DataMgr.invalidGuildId = v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_heroDatas(IntPtr l) {
		try {
			// Pushes the hero table keyed by Int32 id. The pushed object is whatever
			// DataMgr.heroDatas holds at call time, including null.
			pushValue(l,DataMgr.heroDatas);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_heroDatas(IntPtr l) {
		try {
			Dictionary<System.Int32,HeroData> v;
			// The Lua argument must convert to a Dictionary with Int32 keys and HeroData values,
			// or the catch turns the failure into a Lua error.
			checkType<Dictionary<System.Int32,HeroData>>(l,2,out v);
			// Only the reference is swapped. C# code that cached the previous dictionary keeps
			// using that old one.
			DataMgr.heroDatas = v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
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
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_chapters(IntPtr l) {
		try {
			Dictionary<System.Int32,ChapterData> v;
			checkType<Dictionary<System.Int32,ChapterData>>(l,2,out v);
			// Replaces the chapter table for all later lookups. Chapters absent from the new table
			// are gone, not kept.
			DataMgr.chapters = v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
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
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_jsd_souls(IntPtr l) {
		try {
			Dictionary<System.Int32,JsonData> v;
			// Soul entries are raw LitJson JsonData, so there is no typed schema. Field access on
			// them depends on the JSON shape each entry carries.
			checkType<Dictionary<System.Int32,JsonData>>(l,2,out v);
			DataMgr.jsd_souls = v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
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
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_serverList(IntPtr l) {
		try {
			Dictionary<System.String,System.String> v;
			checkType<Dictionary<System.String,System.String>>(l,2,out v);
			// Server entries are string-to-string pairs. The new dictionary fully replaces the
			// previous list.
			DataMgr.serverList = v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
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
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_upgradeSkillList(IntPtr l) {
		try {
			System.Collections.Generic.List<JsonData> v;
			// upgradeSkillList holds JsonData in list order. Scripts indexing it by position
			// depend on the order of the new list.
			checkType<System.Collections.Generic.List<JsonData>>(l,2,out v);
			DataMgr.upgradeSkillList = v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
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
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_qualityUpgradeList(IntPtr l) {
		try {
			System.Collections.Generic.List<JsonData> v;
			// Like upgradeSkillList, this setter swaps the whole ordered JsonData list.
			checkType<System.Collections.Generic.List<JsonData>>(l,2,out v);
			DataMgr.qualityUpgradeList = v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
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
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_Data_GongHuiIcon(IntPtr l) {
		try {
			System.Collections.Generic.List<GhiconData> v;
			// Guild icons use the same GhiconData element type as head icons. Nothing here stops
			// one list from being assigned where the other is expected.
			checkType<System.Collections.Generic.List<GhiconData>>(l,2,out v);
			DataMgr.Data_GongHuiIcon = v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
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
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_Data_HeadIcon(IntPtr l) {
		try {
			System.Collections.Generic.List<GhiconData> v;
			// Replaces the head icon list. Code holding the previous list does not see the change.
			checkType<System.Collections.Generic.List<GhiconData>>(l,2,out v);
			DataMgr.Data_HeadIcon = v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	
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
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_jsd_rankrewards(IntPtr l) {
		try {
			Dictionary<System.Int32,JsonData> v;
			// Rank rewards are keyed by Int32 with raw JsonData values, the same shape as
			// jsd_souls.
			checkType<Dictionary<System.Int32,JsonData>>(l,2,out v);
			DataMgr.jsd_rankrewards = v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
}

using System;
using System.IO;
using System.Net;
using System.Text;
using SLua;
using UnityEngine;
using Xunit;

// Scripts run as the game runs them: Lua started by LuaMgr.Init/InitLua (the binder registers every
// Lua_* class, unity.lua and init.lua come from the lua.bytes bundle), a script made by NewTable
// through LuaMgr's loader, its functions called through LuaMgr.
public class LuaTests
{
	const string Script = "local HeroLv = {}\n"
		+ "function HeroLv.Raise(hero) hero.LV = DataMgr.GetMaxLevel(hero.LV) return hero.LV end\n"
		+ "function HeroLv.Set(hero, lv) hero.LV = lv end\n"
		+ "return HeroLv";

	static LuaTable Load()
	{
		string root = Directory.GetCurrentDirectory();
		while (!File.Exists(Path.Combine(root, "Game.slnx"))) root = Path.GetDirectoryName(root);
		Application.dataFolder = Path.Combine(root, "data");
		Application.streamingAssetsFolder = root;
		DataMgr._LoadTestFile();
		if (LuaMgr.luaState == null)
		{
			LuaMgr.Init();
			LuaMgr.InitLua();
		}
		// The loader hands out what it holds before it looks in the bundle.
		LuaMgr.resDict["herolv"] = Encoding.UTF8.GetBytes(Script);
		return LuaMgr.NewTable("herolv");
	}

	[Fact]
	public void ScriptReadsAndWritesAHeroAndCallsDataMgr()
	{
		LuaTable t = Load();
		Hero hero = new Hero();
		hero.LV = 3;
		// playgrade.json: a level 3 player's heroes go up to level 8.
		Assert.Equal(8, LuaMgr.CallInt(LuaMgr.GetFunc(t, "Raise"), hero));
		Assert.Equal(8, hero.LV);
	}

	[Fact]
	public void ScriptErrorComesBackAsExceptionAndLuaGoesOn()
	{
		LuaTable t = Load();
		Hero hero = new Hero();
		hero.LV = 3;
		// Lua_Hero's setter rejects a string for LV: the wrapper reports it and Lua raises it.
		Exception e = Assert.Throws<Exception>(() => LuaMgr.GetFunc(t, "Set").call(hero, "high"));
		Assert.Contains("expect number", e.Message);
		Assert.Equal(3, hero.LV);
		Assert.Equal(8, LuaMgr.CallInt(LuaMgr.GetFunc(t, "Raise"), hero));
	}

	// The hero window from the main city runs its script (NewShowRoles in the lua.bytes
	// bundle): Awake gets the window, and each hero picked in the list reaches SetSelectHero.
	[Fact]
	public void TheHeroWindowRunsItsScriptWithThePickedHero()
	{
		HttpListener server = LoginTests.EnterGame();
		try
		{
			LoginTests.Click("main_background/hero");
			StartTests.RunUntil(l => l.Contains("Knight"));
			GameObject window = GameObject.Find("NewShowRoles(Clone)");
			LuaTable script = window.GetComponent<LuaBehaviour>().table;
			Assert.Same(window, script["window"]);
			Assert.Same(GameMgr.GamePlayer.Bag_heroes[1001], script["hero"]);
		}
		finally { server.Stop(); }
	}
}

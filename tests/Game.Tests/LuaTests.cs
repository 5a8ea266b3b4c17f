using System;
using System.Text;
using SLua;
using Xunit;

// Scripts run on the SLua replacement (KeraLua's native Lua 5.4) through the first commit's binding
// of a config row, Lua_ActiveboxData.
public class LuaTests
{
	static LuaFunction Load(string script)
	{
		LuaSvr svr = new LuaSvr();
		Lua_ActiveboxData.reg(svr.luaState.L);
		LuaState.loaderDelegate = name => Encoding.UTF8.GetBytes(script);
		return (LuaFunction)svr.luaState.doFile("test");
	}

	[Fact]
	public void ScriptReadsWritesAndMakesABoundRow()
	{
		LuaFunction f = Load("return function(row) row.Coin = row.ID * 10; local made = ActiveboxData(); made.week = row.week .. ',5'; return made end");
		ActiveboxData row = new ActiveboxData { ID = 7, week = "1,3" };
		ActiveboxData made = (ActiveboxData)f.call(row);
		Assert.Equal(70, row.Coin);
		Assert.Equal("1,3,5", made.week);
	}

	[Fact]
	public void ScriptErrorComesBackAsExceptionAndLuaGoesOn()
	{
		LuaFunction f = Load("return function(row, v) row.needPoint = v; return row.needPoint end");
		ActiveboxData row = new ActiveboxData();
		// The binding's checkType rejects a string for an int: the wrapper reports it and Lua raises it.
		Exception e = Assert.Throws<Exception>(() => f.call(row, "many"));
		Assert.Contains("expect number at arg 2", e.Message);
		Assert.Equal(0, row.needPoint);
		Assert.Equal(12.0, f.call(row, 12));
	}
}

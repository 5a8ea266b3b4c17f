using System.Linq;
using System.Net;
using UnityEngine;
using Xunit;

// Job 24: the battlefield building of the main city loads the hub (scene DaTing); its stage mode
// (from level 18) takes the state from fightgetdata and loads the stage map with its resets.
public class BattlefieldTests
{
	[Fact]
	public void HubEntersTheStageMapWithTheServersState()
	{
		HttpListener server = LoginTests.EnterGame();
		try
		{
			GameMgr.GamePlayer.LV = 20;
			LoginTests.Click("Main Camera/zhanChang");
			LoginTests.Click("Battlefield(Clone)/zgBtn");
			Assert.Contains("Reset (2)", StartTests.RunUntil(l => l.Contains("Reset (2)")));
			Assert.Equal("ZhanChangZGScene", Application.loadedLevelName);
			Assert.True(GameMgr.zhanChang.infoList[1].isWin);
			Assert.Equal(2, GameMgr.zhanChang.levelList.Count);
		}
		finally { server.Stop(); }
	}
}

using System.Linq;
using System.Net;
using UnityEngine;
using Xunit;

// Job 24: the battlefield building of the main city loads the hub (scene DaTing); its stage mode
// (from level 18) takes the state from fightgetdata and loads the stage map with its resets; a tap
// on a won stage opens its chest (fightopenbox).
public class BattlefieldTests
{
	[Fact]
	public void HubEntersTheStageMapWithTheServersState()
	{
		HttpListener server = LoginTests.EnterGame();
		try
		{
			GameMgr.GamePlayer.LV = 20;
			LoginTests.Click("Main Camera/zhanChangGroup/zhanChangRow/zhanChang");
			LoginTests.Click("Battlefield(Clone)/zgBtnGroup/zgBtnRow/zgBtn");
			Assert.Contains("Reset (2)", StartTests.RunUntil(l => l.Contains("Reset (2)")));
			Assert.Equal("ZhanChangZGScene", Application.loadedLevelName);
			Assert.True(GameMgr.zhanChang.infoList[1].isWin);

			Program.Tap(Screen.width / 2 + " " + Screen.height / 2); // the won first stage's chest, before the map camera
			StartTests.RunUntil(l => GameMgr.zhanChang.infoList[1].isGetBox);
			Assert.True(GameMgr.zhanChang.infoList[1].isGetBox);
			Assert.Equal(5500, GameMgr.GamePlayer.COIN);
			Assert.NotNull(GameObject.Find("taskdone(Clone)"));
		}
		finally { server.Stop(); }
	}
}

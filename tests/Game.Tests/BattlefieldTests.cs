using System.Linq;
using System.Net;
using UnityEngine;
using Xunit;

// Job 24: the battlefield building of the main city loads the hub (scene DaTing); its stage mode
// (from level 18) takes the state from fightgetdata and loads the stage map with its resets; a tap
// on a won stage opens its chest (fightopenbox), and the stages are reset (fightreset); the next
// stage is fought through the formation and won (fightresult).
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

			Program.Tap(Screen.width / 2 + " " + Screen.height / 2); // the won first stage's chest, before the map camera
			StartTests.RunUntil(l => GameMgr.zhanChang.infoList[1].isGetBox);
			Assert.True(GameMgr.zhanChang.infoList[1].isGetBox);
			Assert.Equal(5500, GameMgr.GamePlayer.COIN);
			Assert.NotNull(GameObject.Find("taskdone(Clone)"));

			LoginTests.Click("Main Camera/resetBtn"); // the stages start again (fightreset)
			LoginTests.Click("UI Root/ZGRestPanel(Clone)/sureBtn");
			Assert.Contains("Reset (1)", StartTests.RunUntil(l => l.Contains("Reset (1)")));
			Assert.False(GameMgr.zhanChang.infoList[1].isWin);
		}
		finally { server.Stop(); }
	}
	[Fact]
	public void StageTwoIsFoughtAndWon()
	{
		HttpListener server = LoginTests.EnterGame();
		try
		{
			GameMgr.GamePlayer.LV = 20;
			LoginTests.Click("Main Camera/zhanChang");
			LoginTests.Click("Battlefield(Clone)/zgBtn");
			StartTests.RunUntil(l => l.Contains("Reset (2)"));
			Program.Tap("0 0"); // the first stage's chest
			LoginTests.Click("UI Root/taskdone(Clone)/ensureBtn");
			Program.Tap("0 0"); // the next stage
			Assert.Contains("900", StartTests.RunUntil(l => l.Contains("900")));
			LoginTests.Click("UI Root/ZCEnemyPanel(Clone)/challengeBtn");
			LoginTests.Click("Formation(Clone)/autoBuZhenBtn");
			LoginTests.Click("Formation(Clone)/m_actionScript");
			StartTests.RunUntil(l => Application.loadedLevelName == "zhenxing14");
			PlayerLoop.realTime = false;
			for (int i = 0; i < 5000 && Object.FindObjectOfType<UIFightResult>() == null; i++) PlayerLoop.Step();
			PlayerLoop.realTime = true;
			StartTests.RunUntil(l => GameMgr.zhanChang.infoList.ContainsKey(3));
			Assert.True(GameMgr.zhanChang.infoList[2].isWin);
			Assert.Equal(100, GameMgr.GamePlayer.PVPPOPULARITY);
		}
		finally { server.Stop(); }
	}
}

using System.Linq;
using System.Net;
using UnityEngine;
using Xunit;

// The battlefield building of the main city loads the hub (scene DaTing); its stage mode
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

			LoginTests.Click("Main Camera/resetBtnGroup/resetBtnRow/resetBtn"); // the stages start again (fightreset)
			LoginTests.Click("UI Root/ZGRestPanel(Clone)/sureBtnGroup/sureBtnRow/sureBtn");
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
			LoginTests.Click("Main Camera/zhanChangGroup/zhanChangRow/zhanChang");
			LoginTests.Click("Battlefield(Clone)/zgBtnGroup/zgBtnRow/zgBtn");
			StartTests.RunUntil(l => l.Contains("Reset (2)"));
			Program.Tap("0 0"); // the first stage's chest
			LoginTests.Click("UI Root/taskdone(Clone)/ensureBtnGroup/ensureBtnRow/ensureBtn");
			Program.Tap("0 0"); // the next stage
			Assert.Contains("900", StartTests.RunUntil(l => l.Contains("900")));
			LoginTests.Click("UI Root/ZCEnemyPanel(Clone)/challengeBtnGroup/challengeBtnRow/challengeBtn");
			LoginTests.Click("Formation(Clone)/autoBuZhenBtnGroup/autoBuZhenBtnRow/autoBuZhenBtn");
			LoginTests.Click("Formation(Clone)/m_actionScriptGroup/m_actionScriptRow/m_actionScript");
			StartTests.RunUntil(l => Application.loadedLevelName == "zhenxing14");
			RunBattle();
			StartTests.RunUntil(l => GameMgr.zhanChang.infoList.ContainsKey(3));
			Assert.True(GameMgr.zhanChang.infoList[2].isWin);
			Assert.Equal(100, GameMgr.GamePlayer.PVPPOPULARITY);
		}
		finally { server.Stop(); }
	}
	// The black market (showblackstate): the streak window, the formation, the rival found
	// (getblackplayer, getblackplayerstart) and fought on level 10005, the win counted (blackpvppk).
	[Fact]
	public void BlackMarketFightIsWon()
	{
		HttpListener server = LoginTests.EnterGame();
		try
		{
			LoginTests.Click("Main Camera/zhanChangGroup/zhanChangRow/zhanChang");
			LoginTests.Click("Battlefield(Clone)/alxBtnGroup/alxBtnRow/alxBtn");
			LoginTests.Click("HeiShiShowPanel(Clone)/enterBtnGroup/enterBtnRow/enterBtn");
			LoginTests.Click("Formation(Clone)/autoBuZhenBtnGroup/autoBuZhenBtnRow/autoBuZhenBtn");
			LoginTests.Click("Formation(Clone)/m_actionScriptGroup/m_actionScriptRow/m_actionScript");
			Assert.Contains("Dealer", StartTests.RunUntil(l => l.Contains("Dealer")));
			StartTests.RunUntil(l => Application.loadedLevelName == "zhenxing14");
			RunBattle();
			Assert.True(Fight.Inst.teams[1].TrueForAll(c => c.IsDead));
			StartTests.RunUntil(l => GameMgr.blackMarkWin == 1);
			Assert.Equal(1, GameMgr.blackMarkWin);
			Assert.Equal(150, GameMgr.GamePlayer.PVPPOPULARITY);
		}
		finally { server.Stop(); }
	}

	// The daily bosses: a difficulty chosen (boss_show, boss_chooselv), the first boss attacked
	// through the formation (boss_pkstart), beaten, and the result sent (boss_pkend).
	[Fact]
	public void DailyBossIsBeaten()
	{
		HttpListener server = LoginTests.EnterGame();
		try
		{
			LoginTests.Click("Main Camera/zhanChangGroup/zhanChangRow/zhanChang");
			LoginTests.Click("Battlefield(Clone)/asBtnGroup/asBtnRow/asBtn");
			LoginTests.Click("GiftBossLvChoose(Clone)/enterBtnGroup/enterBtnRow/enterBtn");
			LoginTests.Click("UI Root/RefeshPanel(Clone)/ensurebuttonGroup/ensurebuttonRow/ensurebutton");
			Assert.Contains("Difficulty 1: the chief hits harder.", StartTests.RunUntil(l => l.Contains("Difficulty 1: the chief hits harder.")));
			LoginTests.Click("GiftBoss(Clone)/t0");
			LoginTests.Click("GiftBoss(Clone)/attackBtnGroup/attackBtnRow/attackBtn");
			LoginTests.Click("Formation(Clone)/autoBuZhenBtnGroup/autoBuZhenBtnRow/autoBuZhenBtn");
			LoginTests.Click("Formation(Clone)/m_actionScriptGroup/m_actionScriptRow/m_actionScript");
			StartTests.RunUntil(l => Application.loadedLevelName == "zhenxing14");
			Assert.Equal(32001, GameMgr.gameData.levelId);
			RunBattle();
			Assert.True(Fight.Inst.teams[1].TrueForAll(c => c.IsDead));
			StartTests.RunUntil(l => GameMgr.GamePlayer.COIN == 5300);
			Assert.Equal(5300, GameMgr.GamePlayer.COIN);
		}
		finally { server.Stop(); }
	}

	// Runs the battle in game time until its result window shows.
	internal static void RunBattle()
	{
		PlayerLoop.realTime = false;
		for (int i = 0; i < 5000 && Object.FindObjectOfType<UIFightResult>() == null; i++) PlayerLoop.Step();
		PlayerLoop.realTime = true;
	}
}

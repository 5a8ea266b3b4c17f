using System.Linq;
using System.Net;
using UnityEngine;
using Xunit;

// The campaign map from the main city: the newest level through the formation into its
// battle, won, with the result's stars (pk), then a sweep of a level cleared at three stars
// (cleancopy); a chapter's star chest (getstarbox); an elite level's tries bought (buything).
public class CampaignTests
{
	[Fact]
	public void WinTheNewestLevelThenSweepAClearedOne()
	{
		HttpListener server = LoginTests.EnterGame();
		try
		{
			Assert.Contains("Bone Field", FormationTests.OpenFormation());
			LoginTests.Click("Formation(Clone)/autoBuZhenBtnGroup/autoBuZhenBtnRow/autoBuZhenBtn");
			LoginTests.Click("Formation(Clone)/m_actionScriptGroup/m_actionScriptRow/m_actionScript");
			PlayerLoop.realTime = false; // the battle runs in game time
			for (int i = 0; i < 5000 && Object.FindObjectOfType<UIFightResult>() == null; i++) PlayerLoop.Step();
			PlayerLoop.realTime = true;
			Assert.Contains("Bone Field", StartTests.RunUntil(l => l.Contains("Bone Field")));
			Assert.True(Fight.Inst.teams[1].TrueForAll(c => c.IsDead));
			int stars = GameMgr.levelInfos[9].easyStar; // the won level is marked with the fight's stars
			Assert.InRange(stars, 1, 3);
			Assert.Equal(5200, GameMgr.GamePlayer.COIN);

			LoginTests.Click("FightResult(Clone)/btn_nextlevelGroup/btn_nextlevelRow/btn_nextlevel");
			StartTests.RunUntil(l => Main.inst != null);
			LoginTests.Click("Main Camera/yuanZhengGroup/yuanZhengRow/yuanZheng");
			string total = 9 + stars + "/21"; // level 9 adds its stars
			Assert.Contains(total, StartTests.RunUntil(l => l.Contains(total)));
			LoginTests.Click("levelIcon/LevelIcon(Clone)");
			LoginTests.Click("EasyLevelWindow/saoDangBtnGroup/saoDangBtnRow/saoDangBtn");
			string[] sweep = StartTests.RunUntil(l => l.Contains("Sweep 1") && l.Contains("Sweeps left: 4"));
			Assert.Contains("Sweep 1", sweep);
			Assert.Equal(4, GameMgr.GamePlayer.FIGHTSWEEPTIMES);
			Assert.Equal(5200, GameMgr.GamePlayer.COIN);
		}
		finally { server.Stop(); }
	}

	// The shipped player (level 20, at least the 14 a lost battle's window needs) with nine levels
	// passed fights the tenth's stronger enemies: the battle,
	// logging no exception, is lost, FightLost shows and its close button returns to the main city.
	[Fact]
	public void LoseAStrongerLevelAndReturnToTheCity()
	{
		HttpListener server = LoginTests.EnterGame();
		System.IO.TextWriter log = Debug.output;
		try
		{
			for (int i = 1; i <= 9; i++) GameMgr.levelInfos[i] = new GameMgr.Level { levelId = i, easyStar = 3 };
			LoginTests.Click("Main Camera/yuanZhengGroup/yuanZhengRow/yuanZheng");
			LoginTests.Click("EasyLevelWindow/enterBtnGroup/enterBtnRow/enterBtn");
			LoginTests.Click("Formation(Clone)/autoBuZhenBtnGroup/autoBuZhenBtnRow/autoBuZhenBtn");
			LoginTests.Click("Formation(Clone)/m_actionScriptGroup/m_actionScriptRow/m_actionScript");
			StartTests.RunUntil(l => Fight.Inst != null);
			Debug.output = new System.IO.StringWriter();
			PlayerLoop.realTime = false; // the battle runs in game time
			for (int i = 0; i < 5000 && Object.FindObjectOfType<UIFightLost>() == null; i++) PlayerLoop.Step();
			PlayerLoop.realTime = true;
			Assert.DoesNotContain("Exception", Debug.output.ToString());
			Assert.True(Fight.Inst.teams[0].TrueForAll(c => c.IsDead));

			LoginTests.Click("FightLost(Clone)/closed_lostGroup/closed_lostRow/closed_lost");
			StartTests.RunUntil(l => Main.inst != null);
			Assert.Equal("zhucheng", Application.loadedLevelName);
		}
		finally { Debug.output = log; server.Stop(); }
	}

	// The chapter's 7-star chest is claimed and its reward shown under its title; on the elite tab
	// level 1 (cleared, no tries left) has its tries bought, then one is fought to its result.
	[Fact]
	public void ClaimAStarChestThenBuyAnEliteLevelsTriesAndFightIt()
	{
		HttpListener server = LoginTests.EnterGame();
		try
		{
			LoginTests.Click("Main Camera/yuanZhengGroup/yuanZhengRow/yuanZheng");
			LoginTests.Click("EasyLevelWindow/rewards1/boxBtnGroup/boxBtnRow/boxBtn");
			Assert.Contains("The Shore: 7-star chest", StartTests.RunUntil(l => l.Contains("The Shore: 7-star chest")));
			Assert.Equal(1, GameMgr.GetStarRewards(2).reward1);
			Assert.Null(GameObject.Find("EasyLevelWindow/buyNumBtnGroup/buyNumBtnRow/buyNumBtn")); // hidden on the normal map

			LoginTests.Click("MainLevelWindow(Clone)/easyTabGroup/easyTabRow/easyTab");
			LoginTests.Click("HardLevelWindow/levelIconGroup/levelIconRow/levelIcon/HardLevelIcon(Clone)");
			Assert.Contains("No tries left: 0/3", StartTests.RunUntil(l => l.Contains("No tries left: 0/3")));
			LoginTests.Click("HardLevelWindow/buyNumBtnGroup/buyNumBtnRow/buyNumBtn");
			LoginTests.Click("RefeshPanel(Clone)/ensurebuttonGroup/ensurebuttonRow/ensurebutton");
			Assert.Contains("Tries 3/3", StartTests.RunUntil(l => l.Contains("Tries 3/3")));
			Assert.Equal(1, GameMgr.levelInfos[1].buynum);

			LoginTests.Click("HardLevelWindow/enterBtnGroup/enterBtnRow/enterBtn");
			LoginTests.Click("Formation(Clone)/autoBuZhenBtnGroup/autoBuZhenBtnRow/autoBuZhenBtn");
			LoginTests.Click("Formation(Clone)/m_actionScriptGroup/m_actionScriptRow/m_actionScript");
			BattlefieldTests.RunBattle();
			Assert.Contains("Forest Road", StartTests.RunUntil(l => l.Contains("Forest Road") && GameMgr.levelInfos[1].num == 2));
			Assert.Equal(2, GameMgr.levelInfos[1].num); // the pk reply's tries left
		}
		finally { server.Stop(); }
	}
}

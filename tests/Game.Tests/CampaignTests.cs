using System.Linq;
using System.Net;
using UnityEngine;
using Xunit;

// Job 10: the campaign map from the main city: the newest level through the formation into its
// battle, won, with the result's stars (pk), then a sweep of a level cleared at three stars
// (cleancopy).
public class CampaignTests
{
	[Fact]
	public void WinTheNewestLevelThenSweepAClearedOne()
	{
		HttpListener server = LoginTests.EnterGame();
		try
		{
			Assert.Contains("Bone Field", FormationTests.OpenFormation());
			LoginTests.Click("Formation(Clone)/autoBuZhenBtn");
			LoginTests.Click("Formation(Clone)/m_actionScript");
			PlayerLoop.realTime = false; // the battle runs in game time
			for (int i = 0; i < 5000 && Object.FindObjectOfType<UIFightResult>() == null; i++) PlayerLoop.Step();
			PlayerLoop.realTime = true;
			Assert.Contains("Bone Field", StartTests.RunUntil(l => l.Contains("Bone Field")));
			Assert.True(Fight.Inst.teams[1].TrueForAll(c => c.IsDead));
			int stars = GameMgr.levelInfos[9].easyStar; // the won level is marked with the fight's stars
			Assert.InRange(stars, 1, 3);
			Assert.Equal(5200, GameMgr.GamePlayer.COIN);

			LoginTests.Click("FightResult(Clone)/btn_nextlevel");
			StartTests.RunUntil(l => Main.inst != null);
			LoginTests.Click("Main Camera/yuanZheng");
			string total = 9 + stars + "/21"; // level 9 adds its stars
			Assert.Contains(total, StartTests.RunUntil(l => l.Contains(total)));
			LoginTests.Click("levelIcon/LevelIcon(Clone)");
			LoginTests.Click("EasyLevelWindow/saoDangBtn");
			string[] sweep = StartTests.RunUntil(l => l.Contains("Sweep 1") && l.Contains("Sweeps left: 4"));
			Assert.Contains("Sweep 1", sweep);
			Assert.Equal(4, GameMgr.GamePlayer.FIGHTSWEEPTIMES);
			Assert.Equal(5400, GameMgr.GamePlayer.COIN);
		}
		finally { server.Stop(); }
	}
}

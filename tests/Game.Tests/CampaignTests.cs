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
			Assert.Contains("Dark Hollow", FormationTests.OpenFormation());
			LoginTests.Click("Formation(Clone)/autoBuZhenBtn");
			LoginTests.Click("Formation(Clone)/m_actionScript");
			PlayerLoop.realTime = false; // the battle runs in game time
			for (int i = 0; i < 5000 && Object.FindObjectOfType<UIFightResult>() == null; i++) PlayerLoop.Step();
			PlayerLoop.realTime = true;
			Assert.Contains("Dark Hollow", StartTests.RunUntil(l => l.Contains("Dark Hollow")));
			Assert.True(Fight.Inst.teams[1].TrueForAll(c => c.IsDead));
			Assert.Equal(3, GameMgr.levelInfos[4].easyStar);
			Assert.Equal(5200, GameMgr.GamePlayer.COIN);

			LoginTests.Click("FightResult(Clone)/btn_nextlevel");
			StartTests.RunUntil(l => Main.inst != null);
			LoginTests.Click("Main Camera/yuanZheng");
			Assert.Contains("12/21", StartTests.RunUntil(l => l.Contains("12/21"))); // level 4 adds its three stars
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

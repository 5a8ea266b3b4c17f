using System.Linq;
using System.Net;
using UnityEngine;
using Xunit;

// Job 12: the arena from the main city's arena building (open at level 10): the opponents, the ranks
// and the records, then a challenge the server accepts opens the formation against that opponent's heroes.
public class ArenaTests
{
	[Fact]
	public void ArenaShowsOpponentsRanksRecordsAndOpensAChallenge()
	{
		HttpListener server = LoginTests.EnterGame();
		try
		{
			GameMgr.GamePlayer.LV = 10;
			LoginTests.Click("Main Camera/arenaRankGroup/arenaRankRow/arenaRank");
			StartTests.RunUntil(l => l.Contains("Vice") && l.Contains("PK 5 left today"));
			Assert.Equal(5, GameMgr.GamePlayer.RANK);

			LoginTests.Click("ArenaSelectList(Clone)/arenaPKGroup/arenaPKRow/arenaPK/m_rankingGroup/m_rankingRow/m_ranking");
			Assert.Contains("Hiro", StartTests.RunUntil(l => l.Contains("Hiro")));
			LoginTests.Click("ArenaSelectList(Clone)/arenaPKGroup/arenaPKRow/arenaPK/m_pkJiLuGroup/m_pkJiLuRow/m_pkJiLu");
			Assert.Contains("Rank up 2", StartTests.RunUntil(l => l.Contains("Rank up 2")));

			GameObject.Find("ArenaSelectList(Clone)").GetComponentsInChildren<TalsaRiaSingleArePlr>().First(c => c.m_playerName.text == "Vice").m_pk.SendMessage("OnClick");
			StartTests.RunUntil(l => UiFormation.Inst != null);
			Assert.Equal("Vice", UiFormation.Inst.m_enemyPlayer.NAME);
			Assert.Equal(18, UiFormation.Inst.m_enemyPlayer.Bag_heroes[1001].LV);
			Assert.Equal(2, GameMgr.s_fightEggPlayerUID); // pvppkend's otheruid: the rival's uid
		}
		finally { server.Stop(); }
	}
}

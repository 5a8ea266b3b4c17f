using System.Linq;
using System.Net;
using UnityEngine;
using Xunit;

// The arena from the main city's arena building (open at level 10): the opponents, the ranks,
// the records and the rank rewards, then a challenge the server accepts opens the formation against
// that opponent's heroes.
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
			LoginTests.Click("ArenaSelectList(Clone)/rewardBtnGroup/rewardBtnRow/rewardBtn");
			StartTests.RunUntil(l => l.Contains("Rank 4-10"));
			Assert.Equal("5000", GameObject.Find("JJCRewardInfoPanel(Clone)/list/row2/cion").GetComponent<UILabel>().text); // rank 5's coin

			GameObject.Find("ArenaSelectList(Clone)").GetComponentsInChildren<TalsaRiaSingleArePlr>().First(c => c.m_playerName.text == "Vice").m_pk.SendMessage("OnClick");
			StartTests.RunUntil(l => UiFormation.Inst != null);
			Assert.Equal("Vice", UiFormation.Inst.m_enemyPlayer.NAME);
			Assert.Equal(1, UiFormation.Inst.m_enemyPlayer.Bag_heroes[1001].LV);
			Assert.Equal(2, GameMgr.s_fightEggPlayerUID); // pvppkend's otheruid: the rival's uid
		}
		finally { server.Stop(); }
	}

	// The challenge fought (pvppkstar) in zhenxing14 to its result (pvppkend), then back to the arena
	// with the popularity pvppkend gives.
	[Fact]
	public void ArenaChallengeFightsToItsResultAndBackToTheArena()
	{
		HttpListener server = LoginTests.EnterGame();
		try
		{
			LoginTests.Click("Main Camera/arenaRankGroup/arenaRankRow/arenaRank");
			StartTests.RunUntil(l => l.Contains("Vice"));
			GameObject.Find("ArenaSelectList(Clone)").GetComponentsInChildren<TalsaRiaSingleArePlr>().First(c => c.m_playerName.text == "Vice").m_pk.SendMessage("OnClick");
			Fight14();
			StartTests.RunUntil(l => GameMgr.GamePlayer.PVPPOPULARITY == 150);
			Assert.True(Fight.Inst.teams[1].TrueForAll(c => c.IsDead));
			Assert.Equal(4, GameMgr.GamePlayer.RANK);
			Assert.Equal(40, GameMgr.GamePlayer.HONOR);

			LoginTests.Click("FightResult(Clone)/btn_nextlevelGroup/btn_nextlevelRow/btn_nextlevel");
			StartTests.RunUntil(l => l.Contains("Vice") && GameObject.Find("ArenaSelectList(Clone)") != null);
			Assert.Equal("zhucheng", Application.loadedLevelName);
			Assert.Equal(150, GameMgr.GamePlayer.PVPPOPULARITY);
		}
		finally { server.Stop(); }
	}

	// The ladder from the arena: a match, a rival's lineup and its challenge (worldpkstart) fought in
	// zhenxing14 to its result (worldpkresult), then back to the ladder.
	[Fact]
	public void LadderFightRunsToItsResultAndBackToTheLadder()
	{
		HttpListener server = LoginTests.EnterGame();
		try
		{
			LoginTests.Click("Main Camera/arenaRankGroup/arenaRankRow/arenaRank");
			LoginTests.Click("ArenaSelectList(Clone)/ladderBtnGroup/ladderBtnRow/ladderBtn");
			LoginTests.Click("LadderPVP(Clone)/piPeiBtnGroup/piPeiBtnRow/piPeiBtn");
			StartTests.RunUntil(l => l.Contains("Ash"));
			LoginTests.Click("LadderPVP(Clone)/Boss1");
			LoginTests.Click("SeeFormation(Clone)/ChallengeBtnGroup/ChallengeBtnRow/ChallengeBtn");
			Fight14();
			UIFightResult result = Object.FindObjectOfType<UIFightResult>();
			StartTests.RunUntil(l => result.uiFightCoin.text == "30");
			Assert.Equal("30", result.uiFightCoin.text); // worldpkresult's score

			LoginTests.Click("LadderPVPResult(Clone)/btn_nextlevelGroup/btn_nextlevelRow/btn_nextlevel");
			Assert.Contains("29/50", StartTests.RunUntil(l => l.Contains("29/50"))); // the stamina after worldpkstart
			Assert.Equal("zhucheng", Application.loadedLevelName);
		}
		finally { server.Stop(); }
	}

	// The formation placed automatically and its fight fought in zhenxing14 to its result.
	static void Fight14()
	{
		LoginTests.Click("Formation(Clone)/autoBuZhenBtnGroup/autoBuZhenBtnRow/autoBuZhenBtn");
		LoginTests.Click("Formation(Clone)/m_actionScriptGroup/m_actionScriptRow/m_actionScript");
		StartTests.RunUntil(l => Application.loadedLevelName == "zhenxing14");
		BattlefieldTests.RunBattle();
	}
}

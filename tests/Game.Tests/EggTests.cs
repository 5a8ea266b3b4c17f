using System.IO;
using System.Linq;
using System.Net;
using UnityEngine;
using Xunit;

// The egg pen from the main city's building (its own scene, NfShoulanLogic): an egg hatched
// (openpetegg, the countdown, eggfinish's new pet) and a raid (getotherplayers, the rival's details,
// the formation, openlootegg, the fight, looteggpk's result).
public class EggTests
{
	[Fact]
	public void HatchAnEggThroughItsCountdownToTheNewPet()
	{
		HttpListener server = LoginTests.EnterGame();
		try
		{
			LoginTests.Click("Main Camera/shoulanGroup/shoulanRow/shoulan");
			LoginTests.Click("EggWarDetail(Clone)/closeBtnGroup/closeBtnRow/closeBtn"); // the pen opens on the raid; its close leaves the pen's models
			StartTests.RunUntil(l => GameObject.Find("EggWarDetail(Clone)") == null);
			Program.Tap(Screen.width / 2 + " " + Screen.height / 2); // the hatchery, under the screen's centre
			LoginTests.Click("SelectEggButton(Clone)");
			LoginTests.Click("SelectEggWindow(Clone)/m_fuhuaGroup/m_fuhuaRow/m_fuhua");
			StartTests.RunUntil(l => l.Contains("00:00:01"));
			Assert.Equal(0, GameMgr.GamePlayer.EggDic[22002].number);
			LoginTests.Click("InEgging(Clone)/m_finish/m_FinishButton");
			StartTests.RunUntil(l => GameMgr.GamePlayer.Bag_pets.ContainsKey(2002) && Object.FindObjectOfType<ObtainHero>() != null);
		}
		finally { server.Stop(); }
	}

	// A challenge the server refuses leaves the raid window shown; closing it gives the pen back its
	// close button, its only way out.
	[Fact]
	public void ARefusedChallengeKeepsTheRaidWindowAndClosingItShowsThePensCloseButton()
	{
		HttpListener server = LoginTests.EnterGame(File.ReadAllText(Path.Combine(StartTests.Root(), "stubs/GameServer/replies.json")).Replace("\"showplayerinfor type=2\": {\"error\": 0,", "\"showplayerinfor type=2\": {\"error\": 1,"));
		try
		{
			LoginTests.Click("Main Camera/shoulanGroup/shoulanRow/shoulan");
			Assert.Contains("Far Guild", StartTests.RunUntil(l => l.Contains("Far Guild")));
			LoginTests.Click("EggWarDetail(Clone)/parentGroup/parentRow/parent/EggPlayerList(Clone)/gridGroup/gridRow/grid/EggWarCell(Clone)/challengeBtnGroup/challengeBtnRow/challengeBtn");
			Assert.Contains("The request failed.", StartTests.RunUntil(l => l.Contains("The request failed.")));
			Assert.NotNull(GameObject.Find("EggWarDetail(Clone)"));
			LoginTests.Click("EggWarDetail(Clone)/closeBtnGroup/closeBtnRow/closeBtn");
			StartTests.RunUntil(l => GameObject.Find("EggWarDetail(Clone)") == null);
			PlayerLoop.Step();
			Assert.NotNull(GameObject.Find("UI Root/TopRight/Close"));
		}
		finally { server.Stop(); }
	}

	[Fact]
	public void RaidARivalsEggToTheResult()
	{
		HttpListener server = LoginTests.EnterGame();
		try
		{
			LoginTests.Click("Main Camera/shoulanGroup/shoulanRow/shoulan");
			Assert.Contains("Far Guild", StartTests.RunUntil(l => l.Contains("Far Guild")));
			LoginTests.Click("EggWarDetail(Clone)/parentGroup/parentRow/parent/EggPlayerList(Clone)/gridGroup/gridRow/grid/EggWarCell(Clone)/challengeBtnGroup/challengeBtnRow/challengeBtn");
			Assert.Contains("Being raided", StartTests.RunUntil(l => l.Contains("Being raided")));
			LoginTests.Click("MatchEnemyMsg(Clone)/m_fightGroup/m_fightRow/m_fight");
			LoginTests.Click("Formation(Clone)/autoBuZhenBtnGroup/autoBuZhenBtnRow/autoBuZhenBtn");
			LoginTests.Click("Formation(Clone)/m_actionScriptGroup/m_actionScriptRow/m_actionScript");
			StartTests.RunUntil(l => Fight.Inst != null && Fight.Inst.startFight);
			Assert.Equal(10000, GameMgr.gameData.levelId);
			Assert.Equal(2, GameMgr.s_fightEggTime); // openlootegg accepted: three raids a day, one spent
			PlayerLoop.realTime = false; // the battle runs in game time to its own end
			for (int i = 0; i < 5000 && Object.FindObjectOfType<UIFightResult>() == null && Object.FindObjectOfType<UIFightLost>() == null; i++) PlayerLoop.Step();
			PlayerLoop.realTime = true;
			string[] result = StartTests.RunUntil(l => l.Contains("Egg Raid") && l.Contains("Drake Egg"));
			Assert.Contains("Drake Egg", result); // looteggpk's egg in the raid's result window
			Assert.Equal(1, GameMgr.GamePlayer.EggDic[22002].number);
		}
		finally { PlayerLoop.realTime = true; server.Stop(); }
	}
}

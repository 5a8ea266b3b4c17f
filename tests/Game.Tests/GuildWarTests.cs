using System.IO;
using System.Linq;
using System.Net;
using UnityEngine;
using Xunit;

// From the guild scene as a guild member: the guild war's line-up and a base supported
// (guildfightsearch, getguildfightinfo, showplayerinfor, guildfightsupport), the squad battle's
// players (smallguildshow), a tower floor fought to its result (towerfightstate, towerfightstart,
// towerfightresult), the mine war (enterworldguild), the guild rankings (smallguildrank) and, before
// the war, the master's pick of its members (openguildfight).
public class GuildWarTests
{
	// Enters the game as the master of guild 101 and goes to the guild scene; showguildinfo gives the
	// war's state (the shipped 2: ready).
	static HttpListener EnterGuild(int warState = 2)
	{
		return GuildJobTests.EnterAsMaster(File.ReadAllText(Path.Combine(StartTests.Root(), "stubs/GameServer/replies.json"))
			.Replace("\"guildfightstate\": 2, \"smallfightnum\"", "\"guildfightstate\": " + warState + ", \"smallfightnum\""));
	}

	static string Label(string path)
	{
		return GameObject.Find(path).GetComponent<UILabel>().text;
	}

	[Fact]
	public void GuildWarShowsTheLineUpAndABaseIsSupported()
	{
		HttpListener server = EnterGuild();
		try
		{
			LoginTests.Click("gonghui/gongHuiSomethingScriptGroup/gongHuiSomethingScriptRow/gongHuiSomethingScript/battleBtnGroup/battleBtnRow/battleBtn");
			string[] labels = StartTests.RunUntil(l => l.Contains("Member"));
			Assert.Equal("gonghuizhanScence", Application.loadedLevelName);
			Assert.Contains("Vice", labels);
			Assert.Contains("Player1", labels);
			PlayerLoop.Step();
			Program.Tap("640 360"); // the first base of the line, the vice master's
			LoginTests.Click("UI Root/GongHuiZhanSingleInfoPanel(Clone)/changeBtnGroup/changeBtnRow/changeBtn");
			Assert.Equal("Team 1: Vice Lv.18", Label("UI Root/GongHuiZhanSingleInfoPanel(Clone)/pNameGroup/pNameRow/pName"));
			LoginTests.Click("UI Root/EncourageFightPanel(Clone)/glodGuWUBtnGroup/glodGuWUBtnRow/glodGuWUBtn");
			LoginTests.Click("UI Root/EncourageFightPanel(Clone)/EncourageFightPanelAdd(Clone)/encourageBtnGroup/encourageBtnRow/encourageBtn");
			StartTests.RunUntil(l => l.Contains("Cheered 1 times (max 3)"));
			Assert.Equal("1", Label("UI Root/EncourageFightPanel(Clone)/addHpCountGroup/addHpCountRow/addHpCount"));
			Assert.Equal(4000, GameMgr.GamePlayer.COIN);

			// A stamina cheer is priced in stamina: with less than its price, it is refused whatever the gold.
			GameMgr.GamePlayer.POWER = 5;
			LoginTests.Click("UI Root/EncourageFightPanel(Clone)/powerGuWUBtnGroup/powerGuWUBtnRow/powerGuWUBtn");
			LoginTests.Click("UI Root/EncourageFightPanel(Clone)/EncourageFightPanelAdd(Clone)/encourageBtnGroup/encourageBtnRow/encourageBtn");
			Assert.Contains(DataMgr.GetString(20), StartTests.RunUntil(l => l.Contains(DataMgr.GetString(20))));
			Assert.Equal(5, GameMgr.GamePlayer.POWER);
		}
		finally { server.Stop(); }
	}

	[Fact]
	public void BeforeTheWarTheMasterPicksFromTheMemberList()
	{
		HttpListener server = EnterGuild(1); // the sign-up state (Show)
		try
		{
			Program.Tap("640 360"); // the hall: its member list tells the player is the master
			LoginTests.Click("UI Root/GongHuiListPanel(Clone)/closeBtnGroup/closeBtnRow/closeBtn");
			StartTests.RunUntil(l => GameObject.Find("gonghui/gongHuiWindow").animation.IsPlaying("idle1")); // its clip ends: taps are free
			Program.Tap("640 540"); // the commander
			LoginTests.Click("UI Root/GonghuiBattlePanel(Clone)/startBtnGroup/startBtnRow/startBtn");
			LoginTests.Click("UI Root/SelectGuildBattleNumPanel(Clone)/ren20BtnGroup/ren20BtnRow/ren20Btn");
			string[] labels = StartTests.RunUntil(l => l.Contains("Mode: 20 vs 20"));
			Assert.Contains("(Vice master)", labels);
			Assert.Equal("2", Label("UI Root/GHFightSelect(Clone)/selectedNumGroup/selectedNumRow/selectedNum"));
			Assert.Equal(3, GameObject.Find("UI Root/GHFightSelect(Clone)/gridGroup/gridRow/grid").transform.childCount);
		}
		finally { server.Stop(); }
	}

	[Fact]
	public void SquadPanelListsItsPlayers()
	{
		HttpListener server = EnterGuild();
		try
		{
			Program.Tap("640 540"); // the commander, above the hall
			LoginTests.Click("UI Root/GonghuiBattlePanel(Clone)/xiaoduiBattleBtnGroup/xiaoduiBattleBtnRow/xiaoduiBattleBtn");
			string[] labels = StartTests.RunUntil(l => l.Contains("Squad 2/5"));
			Assert.Contains("Vice", labels);
			Assert.Equal(2, GameObject.Find("UI Root/GhXiaoBattlePanel(Clone)/baoMingGridGroup/baoMingGridRow/baoMingGrid").transform.childCount);
		}
		finally { server.Stop(); }
	}

	[Fact]
	public void TowerFloorIsFoughtToItsResult()
	{
		HttpListener server = EnterGuild();
		try
		{
			Main.autoEnterLongZhu = true; // as the guild's daily wanted list sets it before loading the city
			LoginTests.Click("gonghui/closeBtnGroup/closeBtnRow/closeBtn");
			LoginTests.Click("UI Root/GongChengBaoTa(Clone)/battleBtnGroup/battleBtnRow/battleBtn");
			Assert.Equal("1", Label("UI Root/GongChengBaoTa(Clone)/levelIconsGroup/levelIconsRow/levelIcons/QianChengLevelIcon(Clone)/numLblGroup/numLblRow/numLbl"));
			LoginTests.Click("Formation(Clone)/autoBuZhenBtnGroup/autoBuZhenBtnRow/autoBuZhenBtn");
			LoginTests.Click("Formation(Clone)/m_actionScriptGroup/m_actionScriptRow/m_actionScript");
			PlayerLoop.realTime = false; // the battle runs in game time
			for (int i = 0; i < 5000 && Object.FindObjectOfType<UIFightResult>() == null; i++) PlayerLoop.Step();
			PlayerLoop.realTime = true;
			StartTests.RunUntil(l => l.Contains("Cleared Tower Floor 1"));
			Assert.Equal("10", Label("UI Root/qianchengkaresultPanel(Clone)/totalDkp/qiancengtaTotalDkp"));
			Assert.Equal(5500, GameMgr.GamePlayer.COIN);
		}
		finally { server.Stop(); }
	}

	[Fact]
	public void MineWarShowsBothGuilds()
	{
		HttpListener server = EnterGuild();
		try
		{
			Program.Tap("640 180"); // the gate, below the hall
			string[] labels = StartTests.RunUntil(l => l.Contains("Rival Guild (Zone 2)"));
			Assert.Equal("Local Guild", Label("UI Root/MineBattleFightPanel(Clone)/selfNameLblGroup/selfNameLblRow/selfNameLbl"));
			Assert.Contains("80", labels);
		}
		finally { server.Stop(); }
	}

	[Fact]
	public void RankingsListWithThePlayersOwnRank()
	{
		HttpListener server = EnterGuild();
		try
		{
			LoginTests.Click("gonghui/paihangBtnGroup/paihangBtnRow/paihangBtn");
			StartTests.RunUntil(l => l.Contains("Top Guild"));
			Assert.Equal(2, GameObject.Find("UI Root/XDZPaiMingInfoPanelNow(Clone)/listGroup/listRow/list").transform.childCount);
			Assert.Equal("2", Label("UI Root/XDZPaiMingInfoPanelNow(Clone)/SelfInfoGroup/SelfInfoRow/SelfInfo/paiMingGroup/paiMingRow/paiMing"));
			Assert.Equal("25", Label("UI Root/XDZPaiMingInfoPanelNow(Clone)/rewards1/m_numGroup/m_numRow/m_num")); // rank 2's crystal
		}
		finally { server.Stop(); }
	}
}

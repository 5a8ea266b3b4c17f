using System.IO;
using System.Linq;
using System.Net;
using UnityEngine;
using Xunit;

// Job 13: from the main city into the guild scene; a player without a guild taps the hall (openguild
// answers with the guilds to join), joins one (joinguild), signs in (guildsignput) and donates
// (guildpresent), or creates a guild (createguild), against the server stand-in's replies.
public class GuildJobTests
{
	// Enters the game as a player without a guild (openguild answers as a guild search does: error
	// 92, the list), goes to the guild scene from the main city and taps the hall.
	static HttpListener EnterHall()
	{
		string replies = File.ReadAllText(Path.Combine(StartTests.Root(), "stubs/GameServer/replies.json"));
		HttpListener server = LoginTests.EnterGame(replies.Replace("\"openguild\"", "\"_openguild\"").Replace("\"guildsearch\"", "\"openguild\""));
		GameMgr.GamePlayer.LV = 20;
		LoginTests.Click("Main Camera/gongHuiGroup/gongHuiRow/gongHui");
		StartTests.RunUntil(l => Application.loadedLevelName == "gonghui");
		PlayerLoop.Step();
		Program.Tap("640 360"); // the hall, under the screen's centre
		return server;
	}

	[Fact]
	public void JoinAGuildFromTheHallThenSignInAndDonate()
	{
		HttpListener server = EnterHall();
		try
		{
			LoginTests.Click("UI Root/GongHuiPanel(Clone)/gridGroup/gridRow/grid/gonghuiCell(Clone)/joinBtnGroup/joinBtnRow/joinBtn");
			StartTests.RunUntil(l => l.Contains("Vice"));
			Assert.Equal(101, GuildManager.GetInstance().guildId);

			LoginTests.Click("UI Root/GongHuiListPanel(Clone)/checkinBtnGroup/checkinBtnRow/checkinBtn");
			StartTests.RunUntil(l => GuildManager.GetInstance().ownSignputState);
			Assert.Equal("3", GameObject.Find("UI Root/GongHuiListPanel(Clone)/gongHuiCheckinNumLblGroup/gongHuiCheckinNumLblRow/gongHuiCheckinNumLbl").GetComponent<UILabel>().text);

			LoginTests.Click("UI Root/GongHuiListPanel(Clone)/gongXianBtnGroup/gongXianBtnRow/gongXianBtn");
			LoginTests.Click("UI Root/GongHuiDonate(Clone)/donateBtnGroup/donateBtnRow/donateBtn");
			StartTests.RunUntil(l => GuildManager.GetInstance().ownguildpresent);
			Assert.Equal(4000, GameMgr.GamePlayer.COIN);
			Assert.Equal(30, GuildManager.GetInstance().GetMember(1).gongXianValue);
		}
		finally { server.Stop(); }
	}

	[Fact]
	public void CreateAGuildFromTheHall()
	{
		HttpListener server = EnterHall();
		try
		{
			LoginTests.Click("UI Root/GongHuiPanel(Clone)/createGongHuiBtnGroup/createGongHuiBtnRow/createGongHuiBtn");
			LoginTests.Click("UI Root/GongHuiPanel(Clone)/GongHuiInfo(Clone)/createGongHuiBtnGroup/createGongHuiBtnRow/createGongHuiBtn");
			StartTests.RunUntil(l => l.Contains("New Guild"));
			Assert.Equal(102, GuildManager.GetInstance().guildId);
			Assert.Equal(100, GameMgr.GamePlayer.CRYSTAL);
			Assert.Null(GameObject.Find("UI Root/GongHuiPanel(Clone)"));
		}
		finally { server.Stop(); }
	}
}

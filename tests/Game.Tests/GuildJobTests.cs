using System.IO;
using System.Linq;
using System.Net;
using UnityEngine;
using Xunit;

// Job 13: from the main city into the guild scene; a player without a guild taps the hall (openguild
// answers with the guilds to join), joins one (joinguild), signs in (guildsignput) and donates
// (guildpresent), against the server stand-in's replies.
public class GuildJobTests
{
	[Fact]
	public void JoinAGuildFromTheHallThenSignInAndDonate()
	{
		// The player has no guild yet: openguild answers as a guild search does (error 92, the list).
		string replies = File.ReadAllText(Path.Combine(StartTests.Root(), "stubs/GameServer/replies.json"));
		HttpListener server = LoginTests.EnterGame(replies.Replace("\"openguild\"", "\"_openguild\"").Replace("\"guildsearch\"", "\"openguild\""));
		try
		{
			GameMgr.GamePlayer.LV = 20;
			LoginTests.Click("Main Camera/gongHui");
			StartTests.RunUntil(l => Application.loadedLevelName == "gonghui");
			PlayerLoop.Step();
			Program.Tap("640 360"); // the hall, under the screen's centre
			LoginTests.Click("UI Root/GongHuiPanel(Clone)/grid/gonghuiCell(Clone)/joinBtn");
			StartTests.RunUntil(l => l.Contains("Vice"));
			Assert.Equal(101, GuildManager.GetInstance().guildId);

			LoginTests.Click("UI Root/GongHuiListPanel(Clone)/checkinBtn");
			StartTests.RunUntil(l => GuildManager.GetInstance().ownSignputState);
			Assert.Equal("3", GameObject.Find("UI Root/GongHuiListPanel(Clone)/gongHuiCheckinNumLbl").GetComponent<UILabel>().text);

			LoginTests.Click("UI Root/GongHuiListPanel(Clone)/gongXianBtn");
			LoginTests.Click("UI Root/GongHuiDonate(Clone)/donateBtn");
			StartTests.RunUntil(l => GuildManager.GetInstance().ownguildpresent);
			Assert.Equal(4000, GameMgr.GamePlayer.COIN);
			Assert.Equal(30, GuildManager.GetInstance().GetMember(1).gongXianValue);
		}
		finally { server.Stop(); }
	}
}

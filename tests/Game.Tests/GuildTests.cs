using System;
using System.IO;
using LitJson;
using Xunit;

public class GuildTests
{
	// The reply the game-server stand-in holds for func in its replies file.
	internal static JsonData Reply(string func)
	{
		string dir = AppContext.BaseDirectory;
		while (!File.Exists(Path.Combine(dir, "Game.slnx")))
			dir = Path.GetDirectoryName(dir);
		string text = File.ReadAllText(Path.Combine(dir, "stubs/GameServer/replies.json"));
		return JsonMapper.ToObject(text.Substring(text.IndexOf('\n')))[func];
	}

	static GuildManager Guild()
	{
		GameMgr.GamePlayer = new Player();
		GameMgr.GamePlayer.UID = 1;
		DataMgr.ghLvlupInfo[1] = new GhlvupData { gonghuiLv = 1, people = 30 };
		GuildManager guild = GuildManager.GetInstance();
		guild.Parse(Reply("openguild"));
		return guild;
	}

	// "openguild": the guild, its members with their ranks (the player is the master) and the
	// join requests; members sort by rank, then contribution.
	[Fact]
	public void GuildReplyGivesTheMembersWithTheirRanks()
	{
		GuildManager guild = Guild();
		Assert.Equal(101, guild.guildId);
		Assert.Equal(3, guild.guildNum);
		Assert.Equal(30, guild.guildMaxNum);
		Assert.Equal(GuildManager.Permissions.Permissions_Master, guild.selfType);
		Assert.Equal(1, guild.GetGuildMaster().playerId);
		GuildMember vice = guild.GetMember(2);
		Assert.Equal(GuildManager.Permissions.Permissions_viceMaster, vice.type);
		Assert.True(vice.isFriend && vice.isAddGuildFight);
		Assert.Single(guild.reqAddGongHuiList);
		guild.SortMember();
		Assert.Equal(3, guild.GetGuildMemberByIndex(2).playerId);
		Assert.Null(guild.GetGuildMemberByIndex(3));
	}

	// A reply carrying only some keys (the donation) keeps the rest; a kick removes one member;
	// leaving clears the guild, and the player then counts as a normal member of none.
	[Fact]
	public void PartialReplyKeepsTheRestAndLeavingClearsTheGuild()
	{
		GuildManager guild = Guild();
		guild.Parse(JsonMapper.ToObject("{\"guildtotalpoint\":600}"));
		Assert.Equal(600, guild.guildTotalValue);
		Assert.Equal(3, guild.GetMemberCount());
		guild.RemoveByUID(3);
		Assert.Equal(2, guild.guildNum);
		guild.Checkin();
		Assert.True(guild.ownSignputState);
		Assert.Equal(3, guild.checkinNum);
		guild.DisGuild();
		Assert.Equal(0, guild.guildId);
		Assert.Equal(0, guild.GetMemberCount());
		Assert.Equal(GuildManager.Permissions.Permissions_normal, guild.selfType);
	}

	// Tower run: rows [id, hp in thousandths, rage]; a fight's end stores hp / max hp; a hero at 0
	// is dead in the lineup. Guild war: no saved lineup means the first fight.
	[Fact]
	public void TowerHeroesKeepTheirHealthAndTheDeadStayOut()
	{
		GuildManager guild = Guild();
		guild.qiancengfightlife = JsonMapper.ToObject("[[101,1000,0],[102,0,50]]");
		guild.RefreshMyAllQianCengHerosValue();
		guild.SetMyHeros(101, 350, 1400, 20, 100);
		Assert.Equal(new float[] { 0.25f, 20f }, guild.GetMyHeroHpPer(101));
		Assert.Null(guild.GetMyHeroHpPer(103));
		Assert.Contains(guild.GetGongHuiQianChengTaLayout(), row => row[0] == 102 && row[1] == 0);
		guild.ResetMyQianCengHeros();
		Assert.Empty(guild.GetGongHuiQianChengTaLayout());

		guild.ownfightlife = JsonMapper.ToObject("[]");
		Assert.True(guild.IsFirstGongHuiZhan());
		guild.ownfightlife = JsonMapper.ToObject("[[101,1,4]]");
		Assert.False(guild.IsFirstGongHuiZhan());
		Assert.Equal(new[] { 101, 1, 4 }, guild.GetGongHuiZhanLayout()[0]);
	}
}

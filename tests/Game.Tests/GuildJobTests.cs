using System.IO;
using System.Linq;
using System.Net;
using UnityEngine;
using Xunit;

// From the main city into the guild scene; a player without a guild taps the hall (openguild
// answers with the guilds to join), joins one (joinguild), signs in (guildsignput) and donates
// (guildpresent), or creates a guild (createguild); the master of a guild looks at a member
// (showguildpoint), the log (showguildnote), changes a rank and kicks (guildsetpermissions), accepts an
// applicant (guildaccept), changes the settings and motto (updateguild), levels the guild up
// (guildlvup), claims a DKP task (dkpshowinfo, dkpgetdailyreward), opens the mercenary camp's lists
// (showputlansquenet, showguildlansquenet) and the sign-in rewards (guildshowsignreward), against the
// server stand-in's replies.
public class GuildJobTests
{
	// Enters the game as a player without a guild (entergame without the shipped guildid; openguild
	// answers as a guild search does: error 92, the list; guildpresent refuses the present id 0, which
	// no option has), goes to the guild scene from the main city and taps the hall.
	static HttpListener EnterHall()
	{
		string replies = File.ReadAllText(Path.Combine(StartTests.Root(), "stubs/GameServer/replies.json"));
		HttpListener server = LoginTests.EnterGame(replies.Replace("\"entergame\": {\"error\": 0, \"guildid\": 101,", "\"entergame\": {\"error\": 0,")
			.Replace("\"openguild\"", "\"_openguild\"").Replace("\"guildsearch\"", "\"openguild\"").Replace("\"guildpresent\":", "\"guildpresent presentid=0\": {\"error\": 1}, \"guildpresent\":"));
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
			Assert.Equal(2900, GameMgr.GamePlayer.CRYSTAL);
			Assert.Null(GameObject.Find("UI Root/GongHuiPanel(Clone)"));
		}
		finally { server.Stop(); }
	}

	const string List = "UI Root/GongHuiListPanel(Clone)", Manage = List + "/GongHuiManage(Clone)";

	// Enters the game as the shipped player, the master of guild 101, and goes to the guild scene,
	// which asks for the mercenary lists as a member's visit does.
	internal static HttpListener EnterAsMaster(string replies = null)
	{
		HttpListener server = LoginTests.EnterGame(replies);
		LoginTests.Click("Main Camera/gongHuiGroup/gongHuiRow/gongHui");
		StartTests.RunUntil(l => Application.loadedLevelName == "gonghui");
		PlayerLoop.Step();
		return server;
	}

	// Taps the button of the member list's row i (the rows share their names).
	static void ClickMember(int i)
	{
		StartTests.RunUntil(l => GameObject.Find(List + "/UIGridListGroup/UIGridListRow/UIGridList")?.transform.childCount > i);
		PlayerLoop.Step();
		GameObject.Find(List + "/UIGridListGroup/UIGridListRow/UIGridList").transform.GetChild(i).Find("touchBtnGroup/touchBtnRow/touchBtn").gameObject.SendMessage("OnClick");
	}

	[Fact]
	public void AMembersDetailsARankChangeAKickAndTheLog()
	{
		HttpListener server = EnterAsMaster();
		try
		{
			Program.Tap("640 360");
			ClickMember(1);
			StartTests.RunUntil(l => l.Contains("Contribution: 120"));
			LoginTests.Click(List + "/GongHuiMemberInfoPanel(Clone)/changeMemberTypeBtnGroup/changeMemberTypeBtnRow/changeMemberTypeBtn");
			LoginTests.Click(List + "/GongHuiMemberInfoPanel(Clone)/GongHuiChangeType(Clone)/rightBtnGroup/rightBtnRow/rightBtn");
			LoginTests.Click(List + "/GongHuiMemberInfoPanel(Clone)/GongHuiChangeType(Clone)/sureBtnGroup/sureBtnRow/sureBtn");
			Assert.Contains("(Elder)", StartTests.RunUntil(l => l.Contains("Saved.")));
			Assert.Equal(GuildManager.Permissions.Permissions_hight, GuildManager.GetInstance().GetMember(2).type);

			LoginTests.Click(List + "/GongHuiMemberInfoPanel(Clone)/closeBtnGroup/closeBtnRow/closeBtn");
			ClickMember(2);
			LoginTests.Click(List + "/GongHuiMemberInfoPanel(Clone)/kickBtnGroup/kickBtnRow/kickBtn");
			LoginTests.Click("UI Root/RefeshPanel(Clone)/ensurebuttonGroup/ensurebuttonRow/ensurebutton");
			StartTests.RunUntil(l => l.Contains("Member kicked."));
			Assert.Null(GuildManager.GetInstance().GetMember(3));

			LoginTests.Click(List + "/gongHuiDailyRecordGroup/gongHuiDailyRecordRow/gongHuiDailyRecord");
			Assert.Contains("12-12", StartTests.RunUntil(l => l.Contains("Member joined the guild.")));
		}
		finally { server.Stop(); }
	}

	[Fact]
	public void ManageAcceptAnApplicantChangeTheSettingsAndMottoAndLevelUp()
	{
		HttpListener server = EnterAsMaster();
		try
		{
			Program.Tap("640 360");
			LoginTests.Click(List + "/gongHuiManagerInfoBtnGroup/gongHuiManagerInfoBtnRow/gongHuiManagerInfoBtn");
			LoginTests.Click(Manage + "/applyJoinGroup/applyJoinRow/applyJoin");
			LoginTests.Click(Manage + "/GongHuiApply(Clone)/gridGroup/gridRow/grid/GongHuiApplyCell(Clone)/okBtnGroup/okBtnRow/okBtn");
			StartTests.RunUntil(l => l.Contains("Applications: 0"));
			Assert.Null(GameObject.Find(Manage + "/GongHuiApply(Clone)/gridGroup/gridRow/grid/GongHuiApplyCell(Clone)"));
			LoginTests.Click(Manage + "/GongHuiApply(Clone)/closeBtnGroup/closeBtnRow/closeBtn");

			LoginTests.Click(Manage + "/gonghuiSetGroup/gonghuiSetRow/gonghuiSet");
			LoginTests.Click(Manage + "/GongHuiModify(Clone)/typt_rightBtnGroup/typt_rightBtnRow/typt_rightBtn");
			LoginTests.Click(Manage + "/GongHuiModify(Clone)/limit_rightBtnGroup/limit_rightBtnRow/limit_rightBtn");
			LoginTests.Click(Manage + "/GongHuiModify(Clone)/ensureBtnGroup/ensureBtnRow/ensureBtn");
			StartTests.RunUntil(l => GuildManager.GetInstance().guildLimitLv == 11);
			Assert.Equal(GuildManager.GuildType.Apply, GuildManager.GetInstance().type);

			LoginTests.Click(List + "/editGonghuiInfoBtnGroup/editGonghuiInfoBtnRow/editGonghuiInfoBtn");
			StartTests.RunUntil(l => GameObject.Find(List + "/GongHuiXuanYanModify(Clone)/inputControlGroup/inputControlRow/inputControl") != null);
			PlayerLoop.Step(); // its Start fills the input with the motto
			GameObject.Find(List + "/GongHuiXuanYanModify(Clone)/inputControlGroup/inputControlRow/inputControl").GetComponent<UIInput>().value = "Stronger together.";
			LoginTests.Click(List + "/GongHuiXuanYanModify(Clone)/modifyBtnGroup/modifyBtnRow/modifyBtn");
			StartTests.RunUntil(l => GameObject.Find(List + "/GongHuiXuanYanModify(Clone)") == null);
			Assert.Equal("Stronger together.", GameObject.Find(List + "/gongHuiXuanYanLblGroup/gongHuiXuanYanLblRow/gongHuiXuanYanLbl").GetComponent<UILabel>().text);

			LoginTests.Click(Manage + "/gonghuiUp");
			LoginTests.Click("UI Root/GonghuiLvUpPanel(Clone)/shenjiBtnGroup/shenjiBtnRow/shenjiBtn");
			StartTests.RunUntil(l => l.Contains("Guild upgraded!"));
			Assert.Equal(2, GuildManager.GetInstance().guildLv);
			Assert.Equal(3000, GameMgr.GamePlayer.COIN);
			Assert.Equal("3/20", GameObject.Find(List + "/gongHuiMemberNumLblGroup/gongHuiMemberNumLblRow/gongHuiMemberNumLbl").GetComponent<UILabel>().text);
		}
		finally { server.Stop(); }
	}

	[Fact]
	public void ClaimADkpTaskOpenTheMercenaryCampsListsAndTheSignInRewards()
	{
		HttpListener server = EnterAsMaster();
		try
		{
			Program.Tap("320 540"); // the DKP board
			LoginTests.Click("UI Root/DKPdaily(Clone)/listGridGroup/listGridRow/listGrid/DKPdaliyCell(Clone)/rewardBtnGroup/rewardBtnRow/rewardBtn");
			LoginTests.Click("UI Root/taskdone(Clone)/ensureBtnGroup/ensureBtnRow/ensureBtn");
			StartTests.RunUntil(l => GameObject.Find("UI Root/DKPdaily(Clone)/lblDKPGroup/lblDKPRow/lblDKP").GetComponent<UILabel>().text == "110");
			Assert.Equal(110, GuildManager.GetInstance().guildCoin);
			LoginTests.Click("UI Root/DKPdaily(Clone)/closeBtnGroup/closeBtnRow/closeBtn");

			Program.Tap("960 540"); // the mercenary camp
			Assert.Contains("300", StartTests.RunUntil(l => l.Contains("1/2")));
			LoginTests.Click("UI Root/MercenaryCampPanel(Clone)/allMercenary");
			Assert.Contains("Player1", StartTests.RunUntil(l => l.Contains("Vice")));
			LoginTests.Click("UI Root/MercenaryCampPanel(Clone)/closeBtnGroup/closeBtnRow/closeBtn");

			Program.Tap("960 360"); // the sign-in board
			Assert.Contains("Sign in 10 times", StartTests.RunUntil(l => l.Contains("Sign in 5 times")));
		}
		finally { server.Stop(); }
	}
}

using System.Linq;
using System.Net;
using UnityEngine;
using Xunit;

// From the main city's menu, the hero list, the first hero's details and a level up paid
// from the shared experience pool, sent on closing ("herolvup").
public class HeroJobTests
{
	[Fact]
	public void HeroListShowsDetailsAndLevelsUp()
	{
		HttpListener server = LoginTests.EnterGame();
		try
		{
			LoginTests.Click("UI Root/Anchor/menu/main_buttons_scrollview/main_background/hero");
			string[] labels = StartTests.RunUntil(l => l.Contains("Knight"));
			Assert.Contains("Lv.10", labels);
			Assert.Contains("0/1000", labels);
			LoginTests.Click("NewShowRoles(Clone)/RoleMessageWindow/m_shengjiButtonClickGroup/m_shengjiButtonClickRow/m_shengjiButtonClick");
			labels = StartTests.RunUntil(l => l.Contains("Lv.11"));
			Assert.Contains("0/1100", labels);
			LoginTests.Click("NewShowRoles(Clone)/m_closeButtonClickGroup/m_closeButtonClickRow/m_closeButtonClick");
			StartTests.RunUntil(l => GameObject.Find("NewShowRoles(Clone)") == null);
			Assert.Equal(11, GameMgr.GamePlayer.Bag_heroes[1001].LV);
			Assert.Equal(0, GameMgr.GamePlayer.ADDEXP);
		}
		finally { server.Stop(); }
	}

	// With too little in the pool only the greyed button shows; it tells why and levels nothing.
	[Fact]
	public void LevelUpIsRefusedWhenThePoolIsShort()
	{
		HttpListener server = LoginTests.EnterGame();
		try
		{
			GameMgr.GamePlayer.ADDEXP = 100;
			LoginTests.Click("UI Root/Anchor/menu/main_buttons_scrollview/main_background/hero");
			LoginTests.Click("NewShowRoles(Clone)/RoleMessageWindow/m_shengjiBlackButtonClickGroup/m_shengjiBlackButtonClickRow/m_shengjiBlackButtonClick");
			Assert.Contains(DataMgr.GetString(20), StartTests.RunUntil(l => l.Contains(DataMgr.GetString(20))));
			Assert.Null(GameObject.Find("NewShowRoles(Clone)/RoleMessageWindow/m_shengjiButtonClickGroup/m_shengjiButtonClickRow/m_shengjiButtonClick"));
			Assert.Equal(10, GameMgr.GamePlayer.Bag_heroes[1001].LV);
		}
		finally { server.Stop(); }
	}

	// The skill tab (getskillpointinfo) raises the first skill for a point and its cost; closing the
	// window sends the raised levels (skilllvup), and the level the reply gives is kept.
	[Fact]
	public void SkillTabRaisesASkillSentOnClosing()
	{
		HttpListener server = LoginTests.EnterGame();
		try
		{
			LoginTests.Click("UI Root/Anchor/menu/main_buttons_scrollview/main_background/hero");
			LoginTests.Click("NewShowRoles(Clone)/RoleMessageWindow/jinengBtnGroup/jinengBtnRow/jinengBtn");
			Assert.Contains("10/10", StartTests.RunUntil(l => l.Contains("10/10")));
			LoginTests.Click("NewShowRoles(Clone)/RolesSkillPanel(Clone)/m_UiSkillGridScript/SingleSkillPanel(Clone)/m_addButtonClickGroup/m_addButtonClickRow/m_addButtonClick");
			string[] labels = StartTests.RunUntil(l => l.Contains("Lv.9"));
			Assert.Contains("9/10", labels);
			Assert.Contains("[ffffff]900[-]", labels);
			Assert.Equal(4200, GameMgr.GamePlayer.COIN);
			SkillInfo strike = GameMgr.GamePlayer.Bag_heroes[1001].skills[100101];
			strike.lv = 8;
			LoginTests.Click("NewShowRoles(Clone)/m_closeButtonClickGroup/m_closeButtonClickRow/m_closeButtonClick");
			StartTests.RunUntil(l => strike.lv == 9);
		}
		finally { server.Stop(); }
	}

	// The grade tab shows the next grade's cost in fragments, items and coins; a grade up (heroqup)
	// takes them and shows the grade after.
	[Fact]
	public void GradeTabRaisesTheGrade()
	{
		HttpListener server = LoginTests.EnterGame();
		try
		{
			LoginTests.Click("UI Root/Anchor/menu/main_buttons_scrollview/main_background/hero");
			LoginTests.Click("NewShowRoles(Clone)/RoleMessageWindow/jinjieBtnGroup/jinjieBtnRow/jinjieBtn");
			Assert.Contains("Need 10", StartTests.RunUntil(l => l.Contains("Need 10")));
			LoginTests.Click("NewShowRoles(Clone)/RolesJinjiePanel(Clone)/m_startButtonGroup/m_startButtonRow/m_startButton");
			Assert.Contains("Grade 2: +20 HP", StartTests.RunUntil(l => l.Contains("Grade 2: +20 HP")));
			Assert.Equal(1, GameMgr.GamePlayer.Bag_heroes[1001].STRENGTHENID);
			Assert.Equal(10, GameMgr.GamePlayer.GetNumByBags(31001));
			Assert.Equal(2, GameMgr.GamePlayer.GetNumByBags(60001));
			Assert.Equal(4000, GameMgr.GamePlayer.COIN);
		}
		finally { server.Stop(); }
	}

	// The talent window from the hero window learns the talent picked (herotalentup answers the
	// hero with it).
	[Fact]
	public void TalentButtonLearnsThePickedTalent()
	{
		HttpListener server = LoginTests.EnterGame();
		try
		{
			LoginTests.Click("UI Root/Anchor/menu/main_buttons_scrollview/main_background/hero");
			LoginTests.Click("NewShowRoles(Clone)/RoleMessageWindow/tianfuBtnGroup/tianfuBtnRow/tianfuBtn");
			LoginTests.Click("TalentPanel(Clone)/gridGroup/gridRow/grid/TalentCell(Clone)");
			Assert.Contains("Iron Skin 1", StartTests.RunUntil(l => l.Contains("Iron Skin 1")));
			GameObject.Find("TalentPanel(Clone)/gridGroup/gridRow/grid").transform.GetChild(1).SendMessage("OnClick");
			Assert.Contains("Sharp Edge 1", StartTests.RunUntil(l => l.Contains("Sharp Edge 1")));
			Assert.Equal(3000, GameMgr.GamePlayer.COIN);
		}
		finally { server.Stop(); }
	}

	// The fragments tab shows a hero's fragments; combining them (chipschange) adds the hero.
	[Fact]
	public void FragmentsCombineIntoAHero()
	{
		HttpListener server = LoginTests.EnterGame();
		System.IO.TextWriter log = Debug.output;
		try
		{
			LoginTests.Click("UI Root/Anchor/menu/main_buttons_scrollview/main_background/hero");
			Debug.output = new System.IO.StringWriter();
			LoginTests.Click("NewShowRoles(Clone)/m_newUiRoleWindowScript/tabSuiPian");
			Assert.Contains("40/20", StartTests.RunUntil(l => l.Contains("40/20")));
			LoginTests.Click("NewShowRoles(Clone)/SuiPianWindow/zhaohuanBtnGroup/zhaohuanBtnRow/zhaohuanBtn");
			LoginTests.Click("RefeshPanel(Clone)/ensurebuttonGroup/ensurebuttonRow/ensurebutton");
			Assert.Contains("20/20", StartTests.RunUntil(l => l.Contains("20/20")));
			Assert.True(GameMgr.GamePlayer.Bag_heroes.ContainsKey(1002));
			Assert.Equal(20, GameMgr.GamePlayer.GetNumByBags(31002));
			Assert.Equal(3000, GameMgr.GamePlayer.COIN);
			Assert.DoesNotContain("Exception", Debug.output.ToString());
		}
		finally { Debug.output = log; server.Stop(); }
	}
}

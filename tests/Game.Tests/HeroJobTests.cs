using System.Linq;
using System.Net;
using UnityEngine;
using Xunit;

// Job 5: from the main city's menu, the hero list, the first hero's details and a level up paid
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
			LoginTests.Click("NewShowRoles(Clone)/m_newUiRoleMsgWindowScript/m_shengjiButtonClickGroup/m_shengjiButtonClickRow/m_shengjiButtonClick");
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
			LoginTests.Click("NewShowRoles(Clone)/m_newUiRoleMsgWindowScript/m_shengjiBlackButtonClickGroup/m_shengjiBlackButtonClickRow/m_shengjiBlackButtonClick");
			Assert.Contains(DataMgr.GetString(20), StartTests.RunUntil(l => l.Contains(DataMgr.GetString(20))));
			Assert.Null(GameObject.Find("NewShowRoles(Clone)/m_newUiRoleMsgWindowScript/m_shengjiButtonClickGroup/m_shengjiButtonClickRow/m_shengjiButtonClick"));
			Assert.Equal(10, GameMgr.GamePlayer.Bag_heroes[1001].LV);
		}
		finally { server.Stop(); }
	}
}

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
			Assert.Contains("Lv.5", labels);
			Assert.Contains("0/500", labels);
			LoginTests.Click("NewShowRoles(Clone)/m_newUiRoleMsgWindowScript/m_shengjiButtonClick");
			labels = StartTests.RunUntil(l => l.Contains("Lv.6"));
			Assert.Contains("0/600", labels);
			LoginTests.Click("NewShowRoles(Clone)/m_closeButtonClick");
			StartTests.RunUntil(l => GameObject.Find("NewShowRoles(Clone)") == null);
			Assert.Equal(6, GameMgr.GamePlayer.Bag_heroes[1001].LV);
			Assert.Equal(500, GameMgr.GamePlayer.ADDEXP);
		}
		finally { server.Stop(); }
	}
}

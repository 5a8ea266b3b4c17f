using System.Linq;
using System.Net;
using UnityEngine;
using Xunit;

// Job 7: the bag from the main city's menu: the materials tab, an item's details and selling one
// ("sellitems" answers the coins).
public class BagTests
{
	[Fact]
	public void BagShowsAnItemAndSellsOne()
	{
		HttpListener server = LoginTests.EnterGame();
		try
		{
			LoginTests.Click("UI Root/Anchor/menu/main_buttons_scrollview/main_background/bag");
			LoginTests.Click("EquipPanel(Clone)/t0");
			LoginTests.Click("EquipPanel(Clone)/sv/grid/singleEquip(Clone)");
			Assert.Contains("Used to rank up equipment.", StartTests.RunUntil(l => l.Contains("Used to rank up equipment.")));
			LoginTests.Click("EquipPanel(Clone)/detail/sellBtnGroup/sellBtnRow/sellBtn");
			Assert.Contains("Owned: 3", StartTests.RunUntil(l => l.Contains("Owned: 3")));
			LoginTests.Click("SellItemPanel(Clone)/sellBtnGroup/sellBtnRow/sellBtn");
			StartTests.RunUntil(l => l.Contains("5010"));
			Assert.Equal(2, GameMgr.GamePlayer.GetNumByBags(60001));
			Assert.Equal("2", GameObject.Find("EquipPanel(Clone)/sv/grid/singleEquip(Clone)/m_numGroup/m_numRow/m_num").GetComponent<UILabel>().text);
			Assert.Null(GameObject.Find("SellItemPanel(Clone)"));
		}
		finally { server.Stop(); }
	}
}

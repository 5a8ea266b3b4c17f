using System.Linq;
using System.Net;
using UnityEngine;
using Xunit;

// The bag from the main city's menu: the materials tab, an item's details and selling one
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

	// The items tab: using a stamina potion (useitems) takes one and gives the stamina the reply
	// tells.
	[Fact]
	public void UsingAnItemTakesItAndGivesWhatItHolds()
	{
		HttpListener server = LoginTests.EnterGame();
		try
		{
			LoginTests.Click("UI Root/Anchor/menu/main_buttons_scrollview/main_background/bag");
			LoginTests.Click("EquipPanel(Clone)/t4");
			LoginTests.Click("EquipPanel(Clone)/sv/grid/singleEquip(Clone)");
			LoginTests.Click("EquipPanel(Clone)/detail/useBtnGroup/useBtnRow/useBtn");
			Assert.Contains("Use", StartTests.RunUntil(l => l.Contains("Owned: 5")));
			LoginTests.Click("SellItemPanel(Clone)/sellBtnGroup/sellBtnRow/sellBtn");
			StartTests.RunUntil(l => GameMgr.GamePlayer.POWER == 120);
			Assert.Equal(4, GameMgr.GamePlayer.GetNumByBags(50001));
			Assert.Equal("4", GameObject.Find("EquipPanel(Clone)/sv/grid/singleEquip(Clone)/m_numGroup/m_numRow/m_num").GetComponent<UILabel>().text);
		}
		finally { server.Stop(); }
	}

	// An item whose use combines (useAddValue [count, result]) opens the combining window; a
	// combine (items_Synthesis) takes the pieces and gives the result.
	[Fact]
	public void UsingPiecesCombinesThem()
	{
		HttpListener server = LoginTests.EnterGame();
		try
		{
			LoginTests.Click("UI Root/Anchor/menu/main_buttons_scrollview/main_background/bag");
			LoginTests.Click("EquipPanel(Clone)/t4");
			StartTests.RunUntil(l => GameObject.Find("EquipPanel(Clone)/sv/grid").transform.childCount == 3);
			GameObject.Find("EquipPanel(Clone)/sv/grid").transform.GetChild(2).SendMessage("OnClick");
			Assert.Contains("[1eff00]Scroll Piece[-]", StartTests.RunUntil(l => l.Contains("[1eff00]Scroll Piece[-]")));
			LoginTests.Click("EquipPanel(Clone)/detail/useBtnGroup/useBtnRow/useBtn");
			LoginTests.Click("GiftMixPanel(Clone)/sureBtnGroup/sureBtnRow/sureBtn");
			StartTests.RunUntil(l => GameMgr.GamePlayer.GetNumByBags(50005) == 1);
			Assert.Equal(0, GameMgr.GamePlayer.GetNumByBags(50004));
		}
		finally { server.Stop(); }
	}
}

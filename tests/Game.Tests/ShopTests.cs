using System.Linq;
using System.Net;
using UnityEngine;
using Xunit;

// Job 15: the shop from the main city, buying one of its goods, and the coin exchange from the
// coin counter, against the server stand-in's replies.
public class ShopTests
{
	[Fact]
	public void ShopShowsTheGoodsAndBuysOneAndCrystalBuysCoin()
	{
		HttpListener server = LoginTests.EnterGame();
		try
		{
			LoginTests.Click("Main Camera/shopGroup/shopRow/shop");
			StartTests.RunUntil(l => l.Any(t => t.Contains("Stamina Potion")));
			LoginTests.Click("BlackShopBackground(Clone)/shopShowGrid/BlackShopSprite(Clone)/ButtonBuyGroup/ButtonBuyRow/ButtonBuy");
			LoginTests.Click("UI Root/SingalGoodPanel(Clone)/ButtonBuyGroup/ButtonBuyRow/ButtonBuy");
			StartTests.RunUntil(l => l.Contains("4500"));
			Assert.Equal(6, GameMgr.GamePlayer.GetNumByBags(50001));
			Assert.Null(GameObject.Find("UI Root/SingalGoodPanel(Clone)"));

			LoginTests.Click("UI Root/MainIcons/addMoneyBtnGroup/addMoneyBtnRow/addMoneyBtn");
			StartTests.RunUntil(l => l.Contains("10000")); // 10 crystal for 10000 coin
			LoginTests.Click("UI Root/CrystalForGold(Clone)/exchangeBtnGroup/exchangeBtnRow/exchangeBtn");
			StartTests.RunUntil(l => l.Contains("30000"));
			Assert.Equal("990", GameObject.Find("UI Root/MainIcons/crystal").GetComponent<UILabel>().text);
		}
		finally { server.Stop(); }
	}
}

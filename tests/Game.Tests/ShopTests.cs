using System.Linq;
using System.Net;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// The shop from the main city, buying one of its goods and refreshing them, the coin
// exchange from the coin counter and a stamina purchase from the stamina counter, against the
// server stand-in's replies.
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
			LoginTests.Click("BlackShopBackground(Clone)/refreshBtnGroup/refreshBtnRow/refreshBtn"); // the refresh brings other goods
			Assert.Contains("Spend 20 crystals to refresh the shop?", StartTests.RunUntil(l => l.Contains("Spend 20 crystals to refresh the shop?")));
			LoginTests.Click("RefeshPanel(Clone)/ensurebuttonGroup/ensurebuttonRow/ensurebutton");
			StartTests.RunUntil(l => l.Any(t => t.Contains("Iron Ore")));
			Assert.DoesNotContain(GameMgr.GamePlayer.JsonShopData, g => (int)g["itemid"] == 50001);
			Object.Destroy(GameObject.Find("BlackShopBackground(Clone)"));

			LoginTests.Click("UI Root/MainIcons/addMoneyBtnGroup/addMoneyBtnRow/addMoneyBtn");
			LoginTests.Click("UI Root/CrystalForGold(Clone)/exchangeBtnGroup/exchangeBtnRow/exchangeBtn");
			StartTests.RunUntil(l => l.Contains("30000"));
			Assert.Equal("2990", GameObject.Find("UI Root/MainIcons/crystal").GetComponent<UILabel>().text);

			LoginTests.Click("UI Root/MainIcons/addStrengthBtnGroup/addStrengthBtnRow/addStrengthBtn"); // stamina bought (buything type 1)
			LoginTests.Click("RefeshPanel(Clone)/ensurebuttonGroup/ensurebuttonRow/ensurebutton");
			StartTests.RunUntil(l => GameMgr.GamePlayer.POWER == 120);
			Assert.Equal("120", GameObject.Find("UI Root/MainIcons/power").GetComponent<UILabel>().text);
		}
		finally { server.Stop(); }
	}
}

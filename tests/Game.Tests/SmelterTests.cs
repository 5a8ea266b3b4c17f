using System.Linq;
using System.Net;
using UnityEngine;
using Xunit;

// The main city's smithy opens the smelter (changeopen) at the smithy level; a soul staged
// from the list is smelted (changechip): the bag keeps what the reply leaves, the coins are paid and
// the smelting coins earned; a hero is smelted and two heroes' levels are swapped.
public class SmelterTests
{
	[Fact]
	public void SmithySmeltsAStagedSoul()
	{
		HttpListener server = LoginTests.EnterGame();
		try
		{
			GameMgr.GamePlayer.LV = 15;
			GameMgr.GamePlayer.InitSouls("[{\"id\": 31001, \"num\": 5}]");
			LoginTests.Click("Main Camera/tieJiangPuGroup/tieJiangPuRow/tieJiangPu");
			LoginTests.Click("SmelterPanel(Clone)/selectItemGridGroup/selectItemGridRow/selectItemGrid/SubItemSingleEquip(Clone)");
			Assert.Contains("1/5", StartTests.RunUntil(l => l.Contains("1/5")));
			LoginTests.Click("SmelterPanel(Clone)/splitBtnGroup/splitBtnRow/splitBtn");
			Assert.Contains("Smelting done", StartTests.RunUntil(l => l.Contains("Smelting done")));
			Assert.Equal(4, GameMgr.GamePlayer.Bag_souls[31001].NUM);
			Assert.Equal(5, GameMgr.GamePlayer.RCoin);
			Assert.Equal(4900, GameMgr.GamePlayer.COIN);
		}
		finally { server.Stop(); }
	}
	// A second hero (the last one cannot be smelted) is smelted for the crystals its price shows
	// (changeheropet); the smithy's bar then shows the smelting coins earned.
	[Fact]
	public void SmithySmeltsAHero()
	{
		HttpListener server = LoginTests.EnterGame();
		try
		{
			GameMgr.GamePlayer.addHero("[{\"id\": 1002, \"lv\": 1, \"exp\": 0, \"q\": 0, \"position\": -1, \"skillopen\": 0}]");
			LoginTests.Click("Main Camera/tieJiangPuGroup/tieJiangPuRow/tieJiangPu");
			LoginTests.Click("SmelterPanel(Clone)/tab1");
			LoginTests.Click("SmelterPanel(Clone)/selectItemGridGroup/selectItemGridRow/selectItemGrid/SubItemSingleEquip(Clone)");
			StartTests.RunUntil(l => GameObject.Find("SmelterPanel(Clone)/rewardMoneyStrGroup/rewardMoneyStrRow/rewardMoneyStr").GetComponent<UILabel>().text == "100");
			LoginTests.Click("SmelterPanel(Clone)/splitBtnGroup/splitBtnRow/splitBtn");
			LoginTests.Click("UI Root/RefeshPanel(Clone)/ensurebuttonGroup/ensurebuttonRow/ensurebutton");
			Assert.Contains("Smelting done", StartTests.RunUntil(l => l.Contains("Smelting done")));
			Assert.Single(GameMgr.GamePlayer.Bag_heroes);
			Assert.Equal(2900, GameMgr.GamePlayer.CRYSTAL);
			LoginTests.Click("taskdone(Clone)/ensureBtnGroup/ensureBtnRow/ensureBtn");
			Assert.Equal("10", GameObject.Find("TieJiangPu(Clone)/rCoinLblGroup/rCoinLblRow/rCoinLbl").GetComponent<UILabel>().text);
		}
		finally { server.Stop(); }
	}

	// Two heroes' levels are swapped (exchangeheropet) and the result window shows both.
	[Fact]
	public void SmithySwapsTwoHeroesLevels()
	{
		HttpListener server = LoginTests.EnterGame();
		try
		{
			GameMgr.GamePlayer.addHero("[{\"id\": 1002, \"lv\": 1, \"exp\": 0, \"q\": 0, \"position\": -1, \"skillopen\": 0}]");
			LoginTests.Click("Main Camera/tieJiangPuGroup/tieJiangPuRow/tieJiangPu");
			LoginTests.Click("SmelterPanel(Clone)/tab2");
			StartTests.RunUntil(l => GameObject.Find("SmelterPanel(Clone)/selectItemGridGroup/selectItemGridRow/selectItemGrid").transform.childCount == 3);
			Transform list = GameObject.Find("SmelterPanel(Clone)/selectItemGridGroup/selectItemGridRow/selectItemGrid").transform;
			list.GetChild(0).SendMessage("OnClick");
			StartTests.RunUntil(l => GameObject.Find("SmelterPanel(Clone)/replacefromHeroGroup/replacefromHeroRow/replacefromHero").GetComponent<UiSingleEuip>().ItemId > 0);
			list.GetChild(1).SendMessage("OnClick");
			StartTests.RunUntil(l => GameObject.Find("SmelterPanel(Clone)/rewardMoneyStrGroup/rewardMoneyStrRow/rewardMoneyStr").GetComponent<UILabel>().text == "100");
			LoginTests.Click("SmelterPanel(Clone)/splitBtnGroup/splitBtnRow/splitBtn");
			LoginTests.Click("UI Root/RefeshPanel(Clone)/ensurebuttonGroup/ensurebuttonRow/ensurebutton");
			Assert.Contains("Lv.10", StartTests.RunUntil(l => l.Contains("Lv.10") && GameObject.Find("ChangeResultPanel(Clone)") != null));
			Assert.Equal(1, GameMgr.GamePlayer.Bag_heroes[1001].LV);
			Assert.Equal(10, GameMgr.GamePlayer.Bag_heroes[1002].LV);
		}
		finally { server.Stop(); }
	}
}

using System.Linq;
using System.Net;
using UnityEngine;
using Xunit;

// From the hero window, a tap on the weapon slot opens the equipment panel, whose level-up
// button levels the weapon (heroequiplvup) and pays the coins the reply gives, the one-click button
// every piece (heroequipablelvup); the ring slot opens the rings, and a ring picked from the list is
// put on the hero (ornamentchange).
public class EquipmentTests
{
	[Fact]
	public void WeaponSlotOpensThePanelAndLevelsTheWeapon()
	{
		HttpListener server = LoginTests.EnterGame();
		try
		{
			LoginTests.Click("UI Root/Anchor/menu/main_buttons_scrollview/main_background/hero");
			LoginTests.Click("NewShowRoles(Clone)/m/e0");
			Assert.Contains("Lv.1 > Lv.2", StartTests.RunUntil(l => l.Contains("Lv.1 > Lv.2")));
			LoginTests.Click("NewShowRoles(Clone)/EquipInfoPanel(Clone)/EquipStrenghPanel(Clone)/updateItemLvlBtnGroup/updateItemLvlBtnRow/updateItemLvlBtn");
			Assert.Contains("Lv.2 > Lv.3", StartTests.RunUntil(l => l.Contains("Lv.2 > Lv.3")));
			Assert.Equal(2, GameMgr.GamePlayer.Bag_heroes[1001].GetEquipItem(EquipType.WEAPON).LV);
			Assert.Equal(4900, GameMgr.GamePlayer.COIN);
			LoginTests.Click("NewShowRoles(Clone)/EquipInfoPanel(Clone)/EquipStrenghPanel(Clone)/autoUpdateItemLvlBtnGroup/autoUpdateItemLvlBtnRow/autoUpdateItemLvlBtn");
			StartTests.RunUntil(l => GameMgr.GamePlayer.COIN == 2120);
			for (int t = 0; t < 4; t++) Assert.Equal(10, GameMgr.GamePlayer.Bag_heroes[1001].GetEquipItem((EquipType)t).LV);
		}
		finally { server.Stop(); }
	}

	[Fact]
	public void RingSlotPutsAPickedRingOnTheHero()
	{
		HttpListener server = LoginTests.EnterGame();
		try
		{
			GameMgr.GamePlayer.AddOrnament(LitJson.JsonMapper.ToObject("[{\"id\": 70001, \"guid\": 7, \"mainatr\": [1, 50]}]"));
			LoginTests.Click("UI Root/Anchor/menu/main_buttons_scrollview/main_background/hero");
			StartTests.RunUntil(l => l.Contains("Knight"));
			GameMgr.GamePlayer.LV = 12;
			LoginTests.Click("NewShowRoles(Clone)/m/e4");
			LoginTests.Click("DecorationPanel(Clone)/itemsGridListGroup/itemsGridListRow/itemsGridList/SelectSingleEquip(Clone)");
			LoginTests.Click("DecorationDetailPanel(Clone)/equipBtnGroup/equipBtnRow/equipBtn");
			StartTests.RunUntil(l => GameObject.Find("DecorationDetailPanel(Clone)") == null);
			Assert.Equal(1001, GameMgr.GamePlayer.Bag_Ornament[7].bding);
			Assert.Same(GameMgr.GamePlayer.Bag_Ornament[7], GameMgr.GamePlayer.GetOrnament(1001));
		}
		finally { server.Stop(); }
	}

	// With every piece at its tier's cap, the weapon slot opens the rank-up panel with the next
	// pieces and the cost; a rank-up (heroequipqallup) raises all four and the panel closes on the
	// top tier (config equipMaxJinJie).
	[Fact]
	public void RankUpRaisesEveryPieceAtTheCap()
	{
		string replies = System.IO.File.ReadAllText(System.IO.Path.Combine(StartTests.Root(), "stubs/GameServer/replies.json"))
			.Replace("\"skillopen\": 0, \"skill\"", "\"skillopen\": 0, \"equips\": [[10, 0], [10, 0], [10, 0], [10, 0]], \"skill\"");
		HttpListener server = LoginTests.EnterGame(replies);
		try
		{
			LoginTests.Click("UI Root/Anchor/menu/main_buttons_scrollview/main_background/hero");
			LoginTests.Click("NewShowRoles(Clone)/m/e0");
			string[] labels = StartTests.RunUntil(l => l.Contains("[1eff00]Knight's Sword +1[-]"));
			Assert.Contains("4000", labels);
			LoginTests.Click("NewShowRoles(Clone)/EquipInfoPanel(Clone)/EquipStrenghNeedPanel(Clone)/updateItemLvlBtnGroup/updateItemLvlBtnRow/updateItemLvlBtn");
			StartTests.RunUntil(l => GameObject.Find("NewShowRoles(Clone)/EquipInfoPanel(Clone)") == null);
			Hero hero = GameMgr.GamePlayer.Bag_heroes[1001];
			for (int t = 0; t < 4; t++) Assert.Equal(1, hero.GetEquipItem((EquipType)t).QUA);
			Assert.Equal(1000, GameMgr.GamePlayer.COIN);
			Assert.Equal(0, GameMgr.GamePlayer.GetNumByBags(60001));
		}
		finally { server.Stop(); }
	}

	// The worn ring's reroll window (openornament) shows the lines a reroll gives (ornamentclean)
	// beside the current ones; keeping them (saveornamentclean) makes them the ring's, and with
	// every line at its top the strengthen window follows, where feeding the first piece listed
	// gives the experience ornamentqup answers.
	[Fact]
	public void RerollToTheTopLeadsToStrengthening()
	{
		HttpListener server = LoginTests.EnterGame();
		try
		{
			Player.medals ring = WearTheRing();
			LoginTests.Click("DecorationPanel(Clone)/xilianBtnGroup/xilianBtnRow/xilianBtn");
			LoginTests.Click("AttributeRestPanel(Clone)/reqBtnGroup/reqBtnRow/reqBtn");
			Assert.Contains("DEF +20 [00ff00](+10)[-]", StartTests.RunUntil(l => l.Contains("DEF +20 [00ff00](+10)[-]")));
			LoginTests.Click("AttributeRestPanel(Clone)/applyBtnGroup/applyBtnRow/applyBtn");
			LoginTests.Click("StrengthenDecorationPanel(Clone)/SelectUIGridGroup/SelectUIGridRow/SelectUIGrid/SubItemSingleEquip(Clone)");
			Assert.Equal(20, ring.addtionAttr[1].value);
			Assert.Contains("DEF +20", StartTests.RunUntil(l => l.Contains("20/100")));
			LoginTests.Click("StrengthenDecorationPanel(Clone)/qianghuaBtnGroup/qianghuaBtnRow/qianghuaBtn");
			StartTests.RunUntil(l => GameMgr.GamePlayer.COIN == 4950);
			Assert.Equal(20, ring.exp);
		}
		finally { server.Stop(); }
	}

	// The reset window resets the line picked (ornamentresetatr sends its number), shows the new one
	// and asks before keeping it.
	[Fact]
	public void ResetRerollsThePickedLine()
	{
		HttpListener server = LoginTests.EnterGame();
		try
		{
			WearTheRing();
			LoginTests.Click("DecorationPanel(Clone)/restBtnGroup/restBtnRow/restBtn");
			LoginTests.Click("AttributeReset(Clone)/restRadios0");
			LoginTests.Click("AttributeReset(Clone)/reqRestBtnGroup/reqRestBtnRow/reqRestBtn");
			StartTests.RunUntil(l => l.Contains("HP +80 (new)"));
			Assert.Equal("HP +80 (new)", GameObject.Find("AttributeReset(Clone)/newAttribute0").GetComponent<UILabel>().text);
			LoginTests.Click("AttributeReset(Clone)/applyBtnGroup/applyBtnRow/applyBtn");
			Assert.Contains("Reset the attribute lines of Ring I?", StartTests.RunUntil(l => l.Contains("Reset the attribute lines of Ring I?")));
		}
		finally { server.Stop(); }
	}

	// The worn medal's strengthen window lists what can be fed to it; feeding the first (the
	// spare ring) costs its coins and gives the experience medalqup answers.
	[Fact]
	public void MedalStrengtheningFeedsThePickedPiece()
	{
		HttpListener server = LoginTests.EnterGame();
		try
		{
			LoginTests.Click("UI Root/Anchor/menu/main_buttons_scrollview/main_background/hero");
			LoginTests.Click("NewShowRoles(Clone)/m/e5");
			LoginTests.Click("DecorationPanel(Clone)/itemsGridListGroup/itemsGridListRow/itemsGridList/SelectSingleEquip(Clone)");
			LoginTests.Click("DecorationDetailPanel(Clone)/equipBtnGroup/equipBtnRow/equipBtn");
			LoginTests.Click("DecorationPanel(Clone)/upgrade/qianghuaBtn");
			LoginTests.Click("StrengthenDecorationPanel(Clone)/SelectUIGridGroup/SelectUIGridRow/SelectUIGrid/SubItemSingleEquip(Clone)");
			Assert.Contains("20/100", StartTests.RunUntil(l => l.Contains("20/100")));
			Assert.Equal("50", GameObject.Find("StrengthenDecorationPanel(Clone)/needMoneyGroup/needMoneyRow/needMoney").GetComponent<UILabel>().text);
			LoginTests.Click("StrengthenDecorationPanel(Clone)/qianghuaBtnGroup/qianghuaBtnRow/qianghuaBtn");
			StartTests.RunUntil(l => GameMgr.GamePlayer.COIN == 4950);
			Assert.Equal(20, GameMgr.GamePlayer.Bag_Medals[8].exp);
			Assert.False(GameMgr.GamePlayer.Bag_Ornament.ContainsKey(7));
		}
		finally { server.Stop(); }
	}

	// Puts the shipped ring on the hero from its slot, leaving its panel open.
	static Player.medals WearTheRing()
	{
		LoginTests.Click("UI Root/Anchor/menu/main_buttons_scrollview/main_background/hero");
		LoginTests.Click("NewShowRoles(Clone)/m/e4");
		LoginTests.Click("DecorationPanel(Clone)/itemsGridListGroup/itemsGridListRow/itemsGridList/SelectSingleEquip(Clone)");
		LoginTests.Click("DecorationDetailPanel(Clone)/equipBtnGroup/equipBtnRow/equipBtn");
		StartTests.RunUntil(l => GameObject.Find("DecorationDetailPanel(Clone)") == null);
		return GameMgr.GamePlayer.Bag_Ornament[7];
	}
}

using System.Linq;
using System.Net;
using UnityEngine;
using Xunit;

// Job 6: from the hero window, a tap on the weapon slot opens the equipment panel, whose level-up
// button levels the weapon (heroequiplvup) and pays the coins the reply gives; the ring slot opens
// the rings, and a ring picked from the list is put on the hero (ornamentchange).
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
}

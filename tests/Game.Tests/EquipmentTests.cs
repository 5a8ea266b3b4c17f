using System.Linq;
using System.Net;
using UnityEngine;
using Xunit;

// Job 6: from the hero window, a tap on the weapon slot opens the equipment panel, whose level-up
// button levels the weapon (heroequiplvup) and pays the coins the reply gives.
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
			LoginTests.Click("NewShowRoles(Clone)/EquipInfoPanel(Clone)/EquipStrenghPanel(Clone)/updateItemLvlBtn");
			Assert.Contains("Lv.2 > Lv.3", StartTests.RunUntil(l => l.Contains("Lv.2 > Lv.3")));
			Assert.Equal(2, GameMgr.GamePlayer.Bag_heroes[1001].GetEquipItem(EquipType.WEAPON).LV);
			Assert.Equal(4900, GameMgr.GamePlayer.COIN);
		}
		finally { server.Stop(); }
	}
}

using System.Net;
using UnityEngine;
using Xunit;

// The altar from the main city: a free gold draw (usereward) plays the altar's animation,
// then the result window and the new hero's popup show the drawn hero, which joins the bag; a paid
// crystal ten-draw (usereward id 8) reveals its ten rewards and leaves the crystal its reply gives.
public class AltarTests
{
	[Fact]
	public void AltarDrawsShowTheDrawnRewards()
	{
		HttpListener server = LoginTests.EnterGame();
		try
		{
			LoginTests.Click("Main Camera/heroGambleGroup/heroGambleRow/heroGamble");
			LoginTests.Click("UI Root/GamebleDialog(Clone)/goldOnceBtnGroup/goldOnceBtnRow/goldOnceBtn");
			StartTests.RunUntil(l => GameObject.Find("UI Root/ObtainHero(Clone)") != null);
			Assert.Equal("Ranger", GameObject.Find("UI Root/OneContainer(Clone)/ten_name0").GetComponent<UILabel>().text);
			Assert.True(GameMgr.GamePlayer.Bag_heroes.ContainsKey(1002));
			Assert.Equal(5000, GameMgr.GamePlayer.COIN); // the free draw costs nothing

			LoginTests.Click("UI Root/ObtainHero(Clone)/closeBtnGroup/closeBtnRow/closeBtn");
			LoginTests.Click("UI Root/OneContainer(Clone)/ensureBtnGroup/ensureBtnRow/ensureBtn");
			LoginTests.Click("UI Root/GamebleDialog(Clone)/jewelContinuousBtnGroup/jewelContinuousBtnRow/jewelContinuousBtn");
			LoginTests.Click("UI Root/ObtainHero(Clone)/closeBtnGroup/closeBtnRow/closeBtn");
			StartTests.RunUntil(l => GameObject.Find("UI Root/TenContainer(Clone)/uiTenAgainGroup/uiTenAgainRow/uiTenAgain") != null);
			Assert.All(GameObject.Find("UI Root/TenContainer(Clone)").GetComponent<TalsaRiaTenContainerScript>().iconList, icon => Assert.True(icon.activeSelf));
			Assert.True(GameMgr.GamePlayer.Bag_heroes.ContainsKey(1003));
			Assert.Equal(500, GameMgr.GamePlayer.CRYSTAL);
		}
		finally { server.Stop(); }
	}
}

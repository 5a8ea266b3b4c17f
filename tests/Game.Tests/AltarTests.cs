using System.Net;
using UnityEngine;
using Xunit;

// Job 20: the altar from the main city: a free gold draw (usereward) plays the altar's animation,
// then the result window and the new hero's popup show the drawn hero, which joins the bag.
public class AltarTests
{
	[Fact]
	public void AltarDrawShowsTheDrawnHero()
	{
		HttpListener server = LoginTests.EnterGame();
		try
		{
			LoginTests.Click("Main Camera/heroGambleGroup/heroGambleRow/heroGamble");
			LoginTests.Click("UI Root/GamebleDialog(Clone)/goldOnceBtnGroup/goldOnceBtnRow/goldOnceBtn");
			StartTests.RunUntil(l => GameObject.Find("UI Root/ObtainHero(Clone)") != null);
			Assert.Equal("Ranger", GameObject.Find("UI Root/OneContainer(Clone)/ten_name0").GetComponent<UILabel>().text);
			Assert.True(GameMgr.GamePlayer.Bag_heroes.ContainsKey(1002));
			Assert.Equal(4000, GameMgr.GamePlayer.COIN);
		}
		finally { server.Stop(); }
	}
}

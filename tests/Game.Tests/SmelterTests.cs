using System.Linq;
using System.Net;
using Xunit;

// Job 25: the main city's smithy opens the smelter (changeopen) at the smithy level; a soul staged
// from the list is smelted (changechip): the bag keeps what the reply leaves, the coins are paid and
// the smelting coins earned.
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
}

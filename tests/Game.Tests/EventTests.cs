using System.Linq;
using System.Net;
using UnityEngine;
using Xunit;

// Job 18: the seven-day event from the main city (sevendayinfo) shows day 1's rewards and closing
// times; the first top-up (firstbuyinfo) leads to the VIP window's recharge (payinfo, createbillno),
// which the billing stand-in answers unpaid and which gives nothing.
public class EventTests
{
	[Fact]
	public void SevenDaysShowsDayOneAndAnUnpaidFirstTopUpGivesNothing()
	{
		HttpListener server = LoginTests.EnterGame();
		try
		{
			LoginTests.Click("UI Root/Anchor2/sevenDayBtnGroup/sevenDayBtnRow/sevenDayBtn");
			string[] labels = StartTests.RunUntil(l => l.Contains("Top up 100 crystals") && l.Any(x => x.StartsWith("Tasks end in: 0")));
			Assert.Contains("Level up", labels);
			Assert.Contains(labels, l => l.StartsWith("Rewards end in: 1"));
			Assert.Equal(1, GameMgr.GamePlayer.openserverday);
			LoginTests.Click("SevenDayPanel(Clone)/closeBtnGroup/closeBtnRow/closeBtn");

			int crystal = GameMgr.GamePlayer.CRYSTAL;
			LoginTests.Click("UI Root/Anchor2/firstDayBtnGroup/firstDayBtnRow/firstDayBtn");
			LoginTests.Click("FirstTopUp(Clone)/chongzhiBtnGroup/chongzhiBtnRow/chongzhiBtn");
			LoginTests.Click("VipInfoWin(Clone)/buyGridObjGroup/buyGridObjRow/buyGridObj/RechargeableCell(Clone)/touchBtnGroup/touchBtnRow/touchBtn");
			Assert.Contains("Payment failed.", StartTests.RunUntil(l => l.Contains("Payment failed.")));
			Assert.Equal("B0001", Global.globalBillno);
			Assert.Equal(crystal, GameMgr.GamePlayer.CRYSTAL);
			Assert.Equal(0, GameMgr.GamePlayer.VIP);
		}
		finally { server.Stop(); }
	}
}

using System.Linq;
using System.Net;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// The seven-day event from the main city (sevendayinfo) shows day 1's rewards and closing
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

	// The growth fund (buybasicgoldinfo) asks a VIP level the player lacks and leads to the
	// recharge, and the month card goes to the payment at once (createbillno for its item); the
	// billing stand-in answers both unpaid and nothing is given.
	[Fact]
	public void GrowthFundAndMonthCardReachTheUnpaidAnswer()
	{
		HttpListener server = LoginTests.EnterGame();
		try
		{
			LoginTests.Click("UI Root/Anchor2/feedbackBtnGroup/feedbackBtnRow/feedbackBtn");
			LoginTests.Click("Feedback(Clone)/vipbuyBtnGroup/vipbuyBtnRow/vipbuyBtn");
			LoginTests.Click("tishi(Clone)/sureBtnGroup/sureBtnRow/sureBtn");
			LoginTests.Click("VipInfoWin(Clone)/buyGridObjGroup/buyGridObjRow/buyGridObj/RechargeableCell(Clone)/touchBtnGroup/touchBtnRow/touchBtn");
			StartTests.RunUntil(l => l.Contains("Payment failed."));
			Object.Destroy(Object.FindObjectOfType<Dialog>().gameObject);
			Object.Destroy(GameObject.Find("VipInfoWin(Clone)"));

			LoginTests.Click("UI Root/Anchor2/monthCardBtnGroup/monthCardBtnRow/monthCardBtn");
			LoginTests.Click("MonthCard(Clone)/goLowBtnGroup/goLowBtnRow/goLowBtn");
			Global.globalBillno = null;
			Assert.Contains("Payment failed.", StartTests.RunUntil(l => l.Contains("Payment failed.") && Global.globalBillno != null));
			Assert.Equal(DataMgr.GetMonthCarData().id, Global.globalBillnoItemId);
			Assert.Equal(3000, GameMgr.GamePlayer.CRYSTAL);
			Assert.Equal(0, GameMgr.GamePlayer.VIP);
		}
		finally { server.Stop(); }
	}

	// A login activity (getdateactive) lists its days; claiming day 1 (dateactivedayreward) shows
	// the reward, whose closing adds its gold.
	[Fact]
	public void LoginActivityListsItsDaysAndClaimsDayOne()
	{
		HttpListener server = LoginTests.EnterGame();
		try
		{
			LoginTests.Click("UI Root/Anchor2/activeBtnGroup/activeBtnRow/activeBtn");
			LoginTests.Click("LoginActicveWindows(Clone)/detailGridGroup/detailGridRow/detailGrid/LoginActicveSelectCell(Clone)/btnGroup/btnRow/btn");
			string[] labels = StartTests.RunUntil(l => GameObject.Find("taskdone(Clone)") != null);
			Assert.Contains("Log in 1 days", labels);
			Assert.Contains("1000", labels);
			LoginTests.Click("taskdone(Clone)/ensureBtnGroup/ensureBtnRow/ensureBtn");
			Assert.Equal(6000, GameMgr.GamePlayer.COIN);
		}
		finally { server.Stop(); }
	}
}

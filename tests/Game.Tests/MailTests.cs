using System.Linq;
using System.Net;
using UnityEngine;
using Xunit;

// The mail building of the main city opens the list (getnewmail); a mail with a reward is
// claimed from its popup (getrewardmail), a text mail is read and closed (readmail).
public class MailTests
{
	/// <summary>
	/// After the gift is claimed, this same path reaches the remaining text mail.
	/// </summary>
	const string Row = "mail_scroll(Clone)/mailGridGroup/mailGridRow/mailGrid/MailSprite(Clone)/mailbackgroundbtnGroup/mailbackgroundbtnRow/mailbackgroundbtn";

	[Fact]
	public void OpenTheMailListClaimTheGiftAndReadTheText()
	{
		HttpListener server = LoginTests.EnterGame();
		try
		{
			LoginTests.Click("Main Camera/mailGroup/mailRow/mail");
			Assert.Contains("Gift", StartTests.RunUntil(l => l.Contains("Gift") && l.Contains("Welcome")));
			LoginTests.Click(Row);
			Assert.Contains("A gift of coin.", StartTests.RunUntil(l => l.Contains("A gift of coin.")));
			LoginTests.Click("MailInfo(Clone)/uibuttonDestoryGroup/uibuttonDestoryRow/uibuttonDestory");
			// Waits until the coin reaches 6000 and no label reads Gift, so both checks that
			// follow hold.
			Assert.DoesNotContain("Gift", StartTests.RunUntil(l => GameMgr.GamePlayer.COIN == 6000 && !l.Contains("Gift")));
			Assert.Equal(6000, GameMgr.GamePlayer.COIN);
			Assert.Single(GameMgr.GamePlayer.JsonMailData);
			LoginTests.Click(Row);
			Assert.Contains("Welcome to the server.", StartTests.RunUntil(l => l.Contains("Welcome to the server.")));
			LoginTests.Click("MailInfoText(Clone)/uibuttoncloseGroup/uibuttoncloseRow/uibuttonclose");
			StartTests.RunUntil(l => (int)GameMgr.GamePlayer.JsonMailData[0]["isread"] == 1 && GameObject.Find("MailInfoText(Clone)") == null);
			Assert.Equal(1, (int)GameMgr.GamePlayer.JsonMailData[0]["isread"]);
			Assert.Null(GameObject.Find("MailInfoText(Clone)"));
		}
		finally { server.Stop(); }
	}
}

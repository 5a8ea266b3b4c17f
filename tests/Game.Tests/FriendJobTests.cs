using System.Linq;
using System.Net;
using UnityEngine;
using Xunit;

// Job 22: the friends window from the main city (open at level 8): the list, a stamina gift to a
// friend and a friend request to a recommended player, against the server stand-in's replies.
public class FriendJobTests
{
	[Fact]
	public void FriendsWindowSendsStaminaAndAFriendRequest()
	{
		HttpListener server = LoginTests.EnterGame();
		try
		{
			GameMgr.GamePlayer.LV = 8;
			GameObject.Find("UI Root/Anchor2").GetComponent<TalsaRiaPlayInfoScript>().RefreshLvTiShi(8);
			LoginTests.Click("UI Root/Anchor2/firendBtnGroup/firendBtnRow/firendBtn");
			StartTests.RunUntil(l => l.Contains("Friends 1/50") && l.Contains("Vice"));
			LoginTests.Click("GongGuiFriendPanel(Clone)/parentGroup/parentRow/parent/friendList(Clone)/gridGroup/gridRow/grid/GongHuifriendCell(Clone)/presentGroup/presentRow/present");
			StartTests.RunUntil(l => Friend.GetInstance().GetFriendList()[0].powerType == 1);
			Assert.Equal(1, Friend.GetInstance().GetFriendList()[0].powerType);

			LoginTests.Click("GongGuiFriendPanel(Clone)/addFriendSelect");
			LoginTests.Click("GongGuiFriendPanel(Clone)/parentGroup/parentRow/parent/AddFriendControl(Clone)/rigthGroup/rigthRow/rigth/GongHuiShortFriendCell(Clone)/addFriendBtnGroup/addFriendBtnRow/addFriendBtn");
			LoginTests.Click("UI Root/RefeshPanel(Clone)/ensurebuttonGroup/ensurebuttonRow/ensurebutton");
			string[] labels = StartTests.RunUntil(l => l.Contains("Sent 1/30"));
			Assert.Contains("Sent 1/30", labels);
			Assert.Equal(6, Friend.GetInstance().GetSendAccept()[0].playerUID);
		}
		finally { server.Stop(); }
	}
}

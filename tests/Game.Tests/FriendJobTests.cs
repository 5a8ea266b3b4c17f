using System.Linq;
using System.Net;
using UnityEngine;
using Xunit;

// The friends window from the main city (open at level 8): the list, a stamina gift to a
// friend and a friend request to a recommended player, a friend deleted and a friend PK fought,
// against the server stand-in's replies.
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
	// A friend deleted after the question (deletefriend) leaves the list.
	[Fact]
	public void FriendIsDeleted()
	{
		HttpListener server = LoginTests.EnterGame();
		try
		{
			LoginTests.Click("UI Root/Anchor2/firendBtnGroup/firendBtnRow/firendBtn");
			StartTests.RunUntil(l => l.Contains("Friends 1/50"));
			LoginTests.Click("GongHuifriendCell(Clone)/deleteFriendGroup/deleteFriendRow/deleteFriend");
			LoginTests.Click("UI Root/RefeshPanel(Clone)/ensurebuttonGroup/ensurebuttonRow/ensurebutton");
			Assert.Contains("Friends 0/50", StartTests.RunUntil(l => l.Contains("Friends 0/50")));
			Assert.Empty(Friend.GetInstance().GetFriendList());
		}
		finally { server.Stop(); }
	}

	// A friend PK: the friend's lineup (showplayerinfor type 1), the formation, the battle won and
	// its result (friendpk) marking the friend fought.
	[Fact]
	public void FriendPkIsFoughtToItsResult()
	{
		HttpListener server = LoginTests.EnterGame();
		try
		{
			LoginTests.Click("UI Root/Anchor2/firendBtnGroup/firendBtnRow/firendBtn");
			LoginTests.Click("GongHuifriendCell(Clone)/fightFriendGroup/fightFriendRow/fightFriend");
			Assert.Contains("Vice", StartTests.RunUntil(l => GameObject.Find("UI Root/ZCEnemyPanel(Clone)") != null && l.Contains("Vice")));
			LoginTests.Click("UI Root/ZCEnemyPanel(Clone)/challengeBtnGroup/challengeBtnRow/challengeBtn");
			LoginTests.Click("Formation(Clone)/autoBuZhenBtnGroup/autoBuZhenBtnRow/autoBuZhenBtn");
			LoginTests.Click("Formation(Clone)/m_actionScriptGroup/m_actionScriptRow/m_actionScript");
			StartTests.RunUntil(l => Application.loadedLevelName == "zhenxing14");
			BattlefieldTests.RunBattle();
			Assert.True(Fight.Inst.teams[1].TrueForAll(c => c.IsDead));
			StartTests.RunUntil(l => GameMgr.GamePlayer.COIN == 5100);
			Assert.True(Friend.GetInstance().GetFriendList()[0].pkstate);
			Assert.NotNull(GameObject.Find("UI Root/FightResult(Clone)"));
		}
		finally { server.Stop(); }
	}
}

using LitJson;
using Xunit;

public class FriendTests
{
	// "showfriend": friends, incoming and sent requests, the block list and the gifts to collect;
	// CheckInList finds a player by uid in the list given.
	[Fact]
	public void FriendReplyFillsTheListsAndCheckInListFindsByUid()
	{
		Friend friend = Friend.GetInstance();
		friend.InitFriendSomeData(GuildTests.Reply("showfriend"));
		Assert.Equal(1, friend.FriendListTotalNum());
		Assert.True(friend.CheckInList(friend.GetFriendList(), 2));
		Assert.False(friend.CheckInList(friend.GetFriendList(), 5));
		Assert.True(friend.CheckInList(friend.GetWaitAccept(), 5));
		Assert.Empty(friend.GetSendAccept());
		Assert.Single(friend.GetBlackFriendList());
		Assert.Equal(1, friend.FriendPowerListTotalNum());
		Assert.Equal(5, friend.UsePowerTime);
		Assert.Equal(50, friend.FriendNumMax);
		Assert.Same(friend.GetFriendListByIndex(0), friend.GetFriendListByUID(2));
		Assert.Null(friend.GetFriendListByUID(9));
		friend.RemoveFriend(0);
		Assert.Equal(0, friend.FriendListTotalNum());
	}

	// Recommendations and search results replace the right list; reqtype 0 (befriend at once) and
	// 1 (a request) come with each; a reply without a list empties it.
	[Fact]
	public void SearchResultsReplaceTheRightList()
	{
		Friend friend = Friend.GetInstance();
		friend.ParseTuiJianData(GuildTests.Reply("boostfriend"));
		Assert.Equal(1, friend.GetRightList()[0].reqType);
		friend.ParseData(GuildTests.Reply("friendsearch")["friend"], ref friend.rightList);
		Assert.Single(friend.GetRightList());
		Assert.Equal(7, friend.GetRightList()[0].playerUID);
		Assert.Equal(0, friend.GetRightList()[0].reqType);
		friend.ParseData(JsonMapper.ToObject("{}"), ref friend.rightList);
		Assert.Empty(friend.GetRightList());
	}
}

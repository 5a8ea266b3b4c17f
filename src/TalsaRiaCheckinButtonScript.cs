using UnityEngine;

/// <summary>
/// One day of the check-in calendar: the day's reward as an item cell, the shard mark for a
/// character the player already owns (it comes as its soul stones), and the mark of a day already
/// checked in.
/// </summary>
public class TalsaRiaCheckinButtonScript : UiSingleEuip
{
	public UISprite suipianImage;
	public GameObject checkedMark;

	/// <summary>
	/// The item id a reward shows: money kinds as their currency items.
	/// </summary>
	static int GetItemId(CheckinItem item)
	{
		switch (item.type)
		{
			case CheckinItemRewardType.coinType: return 69998;
			case CheckinItemRewardType.crystalType: return 69999;
			case CheckinItemRewardType.expType: return 69997;
		}
		return item.item.itemId;
	}

	static int GetCount(CheckinItem item)
	{
		switch (item.type)
		{
			case CheckinItemRewardType.coinType: return item.coin;
			case CheckinItemRewardType.crystalType: return item.crystal;
			case CheckinItemRewardType.expType: return item.exp;
		}
		return item.item.count;
	}

	public void Reset(CheckinItem item, bool check)
	{
		InitDropData(GetItemId(item), GetCount(item), true);
		suipianImage.gameObject.SetActive(item.type == CheckinItemRewardType.characterType && GameMgr.GamePlayer.HaveItem(item.item.itemId));
		checkedMark.SetActive(check);
	}
}

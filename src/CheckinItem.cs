/// <summary>
/// One day's check-in reward: its kind, the amount of coin, crystal or exp, or the item with its
/// count, and the VIP level up to which it is doubled (0 for none).
/// </summary>
public class CheckinItem
{
	public class Item
	{
		public int itemId;
		public int count;
	}

	public CheckinItemRewardType type;
	public int needVipLv;
	public int coin;
	public int crystal;
	public int exp;
	public Item item;
}

/// <summary>
/// An activity-point box as the activity window shows it, made from its ActiveboxData row.
/// </summary>
public class DataActiveBox
{
	public string info;
	public int needPoint;
	public int Coin;
	public int Crystal;
	public int AddExp;
	public ItemReward[] items;
}

/// <summary>
/// A daily activity as the activity window shows it, made from its ActiveData row.
/// </summary>
public class DataActive
{
	public string name;
	public string info;
	public int type;
	public int rewardType;
	public int count;
	public int Go;
	public int lvLimit;
}

/// <summary>
/// A limited-time hero as the Lua scripts read it: the hero id and the player level it is
/// offered from.
/// </summary>
public class LimitheroData
{
	public int id;
	public int lv;
}

/// <summary>
/// A limited-time hero as the Lua scripts read it.
/// </summary>
public class LimitheroData
{
	public int id;
}

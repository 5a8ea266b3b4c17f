/// <summary>
/// One battlefield stage as the Lua scripts read it.
/// </summary>
[SLua.CustomLuaClass]
public class FightData
{
	public int id;
	public string info;
	public int buff;
	public string herolv;
	public string heroq;
	public string skilllv;
	public string equiplv;
}

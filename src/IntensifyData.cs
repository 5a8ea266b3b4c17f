/// <summary>
/// One hero grade step as the Lua scripts read it.
/// </summary>
[SLua.CustomLuaClass]
public class IntensifyData
{
	public int type;
	public int ilv;
	public int gamecoin;
	public string item;
	public int souls;
	public int lv;
	public int repeatgetnum;
}

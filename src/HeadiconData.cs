/// <summary>
/// One head icon as the Lua scripts read it.
/// </summary>
[SLua.CustomLuaClass]
public class HeadiconData
{
	public int id;
	public int icon;
}

using SLua;

/// <summary>
/// The request path of the Lua scripts: a script fills the table from CreateSendVar, packs it and
/// hands the bytes to Send; the reply's bytes come back to its OnRecv. A failed request offers the
/// retry window (TalsaRiaTimeOutScript), which sends the same bytes again.
/// </summary>
public class Http
{
	public delegate void OnRecv(byte[] buf);

	// The fields every request carries besides its own (Message.PackSendParam adds the same).
	public static LuaTable CreateSendVar()
	{
		LuaTable table = new LuaTable(LuaMgr.luaState);
		table["version"] = Message.ver;
		table["token"] = Message.Token;
		if (GameMgr.GamePlayer != null)
			table["uid"] = GameMgr.GamePlayer.UID;
		return table;
	}

	public static void Send(byte[] buf, OnRecv callback)
	{
		UiWaiting waiting = UiWaiting.Create(DataMgr.GetString(17));
		Message.SendUnity(Message.SendHttp(buf, callback, waiting.gameObject, HandlePostData));
	}

	private static bool HandlePostData(Message.HttpReq req)
	{
		if (!req.IsOK)
		{
			TalsaRiaTimeOutScript.Create(req.luaBuff, req.luaCallback);
			return false;
		}
		req.luaCallback(req.Result);
		return true;
	}
}

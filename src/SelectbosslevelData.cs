using System.IO;
using LitJson;
using SLua;

/// <summary>
/// One daily-boss difficulty and the level it fights.
/// </summary>
public class SelectbosslevelData : IDataRow
{
	public int Levelid;
	public string bossname;
	public int icon;
	public int Q;
	public string info;

	[DoNotToLua]
	public void Load(JsonData inputData)
	{
		Levelid = (int)inputData["Levelid"];
		bossname = inputData["bossname"].ToString();
		icon = (int)inputData["icon"];
		Q = (int)inputData["Q"];
		info = inputData["info"].ToString();
	}

	/// <summary>
	/// Writes the fields in declaration order; Load(BinaryReader) reads the same order.
	/// </summary>
	[DoNotToLua]
	public void Save(BinaryWriter stream)
	{
		stream.Write(Levelid);
		stream.Write(bossname);
		stream.Write(icon);
		stream.Write(Q);
		stream.Write(info);
	}

	[DoNotToLua]
	public void Load(BinaryReader stream)
	{
		Levelid = stream.ReadInt32();
		bossname = stream.ReadString();
		icon = stream.ReadInt32();
		Q = stream.ReadInt32();
		info = stream.ReadString();
	}
}

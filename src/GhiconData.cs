using System.IO;
using LitJson;
using SLua;

/// <summary>
/// One icon a guild or a player can pick.
/// </summary>
public class GhiconData : IDataRow
{
	public int id;
	public int icon;

	[DoNotToLua]
	public void Load(JsonData inputData)
	{
		id = (int)inputData["id"];
		icon = (int)inputData["icon"];
	}

	/// <summary>
	/// Writes the fields in declaration order; Load(BinaryReader) reads the same order.
	/// </summary>
	[DoNotToLua]
	public void Save(BinaryWriter stream)
	{
		stream.Write(id);
		stream.Write(icon);
	}

	[DoNotToLua]
	public void Load(BinaryReader stream)
	{
		id = stream.ReadInt32();
		icon = stream.ReadInt32();
	}
}

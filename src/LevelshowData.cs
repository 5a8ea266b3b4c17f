using System.IO;
using LitJson;
using SLua;

/// <summary>
/// The hint shown on a level icon.
/// </summary>
public class LevelshowData : IDataRow
{
	public int id;
	public string info;

	[DoNotToLua]
	public void Load(JsonData inputData)
	{
		id = (int)inputData["id"];
		info = inputData["info"].ToString();
	}

	/// <summary>
	/// Writes the fields in declaration order; Load(BinaryReader) reads the same order.
	/// </summary>
	[DoNotToLua]
	public void Save(BinaryWriter stream)
	{
		stream.Write(id);
		stream.Write(info);
	}

	[DoNotToLua]
	public void Load(BinaryReader stream)
	{
		id = stream.ReadInt32();
		info = stream.ReadString();
	}
}

using System.IO;
using LitJson;
using SLua;

/// <summary>
/// The dialogue of a level as JSON [heroId, wave, [lines]] rows, or "null".
/// </summary>
public class DuihuaData : IDataRow
{
	public int id;
	public string duihua;

	[DoNotToLua]
	public void Load(JsonData inputData)
	{
		id = (int)inputData["id"];
		duihua = inputData["duihua"].ToString();
	}

	/// <summary>
	/// Writes the fields in declaration order; Load(BinaryReader) reads the same order.
	/// </summary>
	[DoNotToLua]
	public void Save(BinaryWriter stream)
	{
		stream.Write(id);
		stream.Write(duihua);
	}

	[DoNotToLua]
	public void Load(BinaryReader stream)
	{
		id = stream.ReadInt32();
		duihua = stream.ReadString();
	}
}

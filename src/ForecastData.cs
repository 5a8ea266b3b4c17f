using System.IO;
using LitJson;
using SLua;

/// <summary>
/// One upcoming feature announced at a player level.
/// </summary>
[CustomLuaClass]
public class ForecastData : IDataRow
{
	public int id;
	public int lv;
	public string name;
	public string info;
	public string image;
	public int go;
	public int gotype;

	[DoNotToLua]
	public void Load(JsonData inputData)
	{
		id = (int)inputData["id"];
		lv = (int)inputData["lv"];
		name = inputData["name"].ToString();
		info = inputData["info"].ToString();
		image = inputData["image"].ToString();
		go = (int)inputData["go"];
		gotype = (int)inputData["gotype"];
	}

	/// <summary>
	/// Writes the fields in declaration order; Load(BinaryReader) reads the same order.
	/// </summary>
	[DoNotToLua]
	public void Save(BinaryWriter stream)
	{
		stream.Write(id);
		stream.Write(lv);
		stream.Write(name);
		stream.Write(info);
		stream.Write(image);
		stream.Write(go);
		stream.Write(gotype);
	}

	[DoNotToLua]
	public void Load(BinaryReader stream)
	{
		id = stream.ReadInt32();
		lv = stream.ReadInt32();
		name = stream.ReadString();
		info = stream.ReadString();
		image = stream.ReadString();
		go = stream.ReadInt32();
		gotype = stream.ReadInt32();
	}
}

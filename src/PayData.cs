using System.IO;
using LitJson;
using SLua;

/// <summary>
/// One recharge item: type 1 is crystal, 2 the month card and 3 the super month card.
/// </summary>
public class PayData : IDataRow
{
	public int id;
	public int type;
	public string name;
	public float payRmb;
	public int giveCrystal;
	public int dayCrystal;

	[DoNotToLua]
	public void Load(JsonData inputData)
	{
		id = (int)inputData["id"];
		type = (int)inputData["type"];
		name = inputData["name"].ToString();
		payRmb = (float)(double)inputData["payRmb"];
		giveCrystal = (int)inputData["giveCrystal"];
		dayCrystal = (int)inputData["dayCrystal"];
	}

	/// <summary>
	/// Writes the fields in declaration order; Load(BinaryReader) reads the same order.
	/// </summary>
	[DoNotToLua]
	public void Save(BinaryWriter stream)
	{
		stream.Write(id);
		stream.Write(type);
		stream.Write(name);
		stream.Write(payRmb);
		stream.Write(giveCrystal);
		stream.Write(dayCrystal);
	}

	[DoNotToLua]
	public void Load(BinaryReader stream)
	{
		id = stream.ReadInt32();
		type = stream.ReadInt32();
		name = stream.ReadString();
		payRmb = stream.ReadSingle();
		giveCrystal = stream.ReadInt32();
		dayCrystal = stream.ReadInt32();
	}
}

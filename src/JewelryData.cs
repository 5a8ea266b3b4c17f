using System.IO;
using LitJson;
using SLua;

/// <summary>
/// A ring or medal used as strengthening material: the exp it gives, its coin cost and the exp its
/// own next quality needs.
/// </summary>
public class JewelryData : IDataRow
{
	public int id;
	public int upgrade;
	public int exp;
	public int money;

	[DoNotToLua]
	public void Load(JsonData inputData)
	{
		id = (int)inputData["id"];
		upgrade = (int)inputData["upgrade"];
		exp = (int)inputData["exp"];
		money = (int)inputData["money"];
	}

	/// <summary>
	/// Writes the fields in declaration order; Load(BinaryReader) reads the same order.
	/// </summary>
	[DoNotToLua]
	public void Save(BinaryWriter stream)
	{
		stream.Write(id);
		stream.Write(upgrade);
		stream.Write(exp);
		stream.Write(money);
	}

	[DoNotToLua]
	public void Load(BinaryReader stream)
	{
		id = stream.ReadInt32();
		upgrade = stream.ReadInt32();
		exp = stream.ReadInt32();
		money = stream.ReadInt32();
	}
}

using System.IO;
using LitJson;
using SLua;

/// <summary>
/// One guild level: member cap, upgrade cost and the bonuses it gives.
/// </summary>
public class GhlvupData : IDataRow
{
	public int gonghuiLv;
	public int people;
	public int paygtp;
	public int gamecoin;
	public int signgh;
	public float income;
	public int inspire;
	public int discount;

	[DoNotToLua]
	public void Load(JsonData inputData)
	{
		gonghuiLv = (int)inputData["gonghuiLv"];
		people = (int)inputData["people"];
		paygtp = (int)inputData["paygtp"];
		gamecoin = (int)inputData["gamecoin"];
		signgh = (int)inputData["signgh"];
		income = (float)(double)inputData["income"];
		inspire = (int)inputData["inspire"];
		discount = (int)inputData["discount"];
	}

	/// <summary>
	/// Writes the fields in declaration order; Load(BinaryReader) reads the same order.
	/// </summary>
	[DoNotToLua]
	public void Save(BinaryWriter stream)
	{
		stream.Write(gonghuiLv);
		stream.Write(people);
		stream.Write(paygtp);
		stream.Write(gamecoin);
		stream.Write(signgh);
		stream.Write(income);
		stream.Write(inspire);
		stream.Write(discount);
	}

	[DoNotToLua]
	public void Load(BinaryReader stream)
	{
		gonghuiLv = stream.ReadInt32();
		people = stream.ReadInt32();
		paygtp = stream.ReadInt32();
		gamecoin = stream.ReadInt32();
		signgh = stream.ReadInt32();
		income = stream.ReadSingle();
		inspire = stream.ReadInt32();
		discount = stream.ReadInt32();
	}
}

/*
 * Moves one promotion day between its JSON row and a binary record. Load(JsonData) reads the
 * eleven columns by name, and Save and Load(BinaryReader) keep them in one fixed order.
 */
using System.IO;
using LitJson;
using SLua;

/// <summary>
/// One day of the seven-day promotion: its gift, top-up reward, half-price good and hero.
/// </summary>
public class PromotionData : IDataRow
{
	public int day;
	public string item;
	public int crystal;
	public string Titem;
	public int Rewardtype;
	public int count;
	public int TotalTopUp;
	public string HPitem;
	public int HalfPriceBuy;
	public int limit;
	public string Hero;

	[DoNotToLua]
	public void Load(JsonData inputData)
	{
		// day is read like any other column; nothing here checks that it lies within the seven
		// days or that it is unique.
		day = (int)inputData["day"];
		item = inputData["item"].ToString();
		crystal = (int)inputData["crystal"];
		Titem = inputData["Titem"].ToString();
		Rewardtype = (int)inputData["Rewardtype"];
		count = (int)inputData["count"];
		TotalTopUp = (int)inputData["TotalTopUp"];
		HPitem = inputData["HPitem"].ToString();
		HalfPriceBuy = (int)inputData["HalfPriceBuy"];
		limit = (int)inputData["limit"];
		Hero = inputData["Hero"].ToString();
	}

	/// <summary>
	/// Writes the fields in declaration order; Load(BinaryReader) reads the same order.
	/// </summary>
	[DoNotToLua]
	public void Save(BinaryWriter stream)
	{
		// Writing a null item, Titem, HPitem or Hero throws ArgumentNullException.
		stream.Write(day);
		stream.Write(item);
		stream.Write(crystal);
		stream.Write(Titem);
		stream.Write(Rewardtype);
		stream.Write(count);
		stream.Write(TotalTopUp);
		stream.Write(HPitem);
		stream.Write(HalfPriceBuy);
		stream.Write(limit);
		stream.Write(Hero);
	}

	/// <summary>
	/// Expects 7 integers and 4 length-prefixed strings, at least 28 + 4 = 32 bytes per row.
	/// </summary>
	[DoNotToLua]
	public void Load(BinaryReader stream)
	{
		day = stream.ReadInt32();
		item = stream.ReadString();
		crystal = stream.ReadInt32();
		Titem = stream.ReadString();
		Rewardtype = stream.ReadInt32();
		count = stream.ReadInt32();
		TotalTopUp = stream.ReadInt32();
		HPitem = stream.ReadString();
		HalfPriceBuy = stream.ReadInt32();
		limit = stream.ReadInt32();
		Hero = stream.ReadString();
	}
}

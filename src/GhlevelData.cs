/*
 * Converts one tower-floor row between its JSON form, keyed by column name, and a positional
 * binary form. Load(JsonData) fills every field from the table data. Save and Load(BinaryReader)
 * then carry the same values in a fixed order with no names or version, so the two must change
 * together.
 */
using System.IO;
using LitJson;
using SLua;

/// <summary>
/// One floor of the guild tower: its monsters (norm_1), drops and first-pass rewards.
/// </summary>
public class GhlevelData : IDataRow
{
	public int ID;
	public string name;
	public string map;
	public string pos;
	public string norm_1;
	public int gamecoin;
	public int DKP;
	public int itemID1;
	public int dropnum1;
	public int itemID2;
	public int dropnum2;
	public int itemID3;
	public int dropnum3;

	/// <summary>
	/// Each (int) cast on a LitJson value throws when the entry is not stored as an integer, and a
	/// missing key throws as well; the exception leaves the fields read so far set and the rest
	/// unchanged.
	/// </summary>
	[DoNotToLua]
	public void Load(JsonData inputData)
	{
		ID = (int)inputData["ID"];
		name = inputData["name"].ToString();
		map = inputData["map"].ToString();
		pos = inputData["pos"].ToString();
		norm_1 = inputData["norm_1"].ToString();
		gamecoin = (int)inputData["gamecoin"];
		DKP = (int)inputData["DKP"];
		itemID1 = (int)inputData["itemID1"];
		dropnum1 = (int)inputData["dropnum1"];
		itemID2 = (int)inputData["itemID2"];
		dropnum2 = (int)inputData["dropnum2"];
		itemID3 = (int)inputData["itemID3"];
		dropnum3 = (int)inputData["dropnum3"];
	}

	/// <summary>
	/// Writes the fields in declaration order; Load(BinaryReader) reads the same order.
	/// </summary>
	[DoNotToLua]
	public void Save(BinaryWriter stream)
	{
		stream.Write(ID);
		stream.Write(name);
		stream.Write(map);
		stream.Write(pos);
		stream.Write(norm_1);
		stream.Write(gamecoin);
		stream.Write(DKP);
		stream.Write(itemID1);
		stream.Write(dropnum1);
		stream.Write(itemID2);
		stream.Write(dropnum2);
		stream.Write(itemID3);
		stream.Write(dropnum3);
	}

	/// <summary>
	/// Reads 9 four-byte integers and 4 length-prefixed strings, so a row is at least 40 bytes; a
	/// stream that ends early throws EndOfStreamException.
	/// </summary>
	[DoNotToLua]
	public void Load(BinaryReader stream)
	{
		ID = stream.ReadInt32();
		name = stream.ReadString();
		map = stream.ReadString();
		pos = stream.ReadString();
		norm_1 = stream.ReadString();
		gamecoin = stream.ReadInt32();
		DKP = stream.ReadInt32();
		itemID1 = stream.ReadInt32();
		dropnum1 = stream.ReadInt32();
		itemID2 = stream.ReadInt32();
		dropnum2 = stream.ReadInt32();
		itemID3 = stream.ReadInt32();
		dropnum3 = stream.ReadInt32();
	}
}

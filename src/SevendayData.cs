/*
 * Moves one seven-day task row between the table's JSON, read by column name, and a binary record
 * that is written and read back in one fixed order. The many reward amounts are plain integers
 * copied through unchanged; nothing here checks or combines them.
 */
using System.IO;
using LitJson;
using SLua;

/// <summary>
/// One seven-day task; type 1 is the day's first tab and 2 the second.
/// </summary>
public class SevendayData : IDataRow
{
	public int id;
	public int day;
	/// <summary>
	/// type is stored exactly as read; values other than 1 and 2 pass through without any check.
	/// </summary>
	public int type;
	public string name;
	public string info;
	public int OpenSystemType;
	public string cardid;
	public int gamecoin;
	public int crystal;
	public int Power;
	public int addexp;
	public int pvetimes;
	public int addpopularity;
	public int fightcoin;
	public int djcoin;
	public int guildcoin;
	public int usecrytaltimes;
	public int skillpoint;

	[DoNotToLua]
	public void Load(JsonData inputData)
	{
		id = (int)inputData["id"];
		day = (int)inputData["day"];
		type = (int)inputData["type"];
		name = inputData["name"].ToString();
		info = inputData["info"].ToString();
		// Fifteen of the eighteen columns are integers, and each (int) cast throws if its JSON
		// entry is not an integer, for example the string "5" or the real number 5.0.
		OpenSystemType = (int)inputData["OpenSystemType"];
		cardid = inputData["cardid"].ToString();
		gamecoin = (int)inputData["gamecoin"];
		crystal = (int)inputData["crystal"];
		Power = (int)inputData["Power"];
		addexp = (int)inputData["addexp"];
		pvetimes = (int)inputData["pvetimes"];
		addpopularity = (int)inputData["addpopularity"];
		fightcoin = (int)inputData["fightcoin"];
		djcoin = (int)inputData["djcoin"];
		guildcoin = (int)inputData["guildcoin"];
		usecrytaltimes = (int)inputData["usecrytaltimes"];
		skillpoint = (int)inputData["skillpoint"];
	}

	/// <summary>
	/// Writes the fields in declaration order; Load(BinaryReader) reads the same order.
	/// </summary>
	[DoNotToLua]
	public void Save(BinaryWriter stream)
	{
		stream.Write(id);
		stream.Write(day);
		stream.Write(type);
		stream.Write(name);
		stream.Write(info);
		stream.Write(OpenSystemType);
		stream.Write(cardid);
		stream.Write(gamecoin);
		stream.Write(crystal);
		stream.Write(Power);
		stream.Write(addexp);
		stream.Write(pvetimes);
		stream.Write(addpopularity);
		stream.Write(fightcoin);
		stream.Write(djcoin);
		stream.Write(guildcoin);
		stream.Write(usecrytaltimes);
		stream.Write(skillpoint);
	}

	/// <summary>
	/// A record is 15 four-byte integers and 3 strings, at least 60 + 3 = 63 bytes; each string
	/// takes a one-byte length prefix while its UTF-8 form is under 128 bytes.
	/// </summary>
	[DoNotToLua]
	public void Load(BinaryReader stream)
	{
		id = stream.ReadInt32();
		day = stream.ReadInt32();
		type = stream.ReadInt32();
		name = stream.ReadString();
		info = stream.ReadString();
		OpenSystemType = stream.ReadInt32();
		cardid = stream.ReadString();
		gamecoin = stream.ReadInt32();
		crystal = stream.ReadInt32();
		Power = stream.ReadInt32();
		addexp = stream.ReadInt32();
		pvetimes = stream.ReadInt32();
		addpopularity = stream.ReadInt32();
		fightcoin = stream.ReadInt32();
		djcoin = stream.ReadInt32();
		guildcoin = stream.ReadInt32();
		usecrytaltimes = stream.ReadInt32();
		skillpoint = stream.ReadInt32();
	}
}

/*
 * Maps one task row between a LitJson object, read by column name, and a compact binary record:
 * Load(JsonData) fills the fields from table data, Save writes them out, and Load(BinaryReader)
 * rebuilds a row from what Save wrote.
 */
using System.IO;
using LitJson;
using SLua;

/// <summary>
/// One guild daily (DKP) task.
/// </summary>
public class DkpdailyData : IDataRow
{
	public int ID;
	public string name;
	public string Info;
	public int count;
	public int Times;
	public int go;
	public int Rewardtype;

	[DoNotToLua]
	public void Load(JsonData inputData)
	{
		ID = (int)inputData["ID"];
		name = inputData["name"].ToString();
		Info = inputData["Info"].ToString();
		count = (int)inputData["count"];
		Times = (int)inputData["Times"];
		go = (int)inputData["go"];
		Rewardtype = (int)inputData["Rewardtype"];
	}

	/// <summary>
	/// Writes the fields in declaration order; Load(BinaryReader) reads the same order.
	/// </summary>
	[DoNotToLua]
	public void Save(BinaryWriter stream)
	{
		stream.Write(ID);
		stream.Write(name);
		stream.Write(Info);
		stream.Write(count);
		stream.Write(Times);
		stream.Write(go);
		stream.Write(Rewardtype);
	}

	/// <summary>
	/// Each string comes back through its length prefix; a row whose name is "A" and whose Info is
	/// empty takes 4 + 2 + 1 + 16 = 23 bytes.
	/// </summary>
	[DoNotToLua]
	public void Load(BinaryReader stream)
	{
		ID = stream.ReadInt32();
		name = stream.ReadString();
		Info = stream.ReadString();
		count = stream.ReadInt32();
		Times = stream.ReadInt32();
		go = stream.ReadInt32();
		Rewardtype = stream.ReadInt32();
	}
}

using System.IO;
using LitJson;
using SLua;

/// <summary>
/// One ladder reward band: rank is [from, to], reward three [itemId, count] pairs.
/// </summary>
public class LadderPVPrewardData : IDataRow
{
	public int id;
	public string rank;
	public string reward;

	[DoNotToLua]
	public void Load(JsonData inputData)
	{
		id = (int)inputData["id"];
		rank = inputData["rank"].ToString();
		reward = inputData["reward"].ToString();
	}

	/// <summary>
	/// Writes the fields in declaration order; Load(BinaryReader) reads the same order.
	/// </summary>
	[DoNotToLua]
	public void Save(BinaryWriter stream)
	{
		stream.Write(id);
		stream.Write(rank);
		stream.Write(reward);
	}

	[DoNotToLua]
	public void Load(BinaryReader stream)
	{
		id = stream.ReadInt32();
		rank = stream.ReadString();
		reward = stream.ReadString();
	}
}

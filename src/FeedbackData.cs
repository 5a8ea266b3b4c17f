using System.IO;
using LitJson;
using SLua;

/// <summary>
/// One growth-fund reward: ids below 100 are the VIP tier, the rest the normal tier.
/// </summary>
[CustomLuaClass]
public class FeedbackData : IDataRow
{
	public int id;
	public int lv;
	public int feedback;
	public string info;

	[DoNotToLua]
	public void Load(JsonData inputData)
	{
		id = (int)inputData["id"];
		lv = (int)inputData["lv"];
		feedback = (int)inputData["feedback"];
		info = inputData["info"].ToString();
	}

	/// <summary>
	/// Writes the fields in declaration order; Load(BinaryReader) reads the same order.
	/// </summary>
	[DoNotToLua]
	public void Save(BinaryWriter stream)
	{
		stream.Write(id);
		stream.Write(lv);
		stream.Write(feedback);
		stream.Write(info);
	}

	[DoNotToLua]
	public void Load(BinaryReader stream)
	{
		id = stream.ReadInt32();
		lv = stream.ReadInt32();
		feedback = stream.ReadInt32();
		info = stream.ReadString();
	}
}

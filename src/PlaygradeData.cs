using System.IO;
using LitJson;
using SLua;

/// <summary>
/// One player level: the experience to leave it, the stamina cap and the hero level cap.
/// </summary>
public class PlaygradeData : IDataRow
{
	public int lv;
	public int exp;
	public int stamina;
	public int herolv;

	[DoNotToLua]
	public void Load(JsonData inputData)
	{
		lv = (int)inputData["lv"];
		exp = (int)inputData["exp"];
		stamina = (int)inputData["stamina"];
		herolv = (int)inputData["herolv"];
	}

	/// <summary>
	/// Writes the fields in declaration order; Load(BinaryReader) reads the same order.
	/// </summary>
	[DoNotToLua]
	public void Save(BinaryWriter stream)
	{
		stream.Write(lv);
		stream.Write(exp);
		stream.Write(stamina);
		stream.Write(herolv);
	}

	[DoNotToLua]
	public void Load(BinaryReader stream)
	{
		lv = stream.ReadInt32();
		exp = stream.ReadInt32();
		stamina = stream.ReadInt32();
		herolv = stream.ReadInt32();
	}
}

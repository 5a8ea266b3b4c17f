using System.IO;
using LitJson;
using SLua;

/// <summary>
/// One hero shown in a draw's preview; type is the DropGallery.ShowType it belongs to.
/// </summary>
public class HeroPreviewData : IDataRow
{
	public int HeroID;
	public int type;

	[DoNotToLua]
	public void Load(JsonData inputData)
	{
		HeroID = (int)inputData["HeroID"];
		type = (int)inputData["type"];
	}

	/// <summary>
	/// Writes the fields in declaration order; Load(BinaryReader) reads the same order.
	/// </summary>
	[DoNotToLua]
	public void Save(BinaryWriter stream)
	{
		stream.Write(HeroID);
		stream.Write(type);
	}

	[DoNotToLua]
	public void Load(BinaryReader stream)
	{
		HeroID = stream.ReadInt32();
		type = stream.ReadInt32();
	}
}

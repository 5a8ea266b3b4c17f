using System.IO;
using LitJson;
using SLua;

/// <summary>
/// One gallery entry: the hero id, its base quality and its highest quality.
/// </summary>
public class GalleryData : IDataRow
{
	public int ID;
	public int q;
	public int maxq;

	[DoNotToLua]
	public void Load(JsonData inputData)
	{
		ID = (int)inputData["ID"];
		q = (int)inputData["q"];
		maxq = (int)inputData["maxq"];
	}

	/// <summary>
	/// Writes the fields in declaration order; Load(BinaryReader) reads the same order.
	/// </summary>
	[DoNotToLua]
	public void Save(BinaryWriter stream)
	{
		stream.Write(ID);
		stream.Write(q);
		stream.Write(maxq);
	}

	[DoNotToLua]
	public void Load(BinaryReader stream)
	{
		ID = stream.ReadInt32();
		q = stream.ReadInt32();
		maxq = stream.ReadInt32();
	}
}

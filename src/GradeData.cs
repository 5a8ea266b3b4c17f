using System.IO;
using LitJson;
using SLua;

/// <summary>
/// Experience a hero (type 1) or pet (type 2) needs to leave a level.
/// </summary>
[CustomLuaClass]
public class GradeData : IDataRow
{
	public int id;
	public int type;
	public int grade;
	public int exp;

	[DoNotToLua]
	public void Load(JsonData inputData)
	{
		id = (int)inputData["id"];
		type = (int)inputData["type"];
		grade = (int)inputData["grade"];
		exp = (int)inputData["exp"];
	}

	/// <summary>
	/// Writes the fields in declaration order; Load(BinaryReader) reads the same order.
	/// </summary>
	[DoNotToLua]
	public void Save(BinaryWriter stream)
	{
		stream.Write(id);
		stream.Write(type);
		stream.Write(grade);
		stream.Write(exp);
	}

	[DoNotToLua]
	public void Load(BinaryReader stream)
	{
		id = stream.ReadInt32();
		type = stream.ReadInt32();
		grade = stream.ReadInt32();
		exp = stream.ReadInt32();
	}
}

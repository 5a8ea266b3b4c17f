using System.IO;
using LitJson;

/// <summary>
/// A config row that DataRowList fills from the JSON rows of its table or from the binary form Save
/// writes.
/// </summary>
public interface IDataRow
{
	void Load(JsonData inputData);
	void Save(BinaryWriter stream);
	void Load(BinaryReader stream);
}

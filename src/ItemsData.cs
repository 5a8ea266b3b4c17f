using System.IO;
using LitJson;
using SLua;

/// <summary>
/// One row of the item table. type names the ItemType the id belongs to; price is the sell price.
/// </summary>
public class ItemsData : IDataRow
{
	public int id;
	public string name;
	public string info;
	public string icon;
	public int quality;
	public string type;
	public int price;
	public string useAddValue;

	[DoNotToLua]
	public void Load(JsonData inputData)
	{
		id = (int)inputData["id"];
		name = inputData["name"].ToString();
		info = inputData["info"].ToString();
		icon = inputData["icon"].ToString();
		quality = (int)inputData["quality"];
		type = inputData["type"].ToString();
		price = (int)inputData["price"];
		useAddValue = inputData["useAddValue"].ToString();
	}

	/// <summary>
	/// Writes the fields in declaration order; Load(BinaryReader) reads the same order.
	/// </summary>
	[DoNotToLua]
	public void Save(BinaryWriter stream)
	{
		stream.Write(id);
		stream.Write(name);
		stream.Write(info);
		stream.Write(icon);
		stream.Write(quality);
		stream.Write(type);
		stream.Write(price);
		stream.Write(useAddValue);
	}

	[DoNotToLua]
	public void Load(BinaryReader stream)
	{
		id = stream.ReadInt32();
		name = stream.ReadString();
		info = stream.ReadString();
		icon = stream.ReadString();
		quality = stream.ReadInt32();
		type = stream.ReadString();
		price = stream.ReadInt32();
		useAddValue = stream.ReadString();
	}
}

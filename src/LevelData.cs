/*
 * Holds one level row, with the normal and hard waves kept as unparsed text, and moves it between
 * the table's JSON and a binary record. Load(JsonData) reads each column by name. Save writes the
 * values by position, and Load(BinaryReader) must read them in the same order, because the record
 * carries no names, counts or version.
 */
using System.IO;
using LitJson;
using SLua;

/// <summary>
/// One row of the level table. norm_1..norm_6 and hard_1..hard_6 are the waves as JSON arrays of
/// [monsterId, position, level, strengthenId] rows, or "null".
/// </summary>
public class LevelData : IDataRow
{
	public int ID;
	public string name;
	public int chapter;
	public int icon;
	public string image;
	public string pos;
	public string map;
	public string model;
	public int powers;
	public int heroexp;
	public int ability;
	public int abilityHard;
	public int challenging_times;
	public string dropshow;
	public string dropshow2;
	/// <summary>
	/// The six normal and six hard wave texts are copied as they stand; nothing in this class
	/// parses or checks them.
	/// </summary>
	public string norm_1;
	public string norm_2;
	public string norm_3;
	public string norm_4;
	public string norm_5;
	public string norm_6;
	public string hard_1;
	public string hard_2;
	public string hard_3;
	public string hard_4;
	public string hard_5;
	public string hard_6;

	/// <summary>
	/// Columns are read one after another, so a missing or wrongly typed column throws partway
	/// through, leaving the earlier fields set and the later ones at their old values.
	/// </summary>
	[DoNotToLua]
	public void Load(JsonData inputData)
	{
		ID = (int)inputData["ID"];
		name = inputData["name"].ToString();
		chapter = (int)inputData["chapter"];
		icon = (int)inputData["icon"];
		image = inputData["image"].ToString();
		pos = inputData["pos"].ToString();
		map = inputData["map"].ToString();
		model = inputData["model"].ToString();
		powers = (int)inputData["powers"];
		heroexp = (int)inputData["heroexp"];
		ability = (int)inputData["ability"];
		abilityHard = (int)inputData["abilityHard"];
		challenging_times = (int)inputData["challenging_times"];
		dropshow = inputData["dropshow"].ToString();
		dropshow2 = inputData["dropshow2"].ToString();
		norm_1 = inputData["norm_1"].ToString();
		norm_2 = inputData["norm_2"].ToString();
		norm_3 = inputData["norm_3"].ToString();
		norm_4 = inputData["norm_4"].ToString();
		norm_5 = inputData["norm_5"].ToString();
		norm_6 = inputData["norm_6"].ToString();
		hard_1 = inputData["hard_1"].ToString();
		hard_2 = inputData["hard_2"].ToString();
		hard_3 = inputData["hard_3"].ToString();
		hard_4 = inputData["hard_4"].ToString();
		hard_5 = inputData["hard_5"].ToString();
		hard_6 = inputData["hard_6"].ToString();
	}

	/// <summary>
	/// Writes the fields in declaration order; Load(BinaryReader) reads the same order.
	/// </summary>
	[DoNotToLua]
	public void Save(BinaryWriter stream)
	{
		// BinaryWriter.Write throws on a null string, so every string column must already be
		// filled before saving, for example by Load(JsonData).
		stream.Write(ID);
		stream.Write(name);
		stream.Write(chapter);
		stream.Write(icon);
		stream.Write(image);
		stream.Write(pos);
		stream.Write(map);
		stream.Write(model);
		stream.Write(powers);
		stream.Write(heroexp);
		stream.Write(ability);
		stream.Write(abilityHard);
		stream.Write(challenging_times);
		stream.Write(dropshow);
		stream.Write(dropshow2);
		stream.Write(norm_1);
		stream.Write(norm_2);
		stream.Write(norm_3);
		stream.Write(norm_4);
		stream.Write(norm_5);
		stream.Write(norm_6);
		stream.Write(hard_1);
		stream.Write(hard_2);
		stream.Write(hard_3);
		stream.Write(hard_4);
		stream.Write(hard_5);
		stream.Write(hard_6);
	}

	/// <summary>
	/// The record is 8 integers and 19 strings, so even with every string empty it takes 8 × 4 + 19
	/// = 51 bytes; reading one field more or fewer leaves the stream out of step for whatever is
	/// read next.
	/// </summary>
	[DoNotToLua]
	public void Load(BinaryReader stream)
	{
		ID = stream.ReadInt32();
		name = stream.ReadString();
		chapter = stream.ReadInt32();
		icon = stream.ReadInt32();
		image = stream.ReadString();
		pos = stream.ReadString();
		map = stream.ReadString();
		model = stream.ReadString();
		powers = stream.ReadInt32();
		heroexp = stream.ReadInt32();
		ability = stream.ReadInt32();
		abilityHard = stream.ReadInt32();
		challenging_times = stream.ReadInt32();
		dropshow = stream.ReadString();
		dropshow2 = stream.ReadString();
		norm_1 = stream.ReadString();
		norm_2 = stream.ReadString();
		norm_3 = stream.ReadString();
		norm_4 = stream.ReadString();
		norm_5 = stream.ReadString();
		norm_6 = stream.ReadString();
		hard_1 = stream.ReadString();
		hard_2 = stream.ReadString();
		hard_3 = stream.ReadString();
		hard_4 = stream.ReadString();
		hard_5 = stream.ReadString();
		hard_6 = stream.ReadString();
	}
}

/*
 * Carries one hero-table row from its JSON source into the fields the game reads, and packs it
 * into a binary record and back. Load(JsonData) is the path from the table text. Save and
 * Load(BinaryReader) pair up field by field, including the three floats.
 */
using System.IO;
using LitJson;
using SLua;

/// <summary>
/// One row of the hero table: heroes (ID below 2000), pets (2000 to 2999) and monsters. JSON texts are
/// kept as text and parsed by their readers; "null" marks an absent value.
/// </summary>
public class HeroData : IDataRow
{
	public int ID;
	public string Name;
	public string info;
	public int infoh;
	public int quality;
	public int race;
	public int ProType;
	public string Model;
	public string Tex;
	/// <summary>
	/// Scale, BagScale and Radius are floats: the JSON doubles are narrowed on load, so 0.1 is kept
	/// as the nearest float, not exactly 0.1.
	/// </summary>
	public float Scale;
	public float BagScale;
	public float Radius;
	public string Skills;
	public int BigSkill;
	public string ReqSkill;
	public int DieSkill;
	public string DieEff;
	public string Combo;
	public string ComboSkill;
	public int Anger;
	public int MaxAnger;
	public string Attribute;
	public string Fn;

	[DoNotToLua]
	public void Load(JsonData inputData)
	{
		ID = (int)inputData["ID"];
		Name = inputData["Name"].ToString();
		info = inputData["info"].ToString();
		infoh = (int)inputData["infoh"];
		quality = (int)inputData["quality"];
		race = (int)inputData["race"];
		ProType = (int)inputData["ProType"];
		Model = inputData["Model"].ToString();
		Tex = inputData["Tex"].ToString();
		// LitJson holds a real number as a double, so it is cast to double first; an entry written
		// as a whole number such as 1 is stored as an integer, and this cast then throws.
		Scale = (float)(double)inputData["Scale"];
		BagScale = (float)(double)inputData["BagScale"];
		Radius = (float)(double)inputData["Radius"];
		Skills = inputData["Skills"].ToString();
		BigSkill = (int)inputData["BigSkill"];
		ReqSkill = inputData["ReqSkill"].ToString();
		DieSkill = (int)inputData["DieSkill"];
		DieEff = inputData["DieEff"].ToString();
		Combo = inputData["Combo"].ToString();
		ComboSkill = inputData["ComboSkill"].ToString();
		Anger = (int)inputData["Anger"];
		MaxAnger = (int)inputData["MaxAnger"];
		Attribute = inputData["Attribute"].ToString();
		Fn = inputData["Fn"].ToString();
	}

	/// <summary>
	/// Writes the fields in declaration order; Load(BinaryReader) reads the same order.
	/// </summary>
	[DoNotToLua]
	public void Save(BinaryWriter stream)
	{
		stream.Write(ID);
		stream.Write(Name);
		stream.Write(info);
		stream.Write(infoh);
		stream.Write(quality);
		stream.Write(race);
		stream.Write(ProType);
		stream.Write(Model);
		stream.Write(Tex);
		// The floats are written as 4-byte singles, so a save followed by a reload gives back
		// exactly the value that Load(JsonData) produced.
		stream.Write(Scale);
		stream.Write(BagScale);
		stream.Write(Radius);
		stream.Write(Skills);
		stream.Write(BigSkill);
		stream.Write(ReqSkill);
		stream.Write(DieSkill);
		stream.Write(DieEff);
		stream.Write(Combo);
		stream.Write(ComboSkill);
		stream.Write(Anger);
		stream.Write(MaxAnger);
		stream.Write(Attribute);
		stream.Write(Fn);
	}

	/// <summary>
	/// A record holds 9 integers, 3 floats and 11 strings, at least 36 + 12 + 11 = 59 bytes;
	/// reading them in any other order would read string bytes as numbers.
	/// </summary>
	[DoNotToLua]
	public void Load(BinaryReader stream)
	{
		ID = stream.ReadInt32();
		Name = stream.ReadString();
		info = stream.ReadString();
		infoh = stream.ReadInt32();
		quality = stream.ReadInt32();
		race = stream.ReadInt32();
		ProType = stream.ReadInt32();
		Model = stream.ReadString();
		Tex = stream.ReadString();
		Scale = stream.ReadSingle();
		BagScale = stream.ReadSingle();
		Radius = stream.ReadSingle();
		Skills = stream.ReadString();
		BigSkill = stream.ReadInt32();
		ReqSkill = stream.ReadString();
		DieSkill = stream.ReadInt32();
		DieEff = stream.ReadString();
		Combo = stream.ReadString();
		ComboSkill = stream.ReadString();
		Anger = stream.ReadInt32();
		MaxAnger = stream.ReadInt32();
		Attribute = stream.ReadString();
		Fn = stream.ReadString();
	}
}

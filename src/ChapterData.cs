/*
 * Models one chapter row, with its unlock level and display text, and loads or saves it as JSON or
 * binary. ChapterDataList handles the full table, with a leading record count.
 */
using System.IO;
using LitJson;
using SLua;

[CustomLuaClass]
public class ChapterData
{		/// 章节表
/// 章节id
	public int id;
	/// 重生次数（前端展示）
	public string zhang;
	/// 解锁玩家等级
	public int playerlv;
	/// 章节名
	public string name;
	/// 章节难度
	public string level;
	/// 章节图片
	public string image;
	/// 宝箱ID
	public string boxid;
	
	public ChapterData()
	{
	}
	[DoNotToLua]
	public void Load(JsonData inputData)
	{
		id = (int)inputData["id"];
		zhang = inputData["zhang"].ToString();
		// Only id and playerlv are cast to int. The other fields load as text, so numeric JSON in
		// those cells is kept in its string form.
		playerlv = (int)inputData["playerlv"];
		name = inputData["name"].ToString();
		level = inputData["level"].ToString();
		image = inputData["image"].ToString();
		boxid = inputData["boxid"].ToString();
		
	}
	[DoNotToLua]
	public void Save(BinaryWriter stream)
	{
		// Layout is int, string, int, then four strings, and the reader below must follow it field
		// by field.
		stream.Write(id);
		stream.Write(zhang);
		stream.Write(playerlv);
		stream.Write(name);
		stream.Write(level);
		stream.Write(image);
		stream.Write(boxid);
		
	}
	[DoNotToLua]
	public void Load(BinaryReader stream)
	{
		id = stream.ReadInt32();
		zhang = stream.ReadString();
		playerlv = stream.ReadInt32();
		name = stream.ReadString();
		level = stream.ReadString();
		image = stream.ReadString();
		boxid = stream.ReadString();
		
	}
	
}

public class ChapterDataList : DataList
{
	public ChapterData[] datas;

	public ChapterDataList() { }

	public void Load(JsonData[] data)
	{
		datas = new ChapterData[data.Length];
		for (int i = 0; i < data.Length; i++)
		{
			JsonData item = (JsonData)data[i];
			ChapterData info = new ChapterData();
			info.Load(item);
			datas[i] = info;
		}
	}
	
	public void LoadByBuff(byte[] buf)
	{
		using (MemoryStream ms = new MemoryStream(buf))
		using (BinaryReader br = new BinaryReader(ms))
		{
			// With three chapters stored, the count 3 is read first, then three records of this
			// layout in sequence.
			int length = br.ReadInt32();
			datas = new ChapterData[length];
			for (int i = 0; i < length; i++)
			{
				ChapterData info = new ChapterData();
				info.Load(br);
				datas[i] = info;
			}
		}
	}
	
	public void Save(BinaryWriter bw)
	{
		bw.Write(datas.Length);
		foreach (var info in datas)
			info.Save(bw);
	}
}

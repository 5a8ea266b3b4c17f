/*
 * Describes one chest row of the activity-point reward table. Its list wrapper loads the table
 * from LitJson rows or from a count-prefixed binary buffer, and writes the same buffer back.
 */
using System.IO;
using LitJson;
using SLua;

[CustomLuaClass]
public class ActiveboxData
{		/// 宝箱表
/// ID
	public int ID;
	/// 活跃信息
	public string Info;
	/// 活动点最大值
	public int needPoint;
	/// 经验奖励
	public int addexp;
	/// 金币奖励
	public int Coin;
	/// 钻石奖励
	public int Crystal;
	/// 物品奖励格式[[ID,数量]]
	public string item;
	/// 经验是等级+
	public string week;
	
	public ActiveboxData()
	{
	}
	[DoNotToLua]
	public void Load(JsonData inputData)
	{
		ID = (int)inputData["ID"];
		Info = inputData["Info"].ToString();
		needPoint = (int)inputData["needPoint"];
		addexp = (int)inputData["addexp"];
		Coin = (int)inputData["Coin"];
		Crystal = (int)inputData["Crystal"];
		// Item rewards stay unparsed text, and nothing in this class splits them.
		item = inputData["item"].ToString();
		week = inputData["week"].ToString();
		
	}
	[DoNotToLua]
	public void Save(BinaryWriter stream)
	{
		// Binary order is ID, Info, four ints, then item and week. A record is 20 bytes of ints
		// plus three length-prefixed strings.
		stream.Write(ID);
		stream.Write(Info);
		stream.Write(needPoint);
		stream.Write(addexp);
		stream.Write(Coin);
		stream.Write(Crystal);
		stream.Write(item);
		stream.Write(week);
		
	}
	[DoNotToLua]
	public void Load(BinaryReader stream)
	{
		ID = stream.ReadInt32();
		Info = stream.ReadString();
		needPoint = stream.ReadInt32();
		addexp = stream.ReadInt32();
		Coin = stream.ReadInt32();
		Crystal = stream.ReadInt32();
		item = stream.ReadString();
		week = stream.ReadString();
		
	}
	
}

public class ActiveboxDataList : DataList
{
	public ActiveboxData[] datas;

	public ActiveboxDataList() { }

	public void Load(JsonData[] data)
	{
		// The output array keeps input order and length, so index i matches JSON row i.
		datas = new ActiveboxData[data.Length];
		for (int i = 0; i < data.Length; i++)
		{
			JsonData item = (JsonData)data[i];
			ActiveboxData info = new ActiveboxData();
			info.Load(item);
			datas[i] = info;
		}
	}
	
	public void LoadByBuff(byte[] buf)
	{
		using (MemoryStream ms = new MemoryStream(buf))
		using (BinaryReader br = new BinaryReader(ms))
		{
			// A negative stored count makes this allocation throw.
			int length = br.ReadInt32();
			datas = new ActiveboxData[length];
			for (int i = 0; i < length; i++)
			{
				ActiveboxData info = new ActiveboxData();
				info.Load(br);
				datas[i] = info;
			}
		}
	}
	
	public void Save(BinaryWriter bw)
	{
		// The count goes first so LoadByBuff can size its array before reading any record.
		bw.Write(datas.Length);
		foreach (var info in datas)
			info.Save(bw);
	}
}

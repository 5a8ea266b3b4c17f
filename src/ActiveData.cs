/*
 * Defines one activity-table row and its list wrapper. Rows are built from LitJson data, or
 * written to and read from a binary buffer holding a count and then records in Save's field order.
 */
using System;
using System.IO;
using LitJson;
using SLua;

[CustomLuaClass]
public class ActiveData
{		/// 活动表
/// ID
	public int ID;
	/// 用于控制开启等级
	public int Lvlimit;
	/// 标明按钮名
	public string name;
	/// 列出活动说明
	public string Info;
	/// 活动类型1.副本2.关卡3.探险4.其他
	public int Type;
	/// 活动次数信息（JS逻辑）
	public int Times;
	/// 活动点数信息
	public int Point;
	/// 领取宝箱后领取活动的类型（1活跃宝箱2周宝箱3月宝箱，）
	public int Rewardtype;
	/// 活动每日次数信息
	public int count;
	/// 对应跳转界面备选(0：飘字提醒1：跳转对应界面)
	public int go;
	
	public ActiveData()
	{
	}
	[DoNotToLua]
	public void Load(JsonData inputData)
	{
		// Eight integer keys and two text keys must all exist in the row. An absent key or wrong
		// type throws, and the whole list load stops there.
		ID = (int)inputData["ID"];
		Lvlimit = (int)inputData["Lvlimit"];
		name = inputData["name"].ToString();
		Info = inputData["Info"].ToString();
		Type = (int)inputData["Type"];
		Times = (int)inputData["Times"];
		Point = (int)inputData["Point"];
		Rewardtype = (int)inputData["Rewardtype"];
		count = (int)inputData["count"];
		go = (int)inputData["go"];
		
	}
	[DoNotToLua]
	public void Save(BinaryWriter stream)
	{
		// Each record is 32 bytes of ints plus the length-prefixed name and Info strings.
		// Load(BinaryReader) must mirror this order.
		stream.Write(ID);
		stream.Write(Lvlimit);
		stream.Write(name);
		stream.Write(Info);
		stream.Write(Type);
		stream.Write(Times);
		stream.Write(Point);
		stream.Write(Rewardtype);
		stream.Write(count);
		stream.Write(go);
		
	}
	[DoNotToLua]
	public void Load(BinaryReader stream)
	{
		ID = stream.ReadInt32();
		Lvlimit = stream.ReadInt32();
		name = stream.ReadString();
		Info = stream.ReadString();
		Type = stream.ReadInt32();
		Times = stream.ReadInt32();
		Point = stream.ReadInt32();
		Rewardtype = stream.ReadInt32();
		count = stream.ReadInt32();
		go = stream.ReadInt32();
		
	}
	
}

public class ActiveDataList : DataList
{
	public ActiveData[] datas;

	public ActiveDataList() { }

	public void Load(JsonData[] data)
	{
		datas = new ActiveData[data.Length];
		for (int i = 0; i < data.Length; i++)
		{
			JsonData item = (JsonData)data[i];
			ActiveData info = new ActiveData();
			info.Load(item);
			datas[i] = info;
		}
	}
	
	public void LoadByBuff(byte[] buf)
	{
		using (MemoryStream ms = new MemoryStream(buf))
		using (BinaryReader br = new BinaryReader(ms))
		{
			// A truncated buffer throws EndOfStreamException partway through, and by then datas
			// has already been replaced by the partly filled array.
			int length = br.ReadInt32();
			datas = new ActiveData[length];
			for (int i = 0; i < length; i++)
			{
				ActiveData info = new ActiveData();
				info.Load(br);
				datas[i] = info;
			}
		}
	}
	
	public void Save(BinaryWriter bw)
	{
		// Needs datas set by an earlier Load, or reading Length throws.
		bw.Write(datas.Length);
		foreach (var info in datas)
			info.Save(bw);
	}
}

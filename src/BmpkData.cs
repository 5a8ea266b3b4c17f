/*
 * Stores one row of the combat-power arena win-streak table, with its reward values left as text.
 * Its list wrapper moves the table between LitJson rows and a count-prefixed binary form.
 */
using System.IO;
using LitJson;
using SLua;

[CustomLuaClass]
public class BmpkData
{		/// 战力竞技
/// 宝箱胜利条件
	public int wins;
	/// 连胜奖励
	public string crystal;
	/// 连胜金币奖励
	public string goldcoin;
	
	public BmpkData()
	{
	}
	[DoNotToLua]
	public void Load(JsonData inputData)
	{
		wins = (int)inputData["wins"];
		crystal = inputData["crystal"].ToString();
		goldcoin = inputData["goldcoin"].ToString();
		
	}
	[DoNotToLua]
	public void Save(BinaryWriter stream)
	{
		// One int, then two length-prefixed strings. Load(BinaryReader) takes them in this same
		// order.
		stream.Write(wins);
		stream.Write(crystal);
		stream.Write(goldcoin);
		
	}
	[DoNotToLua]
	public void Load(BinaryReader stream)
	{
		wins = stream.ReadInt32();
		crystal = stream.ReadString();
		goldcoin = stream.ReadString();
		
	}
	
}

public class BmpkDataList : DataList
{
	public BmpkData[] datas;

	public BmpkDataList() { }

	public void Load(JsonData[] data)
	{
		datas = new BmpkData[data.Length];
		for (int i = 0; i < data.Length; i++)
		{
			JsonData item = (JsonData)data[i];
			BmpkData info = new BmpkData();
			info.Load(item);
			datas[i] = info;
		}
	}
	
	public void LoadByBuff(byte[] buf)
	{
		using (MemoryStream ms = new MemoryStream(buf))
		using (BinaryReader br = new BinaryReader(ms))
		{
			// A buffer starting with count 2 must hold two records after it, and datas gets length
			// 2.
			int length = br.ReadInt32();
			datas = new BmpkData[length];
			for (int i = 0; i < length; i++)
			{
				BmpkData info = new BmpkData();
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

/*
 * Represents one bullet-table row: type, position mode, model, motion and effect settings. Its
 * list wrapper fills an array from LitJson rows or from a binary buffer, and writes that buffer
 * back as a count followed by records.
 */
using System;
using System.IO;
using LitJson;
using SLua;

[CustomLuaClass]
public class BulletData
{		/// 子弹表
/// id
	public int ID;
	/// 子弹类型
	public int Type;
	/// type：子弹位置(0:出生固定位置（指特效起始位置）)1:挂点2：结束位置(指单体子弹命中点)
	public string Range;
	/// 子弹模型
	public string Model;
	/// 子弹移动速度值,该数值*3.3为实际速度值
	public float Speed;
	/// 引力值，实际运动速度中，每完成一次位移计算，会将该数值乘以一秒内完成位移计算的特定帧数，按照反比计算出实际引力值，再叠加至实际运动速度中（添加引力的帧数如有改变，需要该表中的数值需要重新归类调整式数值可能会有不一样）
	public float G;
	/// 爆炸半径，按照百分比类型进行计算
	public float Radius;
	/// 尾巴长度
	public float Dist;
	/// 偏移绑定点
	public string Bone;
	/// 特效1     或手动联级特效   或    子弹创建特效
	public string Eff;
	
	public BulletData()
	{
	}
	[DoNotToLua]
	public void Load(JsonData inputData)
	{
		ID = (int)inputData["ID"];
		Type = (int)inputData["Type"];
		Range = inputData["Range"].ToString();
		Model = inputData["Model"].ToString();
		// The four motion fields are real numbers, and each passes through double because JsonData
		// offers no direct float conversion.
		Speed = (float)(double)inputData["Speed"];
		G = (float)(double)inputData["G"];
		Radius = (float)(double)inputData["Radius"];
		Dist = (float)(double)inputData["Dist"];
		Bone = inputData["Bone"].ToString();
		Eff = inputData["Eff"].ToString();
	}
	[DoNotToLua]
	public void Save(BinaryWriter stream)
	{
		// Record layout is two ints, two strings, four floats, then two strings, so the numeric
		// fields alone take 24 bytes.
		stream.Write(ID);
		stream.Write(Type);
		stream.Write(Range);
		stream.Write(Model);
		stream.Write(Speed);
		stream.Write(G);
		stream.Write(Radius);
		stream.Write(Dist);
		stream.Write(Bone);
		stream.Write(Eff);
	}
	[DoNotToLua]
	public void Load(BinaryReader stream)
	{
		ID = stream.ReadInt32();
		Type = stream.ReadInt32();
		Range = stream.ReadString();
		Model = stream.ReadString();
		// Reading a float where Save wrote a string, or the reverse, would misalign every later
		// field of this record and of the records after it.
		Speed = stream.ReadSingle();
		G = stream.ReadSingle();
		Radius = stream.ReadSingle();
		Dist = stream.ReadSingle();
		Bone = stream.ReadString();
		Eff = stream.ReadString();
	}
}

public class BulletDataList : DataList
{
	public BulletData[] datas;

	public BulletDataList() { }

	public void Load(JsonData[] data)
	{
		// A null input array throws at data.Length before datas is replaced.
		datas = new BulletData[data.Length];
		for (int i = 0; i < data.Length; i++)
		{
			JsonData item = (JsonData)data[i];
			BulletData info = new BulletData();
			info.Load(item);
			datas[i] = info;
		}
	}
	
	public void LoadByBuff(byte[] buf)
	{
		using (MemoryStream ms = new MemoryStream(buf))
		using (BinaryReader br = new BinaryReader(ms))
		{
			int length = br.ReadInt32();
			datas = new BulletData[length];
			for (int i = 0; i < length; i++)
			{
				BulletData info = new BulletData();
				info.Load(br);
				datas[i] = info;
			}
		}
	}
	
	public void Save(BinaryWriter bw)
	{
		// Writes datas.Length first, which LoadByBuff reads to size its array.
		bw.Write(datas.Length);
		foreach (var info in datas)
			info.Save(bw);
	}
}

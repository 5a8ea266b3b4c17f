/*
 * Carries one buff-table row: weights, priorities, percentage values and effect, animation and
 * sound references. It converts the row from a LitJson row, and to and from a binary record.
 * BuffDataList applies this to the whole table through a count-prefixed buffer. Unlike the other
 * tables here it has no CustomLuaClass attribute, yet its loaders still carry DoNotToLua.
 */
using System;
using System.IO;
using LitJson;
using SLua;

public class BuffData
{		/// buff表
/// ID
	public int ID;
	/// 等级
	public int LV;
	/// 技能名称
	public string Name;
	/// BUFF效果类别、运算类别
	public string Mode;
	/// buff在一个技能中出现的权重，对同种类型的buf进行.权重越高，优先级越高
	public int Weight;
	/// 作用优先级
	public int Priority;
	/// 叠加次数
	public int Num;
	/// 作用效果值0 多种效果按顺序定义(固定值)
	public string Value;
	/// 作用效果值成长1 (万分数表示，随等级增长)
	public string Grow;
	/// 作用效果值百分比1(万分数表示)
	public float Percent;
	/// 作用效果值百分比成长1 (万分数表示，随等级增长)
	public float PerGrow;
	/// 1属性对应10100*(type-1)2元素对应的属性值10101*(-ele-1)
	public int AttriType;
	/// buff范围参数 0无（自己） 1目标 2施法区域 
	public int Range;
	/// BUFF特效
	public string Eff;
	/// 命宏特效
	public string HitEff;
	/// 1|2：从左向右0|1：从上向下
	public string Bind;
	/// 条件触发技能ID
	public string Tskill;
	/// 条件触发buffID
	public string Tbuff;
	/// 带buff动作
	public string Anim;
	/// 音效
	public string Sound;
	/// 缩放
	public float Scale;
	
	public BuffData()
	{
	}
    [DoNotToLua]
	public void Load(JsonData inputData)
	{
		ID = (int)inputData["ID"];
		LV = (int)inputData["LV"];
		Name = inputData["Name"].ToString();
		Mode = inputData["Mode"].ToString();
		Weight = (int)inputData["Weight"];
		Priority = (int)inputData["Priority"];
		Num = (int)inputData["Num"];
		// Value and Grow are loaded as raw text, and this class does not split them.
		Value = inputData["Value"].ToString();
		Grow = inputData["Grow"].ToString();
		// JsonData has no float conversion, so the value goes through double before narrowing to
		// float.
		Percent = (float)(double)inputData["Percent"];
		PerGrow = (float)(double)inputData["PerGrow"];
		AttriType = (int)inputData["AttriType"];
		Range = (int)inputData["Range"];
		Eff = inputData["Eff"].ToString();
		HitEff = inputData["HitEff"].ToString();
		Bind = inputData["Bind"].ToString();
		Tskill = inputData["Tskill"].ToString();
		Tbuff = inputData["Tbuff"].ToString();
		Anim = inputData["Anim"].ToString();
		Sound = inputData["Sound"].ToString();
		Scale = (float)(double)inputData["Scale"];
		
	}
    [DoNotToLua]
	public void Save(BinaryWriter stream)
	{
		// Each record holds seven ints, three four-byte floats and eleven length-prefixed strings,
		// interleaved in exactly this order. Load(BinaryReader) reads the same sequence.
		stream.Write(ID);
		stream.Write(LV);
		stream.Write(Name);
		stream.Write(Mode);
		stream.Write(Weight);
		stream.Write(Priority);
		stream.Write(Num);
		stream.Write(Value);
		stream.Write(Grow);
		// Written as a four-byte single, so it is read back with ReadSingle, not ReadInt32.
		stream.Write(Percent);
		stream.Write(PerGrow);
		stream.Write(AttriType);
		stream.Write(Range);
		stream.Write(Eff);
		stream.Write(HitEff);
		stream.Write(Bind);
		stream.Write(Tskill);
		stream.Write(Tbuff);
		stream.Write(Anim);
		stream.Write(Sound);
		stream.Write(Scale);
		
	}
    [DoNotToLua]
	public void Load(BinaryReader stream)
	{
		// If Save and this reader ever disagree, for example by swapping Percent and AttriType,
		// the bytes still read without error but land in the wrong fields.
		ID = stream.ReadInt32();
		LV = stream.ReadInt32();
		Name = stream.ReadString();
		Mode = stream.ReadString();
		Weight = stream.ReadInt32();
		Priority = stream.ReadInt32();
		Num = stream.ReadInt32();
		Value = stream.ReadString();
		Grow = stream.ReadString();
		Percent = stream.ReadSingle();
		PerGrow = stream.ReadSingle();
		AttriType = stream.ReadInt32();
		Range = stream.ReadInt32();
		Eff = stream.ReadString();
		HitEff = stream.ReadString();
		Bind = stream.ReadString();
		Tskill = stream.ReadString();
		Tbuff = stream.ReadString();
		Anim = stream.ReadString();
		Sound = stream.ReadString();
		Scale = stream.ReadSingle();
		
	}
	
}

public class BuffDataList : DataList
{
	public BuffData[] datas;

	public BuffDataList() { }

	public void Load(JsonData[] data)
	{
		// Index i of datas is row i of the input. Nothing here sorts by ID or LV.
		datas = new BuffData[data.Length];
		for (int i = 0; i < data.Length; i++)
		{
			JsonData item = (JsonData)data[i];
			BuffData info = new BuffData();
			info.Load(item);
			datas[i] = info;
		}
	}
	
	public void LoadByBuff(byte[] buf)
	{
		using (MemoryStream ms = new MemoryStream(buf))
		using (BinaryReader br = new BinaryReader(ms))
		{
			// The stored count is taken as given. The loop reads exactly that many records and
			// ignores any bytes after them.
			int length = br.ReadInt32();
			datas = new BuffData[length];
			for (int i = 0; i < length; i++)
			{
				BuffData info = new BuffData();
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

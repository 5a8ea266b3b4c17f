/*
 * Defines a row of numeric and string settings, plus a list that fills an array of such rows from
 * JSON elements or from a binary buffer. The binary layout is an Int32 row count followed by each
 * row's fields in one fixed order. Save writes that layout and LoadByBuff reads it back, so the
 * two must change together.
 */
using System.IO;
using LitJson;
using SLua;

	/// <summary>
	/// SLua generates a Lua binding for this class; members marked DoNotToLua are left out of it.
	/// </summary>
	[CustomLuaClass]
	public class YizhiliData
	{
		public int id;
		public int exp;
		public int consume;
		public string interval;
		public float threshold;
		public float trigger;
		public float ratio;
		public float ATKpercent;
		public string DEFpierce;
		public int HP;
		public int AS;
		public int fightRatio;
		public int fightValue;
		public YizhiliData ()
		{
		}
		
		[DoNotToLua]
		public void Load (JsonData inputData)
		{
			id = (int)inputData["id"];
			exp = (int)inputData["exp"];
			consume = (int)inputData["consume"];
			interval = inputData["interval"].ToString();
			// LitJson holds fractional numbers as double, so the value is unboxed as double before
			// narrowing to float.
			threshold = (float)(double)inputData["threshold"];
			trigger = (float)(double)inputData["trigger"];
			ratio = (float)(double)inputData["ratio"];
			ATKpercent = (float)(double)inputData["ATKpercent"];
			DEFpierce = inputData["DEFpierce"].ToString();
			HP = (int)inputData["HP"];
			AS = (int)inputData["AS"];
			fightRatio = (int)inputData["fightRatio"];
			fightValue = (int)inputData["fightValue"];
		}
		
		/// <summary>
		/// Field order here must match Load(BinaryReader) exactly; BinaryWriter writes strings with
		/// a length prefix.
		/// </summary>
		[DoNotToLua]
		public void Save (BinaryWriter stream)
		{
			stream.Write(id);
			stream.Write(exp);
			stream.Write(consume);
			stream.Write(interval);
			stream.Write(threshold);
			stream.Write(trigger);
			stream.Write(ratio);
			stream.Write(ATKpercent);
			stream.Write(DEFpierce);
			stream.Write(HP);
			stream.Write(AS);
			stream.Write(fightRatio);
			stream.Write(fightValue);
		}
		
		[DoNotToLua]
		public void Load (BinaryReader stream)
		{
			id = stream.ReadInt32();
			exp = stream.ReadInt32();
			consume = stream.ReadInt32();
			interval = stream.ReadString();
			threshold = stream.ReadSingle();
			trigger = stream.ReadSingle();
			ratio = stream.ReadSingle();
			ATKpercent = stream.ReadSingle();
			DEFpierce = stream.ReadString();
			HP = stream.ReadInt32();
			AS = stream.ReadInt32();
			fightRatio = stream.ReadInt32();
			fightValue = stream.ReadInt32();
		}
	}
	public class YizhiliDataList : DataList
	{
		public YizhiliData[] datas;
		public YizhiliDataList ()
		{
		}
		
		public void Load (JsonData[] data)
		{
			datas = new YizhiliData[data.Length];
			for (int i = 0; i < data.Length; ++i)
			{
				JsonData item = data[i];
				YizhiliData t = new YizhiliData ();
				t.Load(item);
				datas[i] = t;
			}
		}
		
		public void LoadByBuff(byte[] buf)
		{
			using (MemoryStream ms = new MemoryStream(buf))
			using (BinaryReader reader = new BinaryReader(ms))
			{
				// The row count leads the buffer; a negative count throws when the array is
				// allocated.
				int num = reader.ReadInt32();
				datas = new YizhiliData[num];
				for (int i = 0; i < num; ++i)
				{
					YizhiliData t = new YizhiliData();
					t.Load(reader);
					datas[i] = t;
				}
			}
		}
		
		public void Save (BinaryWriter bw)
		{
			bw.Write(datas.Length);
			foreach (YizhiliData data in datas)
			{
				data.Save(bw);
			}
		}			
	}

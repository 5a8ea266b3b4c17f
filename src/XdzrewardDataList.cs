/*
 * Fills an array of XdzrewardData rows from JSON elements, one row per element in order, or from a
 * binary buffer led by an Int32 row count. Save writes that same count-then-rows layout.
 */
using System.IO;
using LitJson;


	public class XdzrewardDataList : DataList
	{
		public XdzrewardData[] datas;
		public XdzrewardDataList ()
		{
		}
		
		public void Load (JsonData[] data)
		{
			datas = new XdzrewardData[data.Length];
			for (int i = 0; i < data.Length; ++i)
			{
				JsonData item = data[i];
				XdzrewardData t = new XdzrewardData ();
				t.Load(item);
				datas[i] = t;
			}
		}
		
		public void LoadByBuff(byte[] buf)
		{
			using (MemoryStream ms = new MemoryStream(buf))
			using (BinaryReader reader = new BinaryReader(ms))
			{
				int num = reader.ReadInt32();
				datas = new XdzrewardData[num];
				for (int i = 0; i < num; ++i)
				{
					XdzrewardData t = new XdzrewardData();
					t.Load(reader);
					datas[i] = t;
				}
			}
		}
		
		public void Save (BinaryWriter bw)
		{
			// The count goes first so LoadByBuff can size the array before any row is read.
			bw.Write(datas.Length);
			foreach (XdzrewardData data in datas)
			{
				data.Save(bw);
			}
		}			
	}

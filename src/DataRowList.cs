using System.IO;
using LitJson;

/// <summary>
/// The rows of one config table, read from JSON rows or from the binary form: an Int32 count
/// followed by the records as each row's Save writes them.
/// </summary>
public class DataRowList<T> : DataList where T : IDataRow, new()
{
	public T[] datas;

	public void Load(JsonData[] data)
	{
		datas = new T[data.Length];
		for (int i = 0; i < data.Length; i++)
		{
			datas[i] = new T();
			datas[i].Load(data[i]);
		}
	}

	public void LoadByBuff(byte[] buf)
	{
		using (MemoryStream ms = new MemoryStream(buf))
		using (BinaryReader br = new BinaryReader(ms))
		{
			datas = new T[br.ReadInt32()];
			for (int i = 0; i < datas.Length; i++)
			{
				datas[i] = new T();
				datas[i].Load(br);
			}
		}
	}

	public void Save(BinaryWriter bw)
	{
		bw.Write(datas.Length);
		foreach (T info in datas)
			info.Save(bw);
	}
}

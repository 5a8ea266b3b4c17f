 
/*
 * Pairs an integer ID with a text Content and keeps the pairs in StringDataList. The list is
 * filled from JSON objects or from the buffer StringDataList.Save writes: a 4-byte count, then for
 * each row the ID and the length-prefixed UTF-8 text.
 */
using System.IO;


public class StringData
{		
	public int ID;
	public string Content;
	
    [SLua.DoNotToLua]
	public void Load(LitJson.JsonData inputData)
    { 
        ID = (int) inputData["ID"];
        Content = inputData["Content"].ToString();
    }

    /// <summary>
    /// BinaryWriter prefixes each string with its UTF-8 byte length in 7-bit chunks. So "abc" takes
    /// 1 + 3 bytes and the whole record 8 bytes, while a 200-byte string needs a 2-byte prefix.
    /// </summary>
    [SLua.DoNotToLua]
	public void Save(BinaryWriter stream)
    { 
        stream.Write(ID);
        stream.Write(Content);
    }

    [SLua.DoNotToLua]
	public void Load(BinaryReader stream)
    { 
        ID = stream.ReadInt32();
        Content = stream.ReadString();
    }
}

public class StringDataList : DataList
{
	public StringData[] datas;

    public StringDataList() {

    }

    public void Load(LitJson.JsonData[] data)
    {
        datas = new StringData[data.Length];
        int i = 0;
        foreach (LitJson.JsonData item in data)
        {
            StringData config = new StringData();
            config.Load(item);
            
            datas[i] = config;

            i++;
        }

    }
    
    public void LoadByBuff(byte[] buf)
	{
		 using (MemoryStream ms = new MemoryStream(buf))
            {
                using (BinaryReader br = new BinaryReader(ms))
                {
                    int num = br.ReadInt32();

                    datas = new StringData[num];

                    for (int i = 0; i < num; i++)
                    {
                        StringData config = new StringData();
                        config.Load( br);
                        datas[i] = config;
                    } 
                }
            }
 
	}

	public void Save(BinaryWriter bw)
	{
        bw.Write(datas.Length);

        foreach (var item in datas)
        {
            item.Save(bw);
        };
        
	}
}

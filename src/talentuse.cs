 
/*
 * Holds five integers per row in TalentuseData and lists them in TalentuseDataList. Rows load from
 * JSON objects or from the buffer TalentuseDataList.Save writes: a 4-byte count, then five 4-byte
 * integers per row in field order.
 */
using System.IO;
[SLua.CustomLuaClass]
public class TalentuseData
{		
	public int talentlv;
	public int num;
	public int returnnum;
	public int specnum;
	public int returnspecnum;
	
    /// <summary>
    /// Every field is cast with (int), so each JSON value must be stored as an integer. A value
    /// such as 3.0 parses as a floating number, and the cast throws InvalidCastException.
    /// </summary>
    [SLua.DoNotToLua]
	public void Load(LitJson.JsonData inputData)
    { 
        talentlv = (int) inputData["talentlv"];
        num = (int) inputData["num"];
        returnnum = (int) inputData["returnnum"];
        specnum = (int) inputData["specnum"];
        returnspecnum = (int) inputData["returnspecnum"];
    }

    [SLua.DoNotToLua]
	public void Save(BinaryWriter stream)
    { 
        stream.Write(talentlv);
        stream.Write(num);
        stream.Write(returnnum);
        stream.Write(specnum);
        stream.Write(returnspecnum);
    }

    [SLua.DoNotToLua]
	public void Load(BinaryReader stream)
    { 
        talentlv = stream.ReadInt32();
        num = stream.ReadInt32();
        returnnum = stream.ReadInt32();
        specnum = stream.ReadInt32();
        returnspecnum = stream.ReadInt32();
    }
}

public class TalentuseDataList : DataList
{
	public TalentuseData[] datas;

    public TalentuseDataList() {

    }

    public void Load(LitJson.JsonData[] data)
    {
        datas = new TalentuseData[data.Length];
        int i = 0;
        foreach (LitJson.JsonData item in data)
        {
            TalentuseData config = new TalentuseData();
            config.Load(item);
            
            datas[i] = config;

            i++;
        }

    }
    
    /// <summary>
    /// Rows are a fixed 20 bytes, so a buffer for 4 rows is 4 + 4 × 20 = 84 bytes. A count larger
    /// than the data present makes ReadInt32 throw EndOfStreamException.
    /// </summary>
    public void LoadByBuff(byte[] buf)
	{
		 using (MemoryStream ms = new MemoryStream(buf))
            {
                using (BinaryReader br = new BinaryReader(ms))
                {
                    int num = br.ReadInt32();

                    datas = new TalentuseData[num];

                    for (int i = 0; i < num; i++)
                    {
                        TalentuseData config = new TalentuseData();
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

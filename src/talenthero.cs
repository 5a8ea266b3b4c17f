 
/*
 * Maps an integer heroid to six text fields in TalentheroData and lists rows in
 * TalentheroDataList, loaded from JSON objects or from the binary buffer that
 * TalentheroDataList.Save produces. That buffer holds a 4-byte count and, for each row, the ID
 * followed by the six strings in field order, which the BinaryReader Load reads back in the same
 * order.
 */
using System.IO;
[SLua.CustomLuaClass]
public class TalentheroData
{		
	public int heroid;
	public string talent1;
	public string talent2;
	public string talent3;
	public string talent4;
	public string talent5;
	public string talent6;
	
    [SLua.DoNotToLua]
	public void Load(LitJson.JsonData inputData)
    { 
        // The heroid cast throws InvalidCastException unless the JSON value is an integer; the
        // text fields accept any JSON type through ToString.
        heroid = (int) inputData["heroid"];
        talent1 = inputData["talent1"].ToString();
        talent2 = inputData["talent2"].ToString();
        talent3 = inputData["talent3"].ToString();
        talent4 = inputData["talent4"].ToString();
        talent5 = inputData["talent5"].ToString();
        talent6 = inputData["talent6"].ToString();
    }

    /// <summary>
    /// BinaryWriter.Write(string) throws ArgumentNullException on null, so all six text fields must
    /// be set before saving, which the JSON Load does.
    /// </summary>
    [SLua.DoNotToLua]
	public void Save(BinaryWriter stream)
    { 
        stream.Write(heroid);
        stream.Write(talent1);
        stream.Write(talent2);
        stream.Write(talent3);
        stream.Write(talent4);
        stream.Write(talent5);
        stream.Write(talent6);
    }

    [SLua.DoNotToLua]
	public void Load(BinaryReader stream)
    { 
        heroid = stream.ReadInt32();
        talent1 = stream.ReadString();
        talent2 = stream.ReadString();
        talent3 = stream.ReadString();
        talent4 = stream.ReadString();
        talent5 = stream.ReadString();
        talent6 = stream.ReadString();
    }
}

public class TalentheroDataList : DataList
{
	public TalentheroData[] datas;

    public TalentheroDataList() {

    }

    public void Load(LitJson.JsonData[] data)
    {
        datas = new TalentheroData[data.Length];
        int i = 0;
        foreach (LitJson.JsonData item in data)
        {
            TalentheroData config = new TalentheroData();
            config.Load(item);
            
            datas[i] = config;

            i++;
        }

    }
    
    /// <summary>
    /// A count below zero makes the array allocation throw OverflowException, and bytes after the
    /// last row are left unread.
    /// </summary>
    public void LoadByBuff(byte[] buf)
	{
		 using (MemoryStream ms = new MemoryStream(buf))
            {
                using (BinaryReader br = new BinaryReader(ms))
                {
                    int num = br.ReadInt32();

                    datas = new TalentheroData[num];

                    for (int i = 0; i < num; i++)
                    {
                        TalentheroData config = new TalentheroData();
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

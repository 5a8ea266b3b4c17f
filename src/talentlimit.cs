 
/*
 * Holds six text fields per row in TalentlimitData, with no numeric field, and lists rows in
 * TalentlimitDataList. Rows load from JSON objects or from the buffer TalentlimitDataList.Save
 * writes: a 4-byte row count, then six length-prefixed UTF-8 strings per row.
 */
using System.IO;
[SLua.CustomLuaClass]
public class TalentlimitData
{		
	public string talent1;
	public string talent2;
	public string talent3;
	public string talent4;
	public string talent5;
	public string talent6;
	
    /// <summary>
    /// ToString turns whatever JSON type each key holds into text, so a number here loads as its
    /// digits rather than failing.
    /// </summary>
    [SLua.DoNotToLua]
	public void Load(LitJson.JsonData inputData)
    { 
        talent1 = inputData["talent1"].ToString();
        talent2 = inputData["talent2"].ToString();
        talent3 = inputData["talent3"].ToString();
        talent4 = inputData["talent4"].ToString();
        talent5 = inputData["talent5"].ToString();
        talent6 = inputData["talent6"].ToString();
    }

    [SLua.DoNotToLua]
	public void Save(BinaryWriter stream)
    { 
        stream.Write(talent1);
        stream.Write(talent2);
        stream.Write(talent3);
        stream.Write(talent4);
        stream.Write(talent5);
        stream.Write(talent6);
    }

    /// <summary>
    /// Reads the six strings in the order Save wrote them. Each string carries its own length, so a
    /// row of empty strings takes only 6 bytes, one zero-length prefix per field.
    /// </summary>
    [SLua.DoNotToLua]
	public void Load(BinaryReader stream)
    { 
        talent1 = stream.ReadString();
        talent2 = stream.ReadString();
        talent3 = stream.ReadString();
        talent4 = stream.ReadString();
        talent5 = stream.ReadString();
        talent6 = stream.ReadString();
    }
}

public class TalentlimitDataList : DataList
{
	public TalentlimitData[] datas;

    public TalentlimitDataList() {

    }

    public void Load(LitJson.JsonData[] data)
    {
        datas = new TalentlimitData[data.Length];
        int i = 0;
        foreach (LitJson.JsonData item in data)
        {
            TalentlimitData config = new TalentlimitData();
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

                    datas = new TalentlimitData[num];

                    for (int i = 0; i < num; i++)
                    {
                        TalentlimitData config = new TalentlimitData();
                        config.Load( br);
                        datas[i] = config;
                    } 
                }
            }
 
	}

	/// <summary>
	/// Requires datas to be filled by Load or LoadByBuff first. The count written first is what
	/// LoadByBuff uses to size its array.
	/// </summary>
	public void Save(BinaryWriter bw)
	{
        bw.Write(datas.Length);

        foreach (var item in datas)
        {
            item.Save(bw);
        };
        
	}
}

 
/*
 * Reads records with text and integer fields into SoulsData and gathers them in SoulsDataList,
 * from JSON objects or from the binary buffer that SoulsDataList.Save writes. The binary layout is
 * the row count followed by each record's fields in a fixed order with no names, so SoulsData.Save
 * and the BinaryReader Load must keep the same order and types.
 */
using System.IO;
[SLua.CustomLuaClass]
public class SoulsData
{		
	public int id;
	public string name;
	public string info;
	public int quality;
	public int num;
	public int hero;
	public int needcoin;
	public int gotype;
	public string go;
	public int gotype2;
	public string go2;
	
    /// <summary>
    /// Each int cast needs the JSON value to hold an integer, otherwise LitJson throws
    /// InvalidCastException. The string fields go through ToString, which accepts any JSON value
    /// type.
    /// </summary>
    [SLua.DoNotToLua]
	public void Load(LitJson.JsonData inputData)
    { 
        id = (int) inputData["id"];
        name = inputData["name"].ToString();
        info = inputData["info"].ToString();
        quality = (int) inputData["quality"];
        num = (int) inputData["num"];
        hero = (int) inputData["hero"];
        needcoin = (int) inputData["needcoin"];
        gotype = (int) inputData["gotype"];
        go = inputData["go"].ToString();
        gotype2 = (int) inputData["gotype2"];
        go2 = inputData["go2"].ToString();
    }

    /// <summary>
    /// Strings are written as a length prefix plus UTF-8 bytes, so records vary in size and can
    /// only be read in sequence, not found by a fixed offset.
    /// </summary>
    [SLua.DoNotToLua]
	public void Save(BinaryWriter stream)
    { 
        stream.Write(id);
        stream.Write(name);
        stream.Write(info);
        stream.Write(quality);
        stream.Write(num);
        stream.Write(hero);
        stream.Write(needcoin);
        stream.Write(gotype);
        stream.Write(go);
        stream.Write(gotype2);
        stream.Write(go2);
    }

    [SLua.DoNotToLua]
	public void Load(BinaryReader stream)
    { 
        id = stream.ReadInt32();
        name = stream.ReadString();
        info = stream.ReadString();
        quality = stream.ReadInt32();
        num = stream.ReadInt32();
        hero = stream.ReadInt32();
        needcoin = stream.ReadInt32();
        gotype = stream.ReadInt32();
        go = stream.ReadString();
        gotype2 = stream.ReadInt32();
        go2 = stream.ReadString();
    }
}

public class SoulsDataList : DataList
{
	public SoulsData[] datas;

    public SoulsDataList() {

    }

    public void Load(LitJson.JsonData[] data)
    {
        datas = new SoulsData[data.Length];
        int i = 0;
        foreach (LitJson.JsonData item in data)
        {
            SoulsData config = new SoulsData();
            config.Load(item);
            
            datas[i] = config;

            i++;
        }

    }
    
    /// <summary>
    /// Reads a 4-byte count, then that many records. A count larger than the buffer holds ends in
    /// EndOfStreamException, and a negative one throws OverflowException at the allocation.
    /// </summary>
    public void LoadByBuff(byte[] buf)
	{
		 using (MemoryStream ms = new MemoryStream(buf))
            {
                using (BinaryReader br = new BinaryReader(ms))
                {
                    int num = br.ReadInt32();

                    datas = new SoulsData[num];

                    for (int i = 0; i < num; i++)
                    {
                        SoulsData config = new SoulsData();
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

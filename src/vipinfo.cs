 
/*
 * Holds rows of integer and text fields in VipinfoData and lists them in VipinfoDataList. The list
 * is filled from JSON objects or from the buffer VipinfoDataList.Save writes: a 4-byte count
 * followed by each row's fields in declaration order.
 */
using System.IO;
[SLua.CustomLuaClass]
public class VipinfoData
{		
	public int vip;
	public string desc;
	public int pay;
	public string item;
	public int originalPrice;
	public int price;
	public int skp;
	public int bmpktime;
	public int zctime;
	
    /// <summary>
    /// Each key must exist. Int casts need integer JSON values and throw InvalidCastException
    /// otherwise, while desc and item take any JSON type through ToString.
    /// </summary>
    [SLua.DoNotToLua]
	public void Load(LitJson.JsonData inputData)
    { 
        vip = (int) inputData["vip"];
        desc = inputData["desc"].ToString();
        pay = (int) inputData["pay"];
        item = inputData["item"].ToString();
        originalPrice = (int) inputData["originalPrice"];
        price = (int) inputData["price"];
        skp = (int) inputData["skp"];
        bmpktime = (int) inputData["bmpktime"];
        zctime = (int) inputData["zctime"];
    }

    /// <summary>
    /// Seven ints and two strings go out in order, so a row with empty desc and item takes 7 × 4 +
    /// 2 = 30 bytes, each empty string being one zero length byte.
    /// </summary>
    [SLua.DoNotToLua]
	public void Save(BinaryWriter stream)
    { 
        stream.Write(vip);
        stream.Write(desc);
        stream.Write(pay);
        stream.Write(item);
        stream.Write(originalPrice);
        stream.Write(price);
        stream.Write(skp);
        stream.Write(bmpktime);
        stream.Write(zctime);
    }

    [SLua.DoNotToLua]
	public void Load(BinaryReader stream)
    { 
        vip = stream.ReadInt32();
        desc = stream.ReadString();
        pay = stream.ReadInt32();
        item = stream.ReadString();
        originalPrice = stream.ReadInt32();
        price = stream.ReadInt32();
        skp = stream.ReadInt32();
        bmpktime = stream.ReadInt32();
        zctime = stream.ReadInt32();
    }
}

public class VipinfoDataList : DataList
{
	public VipinfoData[] datas;

    public VipinfoDataList() {

    }

    public void Load(LitJson.JsonData[] data)
    {
        datas = new VipinfoData[data.Length];
        int i = 0;
        foreach (LitJson.JsonData item in data)
        {
            VipinfoData config = new VipinfoData();
            config.Load(item);
            
            datas[i] = config;

            i++;
        }

    }
    
    /// <summary>
    /// Disposing the reader also disposes the MemoryStream. A negative count throws
    /// OverflowException, and a short buffer throws EndOfStreamException.
    /// </summary>
    public void LoadByBuff(byte[] buf)
	{
		 using (MemoryStream ms = new MemoryStream(buf))
            {
                using (BinaryReader br = new BinaryReader(ms))
                {
                    int num = br.ReadInt32();

                    datas = new VipinfoData[num];

                    for (int i = 0; i < num; i++)
                    {
                        VipinfoData config = new VipinfoData();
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

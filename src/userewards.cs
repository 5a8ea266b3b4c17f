 
/*
 * Reads rows with integer and text fields into UserewardData and lists them in UserewardDataList,
 * from JSON objects or from the buffer UserewardDataList.Save writes. That buffer is a 4-byte row
 * count followed by each row's fields in declaration order with no names or tags, so
 * UserewardData.Save and its BinaryReader Load must keep the same order and types.
 */
using System.IO;
[SLua.CustomLuaClass]
public class UserewardData
{		
	public int id;
	public string name;
	public string infor;
	public int type;
	public int price;
	public string icon;
	public string normaldrop;
	public string firstdrop;
	public string seconddrop;
	public string tendrop;
	public int freeCD;
	
    /// <summary>
    /// The int casts throw InvalidCastException unless the JSON value holds an integer. The icon
    /// and drop fields are text and go through ToString, which accepts any JSON type.
    /// </summary>
    [SLua.DoNotToLua]
	public void Load(LitJson.JsonData inputData)
    { 
        id = (int) inputData["id"];
        name = inputData["name"].ToString();
        infor = inputData["infor"].ToString();
        type = (int) inputData["type"];
        price = (int) inputData["price"];
        icon = inputData["icon"].ToString();
        normaldrop = inputData["normaldrop"].ToString();
        firstdrop = inputData["firstdrop"].ToString();
        seconddrop = inputData["seconddrop"].ToString();
        tendrop = inputData["tendrop"].ToString();
        freeCD = (int) inputData["freeCD"];
    }

    [SLua.DoNotToLua]
	public void Save(BinaryWriter stream)
    { 
        stream.Write(id);
        stream.Write(name);
        stream.Write(infor);
        stream.Write(type);
        stream.Write(price);
        stream.Write(icon);
        stream.Write(normaldrop);
        stream.Write(firstdrop);
        stream.Write(seconddrop);
        stream.Write(tendrop);
        stream.Write(freeCD);
    }

    /// <summary>
    /// Reads a string where Save wrote a string and an int where it wrote an int. Swapping any two
    /// lines would shift every later field and every later row.
    /// </summary>
    [SLua.DoNotToLua]
	public void Load(BinaryReader stream)
    { 
        id = stream.ReadInt32();
        name = stream.ReadString();
        infor = stream.ReadString();
        type = stream.ReadInt32();
        price = stream.ReadInt32();
        icon = stream.ReadString();
        normaldrop = stream.ReadString();
        firstdrop = stream.ReadString();
        seconddrop = stream.ReadString();
        tendrop = stream.ReadString();
        freeCD = stream.ReadInt32();
    }
}

public class UserewardDataList : DataList
{
	public UserewardData[] datas;

    public UserewardDataList() {

    }

    public void Load(LitJson.JsonData[] data)
    {
        datas = new UserewardData[data.Length];
        int i = 0;
        foreach (LitJson.JsonData item in data)
        {
            UserewardData config = new UserewardData();
            config.Load(item);
            
            datas[i] = config;

            i++;
        }

    }
    
    /// <summary>
    /// A negative count throws OverflowException at the allocation, and bytes beyond the last row
    /// are left unread.
    /// </summary>
    public void LoadByBuff(byte[] buf)
	{
		 using (MemoryStream ms = new MemoryStream(buf))
            {
                using (BinaryReader br = new BinaryReader(ms))
                {
                    int num = br.ReadInt32();

                    datas = new UserewardData[num];

                    for (int i = 0; i < num; i++)
                    {
                        UserewardData config = new UserewardData();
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

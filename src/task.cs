 
/*
 * Reads task rows into TaskData and lists them in TaskDataList, from JSON objects or from the
 * binary buffer TaskDataList.Save produces. Each row is written as its fields in declaration
 * order, integers as 4 bytes and strings as length-prefixed UTF-8. The BinaryReader Load reads
 * them back in the same order, so the two binary methods and the JSON Load must change together.
 */
using System.IO;
[SLua.CustomLuaClass]
public class TaskData
{		
	public int id;
	/// <summary>
	/// The string fields start as "", so a TaskData saved without any Load writes empty strings
	/// instead of failing, since BinaryWriter.Write(string) throws ArgumentNullException on null.
	/// </summary>
	public string taskname = "";
	public string taskinfor = "";
	public int showlv;
	public int method;
	public int tasklv;
	public int firstid;
	public int nextid;
	/// <summary>
	/// Starts at 1 rather than 0 on a new object; both Load methods overwrite it.
	/// </summary>
	public int main = 1;
	public int type;
	public int target;
	public int gamecoin;
	public int teamexp;
	public int crystal;
	public string cardid = "";
	public int icon;
	public int addexp;
	public int pvetimes;
	public string go = "";
	
    /// <summary>
    /// A missing key throws KeyNotFoundException. Each int cast needs an integer JSON value and
    /// throws InvalidCastException on any other type, while the text fields take any type through
    /// ToString.
    /// </summary>
    [SLua.DoNotToLua]
	public void Load(LitJson.JsonData inputData)
    { 
        id = (int) inputData["id"];
        taskname = inputData["taskname"].ToString();
        taskinfor = inputData["taskinfor"].ToString();
        showlv = (int) inputData["showlv"];
        method = (int) inputData["method"];
        tasklv = (int) inputData["tasklv"];
        firstid = (int) inputData["firstid"];
        nextid = (int) inputData["nextid"];
        main = (int) inputData["main"];
        type = (int) inputData["type"];
        target = (int) inputData["target"];
        gamecoin = (int) inputData["gamecoin"];
        teamexp = (int) inputData["teamexp"];
        crystal = (int) inputData["crystal"];
        cardid = inputData["cardid"].ToString();
        icon = (int) inputData["icon"];
        addexp = (int) inputData["addexp"];
        pvetimes = (int) inputData["pvetimes"];
        go = inputData["go"].ToString();
    }

    [SLua.DoNotToLua]
	public void Save(BinaryWriter stream)
    { 
        stream.Write(id);
        stream.Write(taskname);
        stream.Write(taskinfor);
        stream.Write(showlv);
        stream.Write(method);
        stream.Write(tasklv);
        stream.Write(firstid);
        stream.Write(nextid);
        stream.Write(main);
        stream.Write(type);
        stream.Write(target);
        stream.Write(gamecoin);
        stream.Write(teamexp);
        stream.Write(crystal);
        stream.Write(cardid);
        stream.Write(icon);
        stream.Write(addexp);
        stream.Write(pvetimes);
        stream.Write(go);
    }

    [SLua.DoNotToLua]
	public void Load(BinaryReader stream)
    { 
        id = stream.ReadInt32();
        taskname = stream.ReadString();
        taskinfor = stream.ReadString();
        showlv = stream.ReadInt32();
        method = stream.ReadInt32();
        tasklv = stream.ReadInt32();
        firstid = stream.ReadInt32();
        nextid = stream.ReadInt32();
        main = stream.ReadInt32();
        type = stream.ReadInt32();
        target = stream.ReadInt32();
        gamecoin = stream.ReadInt32();
        teamexp = stream.ReadInt32();
        crystal = stream.ReadInt32();
        cardid = stream.ReadString();
        icon = stream.ReadInt32();
        addexp = stream.ReadInt32();
        pvetimes = stream.ReadInt32();
        go = stream.ReadString();
    }
}

public class TaskDataList : DataList
{
	public TaskData[] datas;

    public TaskDataList() {

    }

    public void Load(LitJson.JsonData[] data)
    {
        datas = new TaskData[data.Length];
        int i = 0;
        foreach (LitJson.JsonData item in data)
        {
            TaskData config = new TaskData();
            config.Load(item);
            
            datas[i] = config;

            i++;
        }

    }
    
    /// <summary>
    /// Reads the 4-byte count, then that many rows. A negative count throws OverflowException at
    /// the allocation, and a short buffer throws EndOfStreamException.
    /// </summary>
    public void LoadByBuff(byte[] buf)
	{
		 using (MemoryStream ms = new MemoryStream(buf))
            {
                using (BinaryReader br = new BinaryReader(ms))
                {
                    int num = br.ReadInt32();

                    datas = new TaskData[num];

                    for (int i = 0; i < num; i++)
                    {
                        TaskData config = new TaskData();
                        config.Load( br);
                        datas[i] = config;
                    } 
                }
            }
 
	}

	/// <summary>
	/// datas must already be filled. The count goes out first so LoadByBuff can size its array.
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

 
/*
 * Holds rows of one grade value with three integer fields and lists them in SkillgradeDataList.
 * Rows load from JSON objects or from the binary buffer that SkillgradeDataList.Save produces: a
 * 4-byte count, then four 4-byte integers per row in field order.
 */
using System.IO;
[SLua.CustomLuaClass]
public class SkillgradeData
{		
	public int grade;
	public int skill1;
	public int skill2;
	public int skill3;
	
    [SLua.DoNotToLua]
	public void Load(LitJson.JsonData inputData)
    { 
        grade = (int) inputData["grade"];
        skill1 = (int) inputData["skill1"];
        skill2 = (int) inputData["skill2"];
        skill3 = (int) inputData["skill3"];
    }

    [SLua.DoNotToLua]
	public void Save(BinaryWriter stream)
    { 
        stream.Write(grade);
        stream.Write(skill1);
        stream.Write(skill2);
        stream.Write(skill3);
    }

    [SLua.DoNotToLua]
	public void Load(BinaryReader stream)
    { 
        grade = stream.ReadInt32();
        skill1 = stream.ReadInt32();
        skill2 = stream.ReadInt32();
        skill3 = stream.ReadInt32();
    }
}

public class SkillgradeDataList : DataList
{
	public SkillgradeData[] datas;

    public SkillgradeDataList() {

    }

    public void Load(LitJson.JsonData[] data)
    {
        datas = new SkillgradeData[data.Length];
        int i = 0;
        foreach (LitJson.JsonData item in data)
        {
            SkillgradeData config = new SkillgradeData();
            config.Load(item);
            
            datas[i] = config;

            i++;
        }

    }
    
    /// <summary>
    /// Each row is 16 bytes, so a buffer for 3 rows is 4 + 3 × 16 = 52 bytes. A negative count
    /// makes the array allocation throw, and a short buffer makes ReadInt32 throw
    /// EndOfStreamException.
    /// </summary>
    public void LoadByBuff(byte[] buf)
	{
		 using (MemoryStream ms = new MemoryStream(buf))
            {
                using (BinaryReader br = new BinaryReader(ms))
                {
                    int num = br.ReadInt32();

                    datas = new SkillgradeData[num];

                    for (int i = 0; i < num; i++)
                    {
                        SkillgradeData config = new SkillgradeData();
                        config.Load( br);
                        datas[i] = config;
                    } 
                }
            }
 
	}

	/// <summary>
	/// Needs datas to be set by Load or LoadByBuff first.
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

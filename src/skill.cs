 
/*
 * Turns skill rows into SkillData objects and collects them in SkillDataList. Each row comes
 * either from a parsed JSON object or from a binary buffer. SkillDataList.Save writes a row count
 * followed by each record's Save output, and LoadByBuff reads that exact layout back. The binary
 * form has no field names or tags, so SkillData.Save and SkillData.Load(BinaryReader) must list
 * fields in the same order with the same types, and a field added to one must be added to the
 * other and to the JSON Load.
 */
using System.IO;
using System;


public class SkillData
{		
	public int ID;
	public int icon;
	public int quality;
	public int LV;
	public string Name;
	public string Type;
	public string Content;
	public string Desc;
	public string LvupTipsInfo;
	public string Func;
	public int Range;
	public int MaxNum;
	public int AtkC;
	public int Shake;
	public float CRI;
	public int AttriType;
	public int DamageType;
	public string Damage;
	public float GrowDamage;
	public string Tdam;
	public float Tgdam;
	public string DamageTran;
	public string SingEffect;
	public string SingAnim;
	public float SingTime;
	public string SingSound;
	public string FireSound;
	public string FireEffect;
	public string FireAnim;
	public string KeepEffect;
	public string KeepAnim;
	public float KeepTime;
	public float Time;
	public string Camera;
	public string Buff;
	public string Tbuff;
	public int Tskill;
	public string FireBone;
	public string BulletModel;
	public string BulletSpeed;
	public float BulletRadius;
	public string HitEffect;
	public string HitSelfEffect;
	public string HitAnim;
	public string HitTime;
	public string HitSound;
	public int SelfAnger;
	public int HitAnger;
	public int Guide;
	public float FightParameter;
	public int BattleValue;
	
    /// <summary>
    /// Reads every field by its exact key, and a missing key throws KeyNotFoundException. The int
    /// casts need an integer JSON value, and the (float)(double) casts need a floating one, because
    /// LitJson's explicit conversions throw InvalidCastException on any other type. For example,
    /// CRI written as 5 parses as an integer and fails the double cast, while 5.0 succeeds.
    /// </summary>
    [SLua.DoNotToLua]
	public void Load(LitJson.JsonData inputData)
    { 
        ID = (int) inputData["ID"];
        icon = (int) inputData["icon"];
        quality = (int) inputData["quality"];
        LV = (int) inputData["LV"];
        // ToString turns any JSON value into text, so a string field also accepts a number; a JSON
        // string yields its content without quotes.
        Name = inputData["Name"].ToString();
        Type = inputData["Type"].ToString();
        Content = inputData["Content"].ToString();
        Desc = inputData["Desc"].ToString();
        LvupTipsInfo = inputData["LvupTipsInfo"].ToString();
        Func = inputData["Func"].ToString();
        Range = (int) inputData["Range"];
        MaxNum = (int) inputData["MaxNum"];
        AtkC = (int) inputData["AtkC"];
        Shake = (int) inputData["Shake"];
        // The JSON double is narrowed to float here, so 0.1 is held as the nearest float, about
        // 0.100000001. The binary Save and Load keep that float value exactly.
        CRI = (float)(double) inputData["CRI"];
        AttriType = (int) inputData["AttriType"];
        DamageType = (int) inputData["DamageType"];
        Damage = inputData["Damage"].ToString();
        GrowDamage = (float)(double) inputData["GrowDamage"];
        Tdam = inputData["Tdam"].ToString();
        Tgdam = (float)(double) inputData["Tgdam"];
        DamageTran = inputData["DamageTran"].ToString();
        SingEffect = inputData["SingEffect"].ToString();
        SingAnim = inputData["SingAnim"].ToString();
        SingTime = (float)(double) inputData["SingTime"];
        SingSound = inputData["SingSound"].ToString();
        FireSound = inputData["FireSound"].ToString();
        FireEffect = inputData["FireEffect"].ToString();
        FireAnim = inputData["FireAnim"].ToString();
        KeepEffect = inputData["KeepEffect"].ToString();
        KeepAnim = inputData["KeepAnim"].ToString();
        KeepTime = (float)(double) inputData["KeepTime"];
        Time = (float)(double) inputData["Time"];
        Camera = inputData["Camera"].ToString();
        Buff = inputData["Buff"].ToString();
        Tbuff = inputData["Tbuff"].ToString();
        Tskill = (int) inputData["Tskill"];
        FireBone = inputData["FireBone"].ToString();
        BulletModel = inputData["BulletModel"].ToString();
        BulletSpeed = inputData["BulletSpeed"].ToString();
        BulletRadius = (float)(double) inputData["BulletRadius"];
        HitEffect = inputData["HitEffect"].ToString();
        HitSelfEffect = inputData["HitSelfEffect"].ToString();
        HitAnim = inputData["HitAnim"].ToString();
        HitTime = inputData["HitTime"].ToString();
        HitSound = inputData["HitSound"].ToString();
        SelfAnger = (int) inputData["SelfAnger"];
        HitAnger = (int) inputData["HitAnger"];
        Guide = (int) inputData["Guide"];
        FightParameter = (float)(double) inputData["FightParameter"];
        BattleValue = (int) inputData["BattleValue"];
    }

    /// <summary>
    /// Writes fields in declaration order: ints and floats as 4 bytes each, and strings as a length
    /// prefix plus UTF-8 bytes. BinaryWriter.Write(string) throws ArgumentNullException on null, so
    /// every string field must be set first, as the JSON Load does.
    /// </summary>
    [SLua.DoNotToLua]
	public void Save(BinaryWriter stream)
    { 
        stream.Write(ID);
        stream.Write(icon);
        stream.Write(quality);
        stream.Write(LV);
        stream.Write(Name);
        stream.Write(Type);
        stream.Write(Content);
        stream.Write(Desc);
        stream.Write(LvupTipsInfo);
        stream.Write(Func);
        stream.Write(Range);
        stream.Write(MaxNum);
        stream.Write(AtkC);
        stream.Write(Shake);
        stream.Write(CRI);
        stream.Write(AttriType);
        stream.Write(DamageType);
        stream.Write(Damage);
        stream.Write(GrowDamage);
        stream.Write(Tdam);
        stream.Write(Tgdam);
        stream.Write(DamageTran);
        stream.Write(SingEffect);
        stream.Write(SingAnim);
        stream.Write(SingTime);
        stream.Write(SingSound);
        stream.Write(FireSound);
        stream.Write(FireEffect);
        stream.Write(FireAnim);
        stream.Write(KeepEffect);
        stream.Write(KeepAnim);
        stream.Write(KeepTime);
        stream.Write(Time);
        stream.Write(Camera);
        stream.Write(Buff);
        stream.Write(Tbuff);
        stream.Write(Tskill);
        stream.Write(FireBone);
        stream.Write(BulletModel);
        stream.Write(BulletSpeed);
        stream.Write(BulletRadius);
        stream.Write(HitEffect);
        stream.Write(HitSelfEffect);
        stream.Write(HitAnim);
        stream.Write(HitTime);
        stream.Write(HitSound);
        stream.Write(SelfAnger);
        stream.Write(HitAnger);
        stream.Write(Guide);
        stream.Write(FightParameter);
        stream.Write(BattleValue);
    }

    /// <summary>
    /// Mirrors Save field by field. Reading a string where Save wrote an int, or the reverse,
    /// misaligns every later field and every later record in the buffer.
    /// </summary>
    [SLua.DoNotToLua]
	public void Load(BinaryReader stream)
    { 
        ID = stream.ReadInt32();
        icon = stream.ReadInt32();
        quality = stream.ReadInt32();
        LV = stream.ReadInt32();
        Name = stream.ReadString();
        Type = stream.ReadString();
        Content = stream.ReadString();
        Desc = stream.ReadString();
        LvupTipsInfo = stream.ReadString();
        Func = stream.ReadString();
        Range = stream.ReadInt32();
        MaxNum = stream.ReadInt32();
        AtkC = stream.ReadInt32();
        Shake = stream.ReadInt32();
        CRI = stream.ReadSingle();
        AttriType = stream.ReadInt32();
        DamageType = stream.ReadInt32();
        Damage = stream.ReadString();
        GrowDamage = stream.ReadSingle();
        Tdam = stream.ReadString();
        Tgdam = stream.ReadSingle();
        DamageTran = stream.ReadString();
        SingEffect = stream.ReadString();
        SingAnim = stream.ReadString();
        SingTime = stream.ReadSingle();
        SingSound = stream.ReadString();
        FireSound = stream.ReadString();
        FireEffect = stream.ReadString();
        FireAnim = stream.ReadString();
        KeepEffect = stream.ReadString();
        KeepAnim = stream.ReadString();
        KeepTime = stream.ReadSingle();
        Time = stream.ReadSingle();
        Camera = stream.ReadString();
        Buff = stream.ReadString();
        Tbuff = stream.ReadString();
        Tskill = stream.ReadInt32();
        FireBone = stream.ReadString();
        BulletModel = stream.ReadString();
        BulletSpeed = stream.ReadString();
        BulletRadius = stream.ReadSingle();
        HitEffect = stream.ReadString();
        HitSelfEffect = stream.ReadString();
        HitAnim = stream.ReadString();
        HitTime = stream.ReadString();
        HitSound = stream.ReadString();
        SelfAnger = stream.ReadInt32();
        HitAnger = stream.ReadInt32();
        Guide = stream.ReadInt32();
        FightParameter = stream.ReadSingle();
        BattleValue = stream.ReadInt32();
    }
}

public class SkillDataList : DataList
{
	/// <summary>
	/// Filled by either Load or LoadByBuff, each of which replaces the whole array. Save reads its
	/// Length, so one of them must run first.
	/// </summary>
	public SkillData[] datas;

    public SkillDataList() {

    }

    /// <summary>
    /// Sizes the array to the input length and fills it in input order, so datas[i] is the i-th
    /// JSON object. The separate counter tracks the slot because foreach gives no index.
    /// </summary>
    public void Load(LitJson.JsonData[] data)
    {
        datas = new SkillData[data.Length];
        int i = 0;
        foreach (LitJson.JsonData item in data)
        {
            SkillData config = new SkillData();
            config.Load(item);
            
            datas[i] = config;

            i++;
        }

    }
    
    /// <summary>
    /// Expects the layout Save writes: a 4-byte record count, then that many records back to back.
    /// A count of 2 means two SkillData.Load calls on the same reader, the second starting where
    /// the first stopped. A negative count makes the array allocation throw OverflowException, a
    /// buffer shorter than the count implies throws EndOfStreamException, and bytes after the last
    /// record are left unread.
    /// </summary>
    public void LoadByBuff(byte[] buf)
	{
		 using (MemoryStream ms = new MemoryStream(buf))
            {
                using (BinaryReader br = new BinaryReader(ms))
                {
                    int num = br.ReadInt32();

                    datas = new SkillData[num];

                    for (int i = 0; i < num; i++)
                    {
                        SkillData config = new SkillData();
                        config.Load( br);
                        datas[i] = config;
                    } 
                }
            }
 
	}

	/// <summary>
	/// Writes the count before the records so LoadByBuff knows how many to read. The writer is
	/// neither flushed nor closed here, so the caller owns it.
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

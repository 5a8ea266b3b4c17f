/*
 * Holds one VIP-table row: daily caps as integers and purchase settings as text. It converts that
 * row from a LitJson row, to a BinaryWriter and from a BinaryReader. AboutvipDataList builds the
 * whole table from parsed JSON rows or from a byte buffer holding a record count and then each
 * record in Save's field order. The buffer carries no field names, so the binary writer and reader
 * must list the fields in the same order.
 */
using System.IO;
using LitJson;
using SLua;

/// <summary>
/// CustomLuaClass exports the class to Lua through SLua, and the DoNotToLua loaders below stay on
/// the C# side.
/// </summary>
[CustomLuaClass]
public class AboutvipData
{		//vip等级
	public int vip;//vip等级
	public int powerLimit;//体力上限
	/// <summary>
	/// Kept as raw text. VipBuyInfoData reads this same key from JSON rows and parses the text as
	/// an array whose first two integers form a key-value pair.
	/// </summary>
	public string buyPower;//购买体力
	public int arenaLimit;//竞技场每日次数上限
	public string buyArena;//购买竞技场次数
	public int robLimit;//偷玩家每日次数上限
	public string buyRob;//购买偷玩家次数
	public int resetPve;//重置pve每日次数上限
	public string buyResetPve;//购买重置pve次数
	public int resetfuben;//重置副本每日次数上限
	public string buyResetfuben;//购买重置副本次数
	public int pveTimes;//pvp每日可进3星次数
	public int resetskp;//觉醒技能点每日购买上限
	public string buyskp;//购买觉醒技能点次数
	public int resetJJC;//竞技场重置cd每日次数上限
	public string buyResetJJC;//购买竞技场重置cd
	
	public AboutvipData()
	{
	}
	[DoNotToLua]
	public void Load(JsonData inputData)
	{
		// Every key must be present, and those cast to int must hold integers, or the lookup or
		// cast throws. ToString on the text fields also accepts numbers and keeps their text form.
		vip = (int)inputData["vip"];//vip等级
		powerLimit = (int)inputData["powerLimit"];//体力上限
		buyPower = inputData["buyPower"].ToString();//购买体力
		arenaLimit = (int)inputData["arenaLimit"];//竞技场每日次数上限
		buyArena = inputData["buyArena"].ToString();//购买竞技场次数
		robLimit = (int)inputData["robLimit"];//偷玩家每日次数上限
		buyRob = inputData["buyRob"].ToString();//购买偷玩家次数
		resetPve = (int)inputData["resetPve"];//重置pve每日次数上限
		buyResetPve = inputData["buyResetPve"].ToString();//购买重置pve次数
		resetfuben = (int)inputData["resetfuben"];//重置副本每日次数上限
		buyResetfuben = inputData["buyResetfuben"].ToString();//购买重置副本次数
		pveTimes = (int)inputData["pveTimes"];//pvp每日可进3星次数
		resetskp = (int)inputData["resetskp"];//觉醒技能点每日购买上限
		buyskp = inputData["buyskp"].ToString();//购买觉醒技能点次数
		resetJJC = (int)inputData["resetJJC"];//竞技场重置cd每日次数上限
		buyResetJJC = inputData["buyResetJJC"].ToString();//购买竞技场重置cd
		
	}
	[DoNotToLua]
	public void Save(BinaryWriter stream)
	{
		// Field order here is the binary layout: nine four-byte ints and seven length-prefixed
		// strings per record. With each text field set to "[1,20]", a record takes 36 + 7×7 = 85
		// bytes. A null string makes Write throw.
		stream.Write(vip);//vip等级
		stream.Write(powerLimit);//体力上限
		stream.Write(buyPower);//购买体力
		stream.Write(arenaLimit);//竞技场每日次数上限
		stream.Write(buyArena);//购买竞技场次数
		stream.Write(robLimit);//偷玩家每日次数上限
		stream.Write(buyRob);//购买偷玩家次数
		stream.Write(resetPve);//重置pve每日次数上限
		stream.Write(buyResetPve);//购买重置pve次数
		stream.Write(resetfuben);//重置副本每日次数上限
		stream.Write(buyResetfuben);//购买重置副本次数
		stream.Write(pveTimes);//pvp每日可进3星次数
		stream.Write(resetskp);//觉醒技能点每日购买上限
		stream.Write(buyskp);//购买觉醒技能点次数
		stream.Write(resetJJC);//竞技场重置cd每日次数上限
		stream.Write(buyResetJJC);//购买竞技场重置cd
		
	}
	[DoNotToLua]
	public void Load(BinaryReader stream)
	{
		// Reads back in exactly Save's order. Reordering either side shifts every later field.
		vip = stream.ReadInt32();//vip等级
		powerLimit = stream.ReadInt32();//体力上限
		buyPower = stream.ReadString();//购买体力
		arenaLimit = stream.ReadInt32();//竞技场每日次数上限
		buyArena = stream.ReadString();//购买竞技场次数
		robLimit = stream.ReadInt32();//偷玩家每日次数上限
		buyRob = stream.ReadString();//购买偷玩家次数
		resetPve = stream.ReadInt32();//重置pve每日次数上限
		buyResetPve = stream.ReadString();//购买重置pve次数
		resetfuben = stream.ReadInt32();//重置副本每日次数上限
		buyResetfuben = stream.ReadString();//购买重置副本次数
		pveTimes = stream.ReadInt32();//pvp每日可进3星次数
		resetskp = stream.ReadInt32();//觉醒技能点每日购买上限
		buyskp = stream.ReadString();//购买觉醒技能点次数
		resetJJC = stream.ReadInt32();//竞技场重置cd每日次数上限
		buyResetJJC = stream.ReadString();//购买竞技场重置cd
		
	}
	
}

public class AboutvipDataList : DataList
{
	public AboutvipData[] datas;

	public AboutvipDataList() { }

	public void Load(JsonData[] data)
	{
		datas = new AboutvipData[data.Length];
		for (int i = 0; i < data.Length; i++)
		{
			JsonData item = (JsonData)data[i];
			AboutvipData info = new AboutvipData();
			info.Load(item);
			datas[i] = info;
		}
	}
	
	public void LoadByBuff(byte[] buf)
	{
		using (MemoryStream ms = new MemoryStream(buf))
		using (BinaryReader br = new BinaryReader(ms))
		{
			// The leading count sizes the array. An empty buffer throws at this read, and a count
			// of zero gives an empty table.
			int length = br.ReadInt32();
			datas = new AboutvipData[length];
			for (int i = 0; i < length; i++)
			{
				AboutvipData info = new AboutvipData();
				info.Load(br);
				datas[i] = info;
			}
		}
	}
	
	public void Save(BinaryWriter bw)
	{
		bw.Write(datas.Length);
		foreach (var info in datas)
			info.Save(bw);
	}
}

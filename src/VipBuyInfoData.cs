/*
 * Turns the VIP table's JSON rows into per-level cap lists and purchase-price maps, held in one
 * shared instance. InitFromJson keeps the rows, clears the collections, and for each row appends
 * its caps to lists indexed by row position. It also parses each purchase field's text into a
 * key-value pair, stored by the row's vip value or by the pair's first number. Getters read caps
 * by level and prices by use count, GetNext helpers search for the next level whose cap rises, and
 * ReNewInfo rebuilds the instance from the stored rows.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

/// <summary>
/// The cap lists below hold one entry per row in row order and are read back by index as the VIP
/// level. Rows must therefore arrive sorted from level 0 upward, with no gaps.
/// </summary>
public class VipBuyInfoData {
	/// <summary>
	/// The rows last accepted by InitFromJson, kept so ReNewInfo can rebuild from them.
	/// </summary>
	JsonData[] InitData;
	public int MaxVipLv = 15;//vip最大等级限制
	//-----------------------------------
	List<int> powerLimit = new List<int>();
	//购买体力的key-vlaue
	Dictionary<int,ArrayData> buyPower = new Dictionary<int, ArrayData>();
	//-----------------------------------
	//竞技场可购买最大参加次数
	List<int> arenaLimit = new List<int>();
	//购买竞技场的key-value
	Dictionary<int,ArrayData> buyArena = new Dictionary<int, ArrayData>();
	//-----------------------------------
	//竞技场重置cd的每天最大参加次数
	List<int> arenaResetTimeLimit = new List<int>();
	//购买竞技场的cd key-value
	Dictionary<int,ArrayData> buyArenaResetTimeLimit = new Dictionary<int, ArrayData>();
	//-----------------------------------
	//偷取的次数
	List<int> robLimit = new List<int>();
	//购买偷取的key-value
	Dictionary<int,ArrayData> buyRob = new Dictionary<int, ArrayData>();
	//-----------------------------------
	//重置pve次数
	List<int> resetPve = new List<int>();
	//重置pve的key-value
	Dictionary<int,ArrayData> buyResetPve = new Dictionary<int, ArrayData>();
	//-----------------------------------
	List<int> resetfuben = new List<int>();
	//重置副本的key-value
	Dictionary<int,ArrayData> buyResetfuben = new Dictionary<int, ArrayData>();
	//-----------------------------------
	List<int> resetSkillPoint = new List<int>();
	Dictionary<int,ArrayData> buyResetSkillPoint = new Dictionary<int, ArrayData>();
	//-----------------------------------
	//购买三星pve可以进入的三星战斗次数
	List<int> pvpItems = new List<int>();
	//-----------------------------------
	//======单例========
	VipBuyInfoData(){}
	VipBuyInfoData(VipBuyInfoData obj){}
	/// <summary>
	/// Null until Init or GetInstance runs, and shared by all the static entry points.
	/// </summary>
	static VipBuyInfoData _instance = null;
	
	public static void Init(){
		_instance = new VipBuyInfoData();
	}
	
	public static VipBuyInfoData GetInstance(){
		if(_instance == null)
		{
			_instance = new VipBuyInfoData();
			return _instance;
		}
		return _instance;
	}
	/// <summary>
	/// Reads _instance directly, so Init or GetInstance must have run first. If no rows were ever
	/// accepted, InitFromJson(null) returns false and the new instance stays empty.
	/// </summary>
	public static void ReNewInfo(){
		JsonData[] data = _instance.InitData;
		_instance = new VipBuyInfoData();
		_instance.InitFromJson(data);
	}
	/// <summary>
	/// Holds the first two integers of a purchase array: [3,50] gives key 3 and value 50.
	/// </summary>
	struct ArrayData{
		public int key;
		public int value;
	}
	//清空数据
	public void ClearAll(){
		powerLimit.Clear();
		arenaLimit.Clear();
		robLimit.Clear();
		resetPve.Clear();
		resetfuben.Clear();
		resetSkillPoint.Clear();
		arenaResetTimeLimit.Clear();
		pvpItems.Clear();
		
		buyPower.Clear();
		buyArena.Clear();
		buyRob.Clear();
		buyResetPve.Clear();
		buyResetfuben.Clear();
	}
	
	public bool InitFromJson(JsonData[] jsd){
		// Null or empty input returns false before anything is cleared or stored, so earlier data
		// survives.
		if(jsd == null || jsd.Length == 0){return false;}
		InitData = jsd;
		
		//开始加载
		ClearAll();
		foreach(JsonData onejsd in jsd){
			//加载体力
			ParseJsonData(ref powerLimit,ref buyPower,"powerLimit","buyPower",onejsd);
			//加载竞技场
			ParseJsonData(ref arenaLimit,ref buyArena,"arenaLimit","buyArena",onejsd);
			//偷取
			ParseJsonDataNew(ref robLimit,ref buyRob,"robLimit","buyRob",onejsd);
			//重置pve
			ParseJsonData(ref resetPve,ref buyResetPve,"resetPve","buyResetPve",onejsd);
			//重置副本
			ParseJsonDataNew(ref resetfuben,ref buyResetfuben,"resetfuben","buyResetfuben",onejsd);
			//重置技能点
			ParseJsonData(ref resetSkillPoint,ref buyResetSkillPoint,"resetskp","buyskp",onejsd);
			//竞技场重置cd
			ParseJsonData(ref arenaResetTimeLimit,ref buyArenaResetTimeLimit,"resetJJC","buyResetJJC",onejsd);
			//三星pve加载	
			pvpItems.Add((int)onejsd["pveTimes"]);
		}
		//成功初始化
		return true;
	}
	//解析最大上限不同购买不同的一组数据
	void ParseJsonData(ref List<int> list,ref Dictionary<int,ArrayData> dic, string listKeyWord, string dicKeyWord, JsonData cell){
		list.Add((int)cell[listKeyWord]);
		JsonData json = cell[dicKeyWord];
		// The cell's text is parsed again as a JSON array, and its first two elements must be
		// integers.
		JsonData[] jsonObjs = JsonMapper.ToObject<JsonData[]>(json.ToString());
		if(jsonObjs == null){
			Debug.LogError(dicKeyWord + " Is No Array!");
		}
		ArrayData buydata;
		buydata.key = (int)jsonObjs[0];
		buydata.value = (int)jsonObjs[1];
		// This map is keyed by the row's vip value, so a repeated vip value makes Dictionary.Add
		// throw ArgumentException.
		dic.Add((int)cell["vip"],buydata);
	}
	//解析可递进的消耗的一组数据
	void ParseJsonDataNew(ref List<int> list,ref Dictionary<int,ArrayData> dic, string listKeyWord, string dicKeyWord, JsonData cell){
		list.Add((int)cell[listKeyWord]);
		JsonData json = cell[dicKeyWord];
		JsonData[] jsonObjs = JsonMapper.ToObject<JsonData[]>(json.ToString());
		if(jsonObjs == null){
			Debug.LogError(dicKeyWord + " Is No Array!");
		}
		ArrayData buydata;
		buydata.key = (int)jsonObjs[0];
		buydata.value = (int)jsonObjs[1];
		// Keyed by the array's first number instead of vip, and only the first row with that
		// number is kept. Rows reading [1,20] and [1,30] keep price 20.
		if(!dic.ContainsKey(buydata.key)){
			dic.Add(buydata.key,buydata);
		}
	}
	//获取体力加成上限
	public int GetPowerLimitByVipLv(int viplv){
		// Levels above the row count or below zero give 0. Level MaxVipLv takes the last entry,
		// and any other level indexes directly. With 20 rows, level 15 returns row 19's cap. With
		// 10 rows, it returns 0.
		if(viplv > powerLimit.Count || viplv < 0){return 0;}
		if(viplv == MaxVipLv){
			return powerLimit[powerLimit.Count -1 ];
		}
		return powerLimit[viplv];
	}
	
	//---------边界条件判断一个 活动的vip等级
	public int GetNextSkillVipLvByCurrVipLv(int vipLv){
		return GetNextLimitVipLvByCurrVipLv(resetSkillPoint,vipLv);
	}
	//获取当前觉醒体力时增加体力购买
	public int GetNextPowerVipLvByCurrVipLv(int vipLv){
		return GetNextLimitVipLvByCurrVipLv(powerLimit,vipLv);
	}
	
	//获取当前能偷蛋VIP获取
	public int GetNextRobEggVipLvByCurrVipLv(int vipLv){
		return GetNextLimitVipLvByCurrVipLv(robLimit,vipLv);
	}
	//获取当前指定VIP最大竞技场参加次数
	public int GetNextArenaVipLvByCurrVipLv(int vipLv){
		return GetNextLimitVipLvByCurrVipLv(arenaLimit,vipLv);
	}
	//获取当前指定VIP最大竞技场参加CD重置次数
	public int GetNextArenaResetTimeVipLvByCurrVipLv(int vipLv){
		return GetNextLimitVipLvByCurrVipLv(arenaResetTimeLimit,vipLv);
	}
	//获取当前指定VIP最大PVE次数
	public int GetNextResetPveVipLvByCurrVipLv(int vipLv){
		return GetNextLimitVipLvByCurrVipLv(resetPve,vipLv);
	}
	//获取当前指定VIP最大副本次数
	public int GetNextResetfubenVipLvByCurrVipLv(int vipLv){
		return GetNextLimitVipLvByCurrVipLv(resetfuben,vipLv);
	}
	//---------
	
	//获取当前vip下个等级可触发的最大次数
	int GetNextLimitVipLvByCurrVipLv(List<int> list,int viplv){
		// With caps [2,2,3,3,5], level 1 returns 2, the first index whose cap exceeds 2. Level 4,
		// the last index, returns the cap 5 itself. A level with no higher cap after it returns 0.
		if(viplv > list.Count || viplv < 0){return 0;}
		if(viplv == list.Count -1 ){
			return list[list.Count - 1];
		}
		int currLimit = list[viplv];
		for (int i = viplv + 1; i < list.Count; i++)
		{
			if(currLimit < list[i]){
				return i;
			}
		}
		return 0;
	}
	//根据次数获取可购买体力的价格
	public int GetPowerMoneyByUseCount(int count){
		// buyPower is filled by ParseJsonData, so count is matched against the rows' vip values.
		// An absent key returns 0.
		if(!buyPower.ContainsKey(count)){return 0;}
		return buyPower[count].value;
	}
	//获取竞技次数限制
	public int GetArenaLimitByVipLv(int viplv){
		if(viplv > arenaLimit.Count || viplv < 0){return 0;}
		if(viplv == MaxVipLv){
			return arenaLimit[arenaLimit.Count - 1];
		}
		return arenaLimit[viplv];
	}
	//获取指定VIP下的竞技场重置CD限制时间
	public int GetArenaResetTimeLimitByVipLv(int viplv){
		if(viplv > arenaResetTimeLimit.Count || viplv < 0){return 0;}
		if(viplv == MaxVipLv){
			return arenaResetTimeLimit[arenaLimit.Count - 1];
		}
		return arenaResetTimeLimit[viplv];
	}
	//根据次数获取可购买竞技次数的价格
	public int GetArenaMoneyByUseCount(int count){
		if(!buyArena.ContainsKey(count)){return 0;}
		return buyArena[count].value;
	}
	//根据次数获取可购买竞技场重置CD的价格
	public int GetArenaResetTimeMoneyByUseCount(int count){
		if(!buyArenaResetTimeLimit.ContainsKey(count)){return 0;}
		return buyArenaResetTimeLimit[count].value;
	}
	//获取偷蛋次数限制
	public int GetRobEggLimitByVipLv(int viplv){
		if(viplv > robLimit.Count || viplv < 0){return 0;}
		if(viplv == MaxVipLv){
			return robLimit[robLimit.Count - 1];
		}
		return robLimit[viplv];
	}
	//根据次数获取可购买偷蛋次数的价格
	public int GetRobEggMoneyByUseCount(int count){
		// count is the number already bought, so this looks up entry count + 1. With entries
		// [1,20] and [2,40], count 1 returns 40.
		if(!buyRob.ContainsKey(count + 1)){return 0;}
		return buyRob[count + 1].value;
	}
	//获取重置pve次数限制
	public int GetResetPveLimitByVipLv(int viplv){
		if(viplv > resetPve.Count || viplv < 0){return 0;}
		if(viplv == MaxVipLv){
			return resetPve[resetPve.Count - 1];
		}
		return resetPve[viplv];
	}
	//根据已购次数得到购买价格
	public int GetResetPveMoneyByUseCount(int count){
		// Walks dictionary keys 0 to Count-1, which match the vip keys when rows carry vip 0, 1, 2
		// in turn, and compares count with each pair's first number. With pairs [1,10], [3,20],
		// [5,30]: count 5 or more gives 30, count 3 gives 20, and count 2 takes index 0's price,
		// 10.
		if(count >= buyResetPve[buyResetPve.Count - 1].key)return buyResetPve[buyResetPve.Count - 1].value;
		for (int i = 0; i < buyResetPve.Count; i++)
		{
			if(count == buyResetPve[i].key){
				return buyResetPve[i].value;
			}
		}
		for (int i = 0; i < buyResetPve.Count; i++)
		{
			if(count < buyResetPve[i].key){
				return buyResetPve[i-1].value;
			}
		}
		return buyResetPve[buyResetPve.Count - 1].value;
	}
	//获取指定vip下的可重置副本次数上限
	public int GetResetFuBenLimitByVipLv(int viplv){
		if(viplv > resetfuben.Count || viplv < 0){return 0;}
		if(viplv == MaxVipLv){
			return resetfuben[resetfuben.Count - 1];
		}
		return resetfuben[viplv];
	}
	//根据已购次数得到副本购买价格
	public int GetResetFuBenMoneyByUseCount(int count){
		if(!buyResetfuben.ContainsKey(count + 1)){return 0;}
		return  buyResetfuben[count + 1].value;
	}
	//获取指定vip下可进三星pve的次数
	public int GetPveTimesByVipLv(int viplv){
		if(viplv > pvpItems.Count || viplv < 0){return 0;}
		if(viplv == MaxVipLv){
			return pvpItems[pvpItems.Count - 1];
		}
		return pvpItems[viplv];
	}
	//获取指定vip下的可获得的最大的重置技能点
	public int GetSkillPointByVipLv(int viplv){
		if(viplv > resetSkillPoint.Count || viplv < 0){return 0;}
		if(viplv == MaxVipLv){
			return resetSkillPoint[resetSkillPoint.Count - 1];
		}
		return resetSkillPoint[viplv];
	}
	//根据已购次数获得重置技能点的价格
	public int GetResetSkillPointByUseCount(int count){
		// Matches count against each pair's first number. With no match, it falls back to the
		// entry stored under key Count-1, which is the last row's vip when rows run from 0 upward.
		foreach(ArrayData arraydata in buyResetSkillPoint.Values){
			if(arraydata.key == count){
				return arraydata.value;
			}
		}
		return buyResetSkillPoint[buyResetSkillPoint.Count - 1].value;
	}
}

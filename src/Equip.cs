/*
 * Holds one equipment item's id, quality, level and type, and caches its eight attribute values
 * looked up from DataMgr by level and item id. Anything that changes id, quality or level sets
 * recalc. GetAttributeValue recomputes through CalcAttribute only when recalc is set. The plain
 * property getters return the cached fields without checking recalc, so they show current values
 * only after a recalculation. The remaining methods pass itemId or LV to DataMgr for names, costs
 * and upgrade rules.
 */
using UnityEngine;

/// <summary>
/// 装备类
/// </summary>
public class Equip
{
	private int itemId;
	private int quality;
	private int lv;
    private EquipType type;

	//是否重算属性
	private bool recalc;

	private int _ATK;
	private int _ATKShow;
    private int _DEF;
    private int _HP;
    private int _AS;
    private int _CRI;
    private int _ANG;
    private int _CUR;

	public Equip ()
	{
		itemId = 0;
		quality = 0;
		lv = 1;
		type = EquipType.WEAPON;
		// The attribute fields start at 0 and stay there until CalcAttribute runs.
		recalc = true;
	}

	public Equip (Equip item)
	{
		// Copies only identity and level; the cached attributes are recomputed on demand, not
		// copied.
		InitData (item.ItemId, item.QUA, item.LV, item.TYPE);
	}

	public Equip (int itemId,int quality,int lv,EquipType type)
	{
		InitData (itemId, quality, lv, type);
	}

	/// <summary>
	/// 获取装备提示文字块
	/// </summary>
	/// <returns>返回装备提示文字块</returns>
	public string GetTipsString ()
	{
		// Each present stat adds a formatted line from the string table. Speed comes last with no
		// trailing newline, and an equipment with no stats gives an empty string.
		string str = string.Empty;
		//装备攻击
		if (ATKShow > 0) {
			str += string.Format (DataMgr.GetString (5176), Atk);
			str += "\n";
		}

		//装备防御
		if (DEF > 0) {
			str += string.Format (DataMgr.GetString (5177), DEF);
			str += "\n";
		}

		//装备生命
		if (HP > 0) {
			str += string.Format (DataMgr.GetString (5178), HP);
			str += "\n";
		}

		//装备速度
		if (AS > 0) {
			str += string.Format (DataMgr.GetString (5179), AS);
		}

		return str;
	}

	public int QUA
	{
		get { return quality; }
	}

	public int LV
	{
		get { return lv; }
	}

	public int ItemId
	{
		get { return itemId; }
	}

    public EquipType TYPE
    {
        get { return type; }
    }

	public int Atk
	{
		get { return _ATK; }
	}

	public int ATKShow
	{
		get { return _ATKShow; }
	}

	public int DEF
	{
		get { return _DEF; }
	}

	public int HP
	{
		get { return _HP; }
	}

	public int AS
	{
		get { return _AS; }
	}

	public int CRI
	{
		get { return _CRI; }
	}

	public int ANG
	{
		get { return _ANG; }
	}

	public int CUR
	{
		get { return _CUR; }
	}

	/// <summary>
	/// 初始化装备数据
	/// </summary>
	/// <param name="itemId">物品id</param>
	/// <param name="quality">品阶</param>
	/// <param name="lv">等级</param>
    /// <param name="type">装备类型</param>
	public void InitData (int itemId, int quality, int lv, EquipType type)
	{
		this.itemId = itemId;
		this.quality = quality;
		this.lv = lv;
        this.type = type;
		recalc = true;
	}

	/// <summary>
	/// 装备升级
	/// </summary>
	/// <returns>升级成功返回true,升级失败返回false</returns>
	public bool EquipUpLv ()
	{
		//已满级，无法升级
        int maxLv = GetEquipMaxLv();
		if (lv >= maxLv)
			return false;

		lv++;
		recalc = true;
		return true;
	}

	/// <summary>
	/// 装备升级到指定等级(当前装备等级要小于指定装备等级)
	/// </summary>
	/// <returns>升级成功返回true,升级失败返回false</returns>
	public bool EquipUpLvToSpecifiedLv (int lv)
	{
        //已满级，无法升级
        int maxLv = GetEquipMaxLv();
        // The target must be strictly above the current level and no more than the max; e.g. at
        // level 5 with max 60, targets 6 to 60 succeed and 5 fails.
        if (lv <= this.lv || lv > maxLv)
			return false;
		this.lv = lv;
		recalc = true;
		return true;
	}

	/// <summary>
	/// 装备升等级
	/// </summary>
    /// <param name="heroId">英雄id</param>
	/// <returns>升等级成功返回true,升等级失败返回false</returns>
	public bool EquipUpDengJie (int heroId)
	{
        //等阶已满,提示升级
        int maxLv = GetEquipMaxLv();
        if (lv >= maxLv)
			return false;
		// Quality rises first because the lookup below reads it through QUA to find the item id
		// for the next tier.
		quality++;
		itemId = DataMgr.GetEquip (heroId, type ,QUA);
		recalc = true;
		return true;
	}

	/// <summary>
	/// 计算装备属性
	/// </summary>
	public void CalcAttribute ()
	{
		_ATK = DataMgr.GetItemBaseValue (lv,itemId, DataMgr.ItemAttributeValue.ATK);
		_ATKShow = DataMgr.GetItemBaseValue (lv,itemId, DataMgr.ItemAttributeValue.ATKShow, QUA);
		_DEF = DataMgr.GetItemBaseValue (lv,itemId, DataMgr.ItemAttributeValue.DEF);
		_HP = DataMgr.GetItemBaseValue (lv,itemId, DataMgr.ItemAttributeValue.HP);
		_AS = DataMgr.GetItemBaseValue (lv,itemId, DataMgr.ItemAttributeValue.AS);
		_CRI = DataMgr.GetItemBaseValue (lv,itemId, DataMgr.ItemAttributeValue.CRI);
		_ANG = DataMgr.GetItemBaseValue (lv,itemId, DataMgr.ItemAttributeValue.ANG);
		_CUR = DataMgr.GetItemBaseValue (lv,itemId, DataMgr.ItemAttributeValue.CUR);
	}

	/// <summary>
	/// 根据属性类型获取装备属性值
	/// </summary>
	/// <param name="attributeValue">属性类型</param>
	/// <returns>返回属性值</returns>
	public int GetAttributeValue (DataMgr.ItemAttributeValue attributeValue)
	{
		// Lazy recompute: the first read after a change refills all eight fields, and later reads
		// use the cache.
		if (recalc) {
			CalcAttribute ();
			recalc = false;
		}
		switch (attributeValue) {
		case DataMgr.ItemAttributeValue.ATK:
			return _ATK;
		case DataMgr.ItemAttributeValue.HP:
			return _HP;
		case DataMgr.ItemAttributeValue.ANG:
			return _ANG;
		case DataMgr.ItemAttributeValue.AS:
			return _AS;
		case DataMgr.ItemAttributeValue.CRI:
			return _CRI;
		case DataMgr.ItemAttributeValue.CUR:
			return _CUR;
		case DataMgr.ItemAttributeValue.DEF:
			return _DEF;
		case DataMgr.ItemAttributeValue.ATKShow:
			return _ATKShow;
		default:
			return 0;
		}
	}

	/// <summary>
	/// 根据指定等级和属性类型获取装备属性值
	/// </summary>
	/// <param name="specifiedLv">指定等级</param>
	/// <param name="attributeValue">属性类型</param>
	public int GetAttributeValue (int specifiedLv, DataMgr.ItemAttributeValue attributeValue)
	{
		// Queries the table directly for any level, without touching the cache or the stored
		// level.
		return DataMgr.GetItemBaseValue (specifiedLv, itemId, attributeValue);
	}

	/// <summary>
	/// 根据产出(比如：材料)属性类型获取装备属性值
	/// </summary>
	/// <param name="type">属性类型</param>
	public int GetAttributeUpValue (DataMgr.ItemAttributeUpValue type)
	{
		return (int)DataMgr.GetItemAttrubuteUpValue (itemId, type);
	}

    public int GetEquipMaxLv()
    {
        return DataMgr.GetEquipMaxLv();
    }

    public string GetEquipName()
    {
        return DataMgr.GetItemName(itemId);
    }

    public string GetEquipQualityString()
    {
        return DataMgr.GetQuality(itemId);
    }

    public int GetCurrentDengjie()
    {
        return DataMgr.GetItemDengjie(itemId);
    }

    public int GetCurrentDengjieMaxLv()
    {
        return DataMgr.GetEquipCurrentDengjieMaxLv(itemId);
    }

    public int GetCurrentJingjieMoney()
    {
        return DataMgr.GetMixNextDengJieMoney(itemId);
    }

    public int GetEquipGradeMoneyByLv()
    {
        return DataMgr.GetEquipGradeMoneyByItemId(itemId, TYPE);
    }

    /// <summary>
    /// 获取装备当前等级强化完成总金钱
    /// </summary>
    /// <returns></returns>
    public int GetEquipGradeMoneyByMaxLv()
    {
        // Cost to reach the current tier's cap, as levels left times the per-level cost; e.g. cap
        // 30, LV 25, 100 per level → 500.
        int perGradeMoney = GetEquipGradeMoneyByLv();
        int maxLvGrade = GetCurrentDengjieMaxLv() - LV;
        return maxLvGrade * perGradeMoney;
    }

    /// <summary>
    /// 获取装备当前等级到升阶的差值
    /// </summary>
    /// <returns></returns>
    public int GetEquipDengjiToLv()
    {
        int dj = GetCurrentDengjie();
        // Tier 0 at level 10 or below returns the level itself, e.g. LV 7 → 7.
        if (LV <= 10 && dj == 0)
        {
            return LV;
        }
        // Otherwise it takes the level modulo ten times the tier; e.g. LV 25 at tier 2 → 25 % 20 =
        // 5.
        int k = LV%(dj * 10);
        return k;
    }

    public bool CanLvUp()
    {
        int havaNum = GameMgr.GamePlayer.GetItemNum(itemId);
        int needStoneNum = DataMgr.GetEquipLvToSpLvUpNeedNum(itemId, GetEquipDengjiToLv(), Helper.ConvertLvToDengjieLv(LV + 1, GetCurrentDengjie()));
        int curLvMax = GetCurrentDengjieMaxLv();
        int maxLv = GetEquipMaxLv();
        // Needs a non-zero stone cost, enough stones held, and a level below both the global max
        // and the current tier's cap.
        if (needStoneNum != 0 && havaNum >= needStoneNum && LV != maxLv && LV != curLvMax)
        {
            return true;
        }
        return false;
    }


}

using System.Collections.Generic;
using UnityEngine;
using LitJson;

/// <summary>
/// 英雄类. A hero of a player (or a unit of a level): its table row (Data), level, grade
/// (STRENGTHENID), equipment, skills, talents, bonds and rings/medals, and the stats worked out
/// from them by CalcAtti. Pet and Monster derive from it.
///
/// Stats: HeroData.Attribute is a JSON array [element, elementValue, hp, atk, def, as, cri, wis,
/// hitr, avd] holding the level-1 values. The grade row (DataMgr.GetJinJie(STRENGTHENID)) gives
/// "grow", the share of the level-1 value gained per level, and "hp", "atk", "def", "as", "cri"
/// and "atkshow", percentages added at that grade. Bonds and rings/medals add on top; equipment
/// and talents are added where the panels and the fight value add them.
/// </summary>
[SLua.CustomLuaClass]
public class Hero
{
    /// <summary>
    /// Extra attribute kinds of ring/medal rolls and bonds. 0 is an empty roll.
    /// </summary>
    public enum ExtraAttrType
    {
        ATK = 1,
        DEF,
        HP,
        AS,
        CRI,
        Anger,
        ExtraDamage,
        DecreaseDamage,
        Buff,       // value is a passive skill id
    }

    /// <summary>
    /// 羁绊: a bond with other units. Active while the owner holds all of heroIds.
    /// </summary>
    public class JiBanExtraAttr
    {
        public int id;
        public int[] heroIds;
        public bool active;
        public string desc;
        public ExtraAttrType type;
        public int value;
    }

    /// <summary>
    /// Extra attribute opened at grade jie.
    /// </summary>
    public class JieExtraAttr
    {
        public int jie;
        public string desc;
        public ExtraAttrType type;
        public int value;
    }

    /// <summary>
    /// Stat bonus from equipment or talents.
    /// </summary>
    public class SkillAddition
    {
        public int hp;
        public int def;
        public int AS;
        public int atk;

        public void Add(ExtraAttrType t, int v)
        {
            if (t == ExtraAttrType.ATK) atk += v;
            else if (t == ExtraAttrType.DEF) def += v;
            else if (t == ExtraAttrType.HP) hp += v;
            else if (t == ExtraAttrType.AS) AS += v;
        }
    }

    protected int id;
    protected int lv = 1;
    protected HeroData data;

    public List<Equip> listEquips = new List<Equip>();
    public bool islive = true;
    public int yzexp;
    public int yzlv;
    public int fightValue;
    public int[] reqSkillQueue = new int[0];
    public Dictionary<int, SkillInfo> skills = new Dictionary<int, SkillInfo>();
    public bool isMercenary;
    public int comboSkillId = -1;
    public List<int> comboHeroIds;
    public SLua.LuaTable luaVar;
    public List<int> extraBuffList = new List<int>();
    public int extraAnger;
    public int extraDamage;
    public int decreaseDamage;
    public float armorPenetration;
    public int heroStar;
    public List<JieExtraAttr> jieExtraAttrList = new List<JieExtraAttr>();
    public List<JiBanExtraAttr> jiBanExtraAttrList = new List<JiBanExtraAttr>();
    public Player.medals ornament;
    public Player.medals medals;
    public bool isSelfHero;

    Dictionary<int, int> talents = new Dictionary<int, int>();
    int[] baseAttr = new int[10];
    int position;
    string heroName = string.Empty;
    string model = string.Empty;
    int attribute;
    int strengthenId;
    int totalCombat;
    int quality;
    int exp;
    int maxHp, hp, atk, atkShow, attackSpeed, def, wis, hitr, avd, cri;

    public int race { get { return data != null ? data.race : 0; } }

    /// <summary>
    /// Talents are learned with the coin or the special item, as the talent use table counts them.
    /// </summary>
    public int useAddTalnetType { get { return talents.Count > 0 ? 1 : 0; } }

    public virtual HeroData Data
    {
        get { return data; }
        set
        {
            data = value;
            if (data == null) return;
            id = data.ID;
            heroName = data.Name;
            model = data.Model;
            quality = data.quality;
            JsonData attr = ParseArray(data.Attribute);
            for (int i = 0; i < baseAttr.Length; i++)
                baseAttr[i] = attr != null && i < attr.Count ? Helper.ToInt(attr[i]) : 0;
            attribute = baseAttr[0];
            JsonData req = ParseArray(data.ReqSkill);
            reqSkillQueue = new int[req != null ? req.Count : 0];
            for (int i = 0; i < reqSkillQueue.Length; i++)
                reqSkillQueue[i] = (int)req[i];
            InitSkills(ParseArray(data.Skills));
            JsonData combo = ParseArray(data.Combo);
            JsonData comboSkill = ParseArray(data.ComboSkill);
            comboHeroIds = null;
            comboSkillId = -1;
            if (combo != null && comboSkill != null)
            {
                comboHeroIds = new List<int>();
                comboHeroIds.Add(id);
                for (int i = 0; i < combo.Count; i++)
                    comboHeroIds.Add((int)combo[i]);
                comboSkillId = (int)comboSkill[0];
            }
            InitJieExtraAttr();
        }
    }

    public int POSITION { get { return position; } set { position = value; } }
    public int ID { get { return id; } set { id = value; } }
    public int SoulID { get { return id + 30000; } }
    public string MODEL { get { return model; } set { model = value; } }
    public int LV { get { return lv; } set { lv = value; } }
    public string NAME { get { return heroName; } set { heroName = value; } }
    public int ATTRIBUTE { get { return attribute; } set { attribute = value; } }
    public int AttriValue { get { return baseAttr[1]; } }
    public int ShowAttriValue { get { return Mathf.Clamp(baseAttr[1], 0, 5); } }
    public int PROTYPE { get { return data != null ? data.ProType : 0; } }
    public int STRENGTHENID { get { return strengthenId; } set { strengthenId = value; } }
    public int TOTALCOMBAT { get { return totalCombat; } set { totalCombat = value; } }
    public int QUALITY { get { return quality; } set { quality = value; } }
    public int EXP { get { return exp; } set { exp = value; } }
    public int MaxHp { get { return maxHp; } set { maxHp = value; } }
    public int HP { get { return hp; } set { hp = value; } }
    public int ATK { get { return atk; } set { atk = value; } }
    public int ATKSHOW { get { return atkShow; } }
    public int AS { get { return attackSpeed; } set { attackSpeed = value; } }
    public int DEF { get { return def; } set { def = value; } }
    public int MAXEXP { get { return GetGradeExp(); } }
    public int WIS { get { return wis; } set { wis = value; } }
    public int HITR { get { return hitr; } set { hitr = value; } }
    public int AVD { get { return avd; } set { avd = value; } }
    public int CRI { get { return cri; } set { cri = value; } }

    static JsonData ParseArray(string s)
    {
        if (string.IsNullOrEmpty(s) || s == "null") return null;
        JsonData j = JsonMapper.ToObject(s);
        return j.IsArray ? j : null;
    }

    /// <summary>
    /// Experience needed for the next level: the hero column of the grade-exp table.
    /// </summary>
    protected virtual int GetGradeExp()
    {
        return DataMgr.GetHeroGrade(1, (int)lv);
    }

    #region stats
    static double Pct(JsonData en, string key)
    {
        return en != null && en.ContainsKey(key) ? Helper.ToDouble(en[key]) / 100 : 0;
    }

    int LevelStat(JsonData en, int baseValue, string key)
    {
        double grow = en != null && en.ContainsKey("grow") ? Helper.ToDouble(en["grow"]) : 0;
        return (int)(baseValue * (1 + (lv - 1) * grow) * (1 + Pct(en, key)));
    }

    public int CalcMaxHp(JsonData en) { return LevelStat(en, baseAttr[2], "hp"); }
    public int CalcAtk(JsonData en) { return LevelStat(en, baseAttr[3], "atk"); }
    public int CalcDef(JsonData en) { return LevelStat(en, baseAttr[4], "def"); }
    public int CalcAS(JsonData en) { return (int)(baseAttr[5] * (1 + Pct(en, "as"))); }
    public int CalcCRI(JsonData en) { return (int)(baseAttr[6] * (1 + Pct(en, "cri"))); }

    /// <summary>
    /// 展示攻击力公式: the attack the panels show, the grade's "atkshow" share above the attack.
    /// </summary>
    public int CalcShowAtk(JsonData en)
    {
        return (int)(CalcAtk(en) * (1 + Pct(en, "atkshow")));
    }

    /// <summary>
    /// Sum of the extra rolls of type attrType on this hero's ring and medal, plus the medal's main
    /// attribute as attack when it matches the hero's element.
    /// </summary>
    public int CalcShiPinExtraValue(ExtraAttrType attrType)
    {
        int v = 0;
        foreach (Player.medals m in ShiPins())
        {
            foreach (Player.MedalsAttribute a in m.addtionAttr)
                if (a != null && a.type == (int)attrType) v += a.value;
            if (attrType == ExtraAttrType.ATK && !m.IsOrnament() && m.mainAtrr.type == ATTRIBUTE + 1)
                v += m.mainAtrr.value;
        }
        return v;
    }

    List<Player.medals> ShiPins()
    {
        List<Player.medals> list = new List<Player.medals>();
        Player.medals o = ornament, m = medals;
        if (isSelfHero && GameMgr.GamePlayer != null)
        {
            o = GameMgr.GamePlayer.GetOrnament(id);
            m = GameMgr.GamePlayer.GetMedalsItemByHeroId(id);
        }
        if (o != null) list.Add(o);
        if (m != null) list.Add(m);
        return list;
    }

    int JiBanValue(ExtraAttrType t)
    {
        int v = 0;
        foreach (JiBanExtraAttr j in jiBanExtraAttrList)
            if (j.active && j.type == t) v += j.value;
        foreach (JieExtraAttr j in jieExtraAttrList)
            if (j.jie <= strengthenId && j.type == t) v += j.value;
        return v;
    }

    /// <summary>
    /// An extra attribute from bonds and from rings/medals together.
    /// </summary>
    public static int CalcExtraAttr(ExtraAttrType type, int jbExtraValue, int shipingValue)
    {
        return jbExtraValue + shipingValue;
    }

    int ExtraOf(ExtraAttrType t)
    {
        return CalcExtraAttr(t, JiBanValue(t), CalcShiPinExtraValue(t));
    }

    /// <summary>
    /// Reads the rings/medals of another player's unit from its JSON ("ornament", "medal").
    /// </summary>
    public void ParseShiPing(JsonData pet)
    {
        if (pet == null) return;
        if (pet.ContainsKey("ornament")) ornament = Player.ParseJsonToData(pet["ornament"]);
        if (pet.ContainsKey("medal")) medals = Player.ParseMedalsJsonToData(pet["medal"]);
    }

    public void CalcExtraBuff(JsonData pet)
    {
        ParseShiPing(pet);
        extraBuffList = new List<int>();
        foreach (Player.medals m in ShiPins())
            foreach (Player.MedalsAttribute a in m.addtionAttr)
                if (a != null && a.type == (int)ExtraAttrType.Buff && !extraBuffList.Contains(a.value))
                    extraBuffList.Add(a.value);
    }

    public void CalcExtraAnger(JsonData pet) { ParseShiPing(pet); extraAnger = ExtraOf(ExtraAttrType.Anger); }
    public void CalcExtraDam(JsonData pet) { ParseShiPing(pet); extraDamage = ExtraOf(ExtraAttrType.ExtraDamage); }
    public void CalcExtraDecrDam(JsonData pet) { ParseShiPing(pet); decreaseDamage = ExtraOf(ExtraAttrType.DecreaseDamage); }

    /// <summary>
    /// Armour penetration grows with the grade: one percent per grade step.
    /// </summary>
    public void CalcExtraArmorPenetration(JsonData pet)
    {
        ParseShiPing(pet);
        armorPenetration = strengthenId / 100f;
    }

    /// <summary>
    /// Works out the battle extras (anger, damage, damage taken, penetration, passive buffs).
    /// </summary>
    public void CalcAttrtibute()
    {
        CalcExtraAnger(null);
        CalcExtraDam(null);
        CalcExtraDecrDam(null);
        CalcExtraArmorPenetration(null);
        CalcExtraBuff(null);
    }

    /// <summary>
    /// Equipment bonus (attack, defence, life, speed).
    /// </summary>
    public SkillAddition GetSkillAddition()
    {
        SkillAddition s = new SkillAddition();
        s.atk = CalcEquitAttrubute(DataMgr.ItemAttributeValue.ATK);
        s.def = CalcEquitAttrubute(DataMgr.ItemAttributeValue.DEF);
        s.hp = CalcEquitAttrubute(DataMgr.ItemAttributeValue.HP);
        s.AS = CalcEquitAttrubute(DataMgr.ItemAttributeValue.AS);
        return s;
    }

    /// <summary>
    /// Equipment bonus as the panels show it (shown attack).
    /// </summary>
    public SkillAddition GetSkillShowAddition()
    {
        SkillAddition s = GetSkillAddition();
        s.atk = GetAllEquipAttackShowValue();
        return s;
    }

    /// <summary>
    /// Talent bonus: each learned talent skill adds its value (Damage) to its AttriType.
    /// </summary>
    public SkillAddition GetTalentSkillAddition()
    {
        SkillAddition s = new SkillAddition();
        foreach (KeyValuePair<int, int> t in talents)
        {
            SkillData sd = DataMgr.GetSkill(t.Key, t.Value);
            int v;
            if (sd != null && int.TryParse(sd.Damage, out v))
                s.Add((ExtraAttrType)sd.AttriType, v);
        }
        return s;
    }

    /// <summary>
    /// Works out the stats from level, grade, bonds and rings/medals. MaxHp, ATK, DEF and AS leave
    /// out equipment and talents, which the panels add (GetSkillShowAddition,
    /// GetTalentSkillAddition); ATKSHOW, the attack shown, holds them all.
    /// </summary>
    public void CalcAtti()
    {
        JsonData en = DataMgr.GetJinJie(strengthenId);
        maxHp = CalcMaxHp(en) + ExtraOf(ExtraAttrType.HP);
        hp = maxHp;
        atk = CalcAtk(en) + ExtraOf(ExtraAttrType.ATK);
        atkShow = CalcShowAtk(en) + GetAllEquipAttackShowValue() + GetTalentSkillAddition().atk + ExtraOf(ExtraAttrType.ATK);
        def = CalcDef(en) + ExtraOf(ExtraAttrType.DEF);
        attackSpeed = CalcAS(en) + ExtraOf(ExtraAttrType.AS);
        cri = CalcCRI(en) + CalcEquitAttrubute(DataMgr.ItemAttributeValue.CRI) + ExtraOf(ExtraAttrType.CRI);
        wis = baseAttr[7];
        hitr = baseAttr[8];
        avd = baseAttr[9];
        CalcAttrtibute();
    }

    /// <summary>
    /// 战斗力 of the hero at its current level and grade: its stats with equipment and talents,
    /// its extras and its skills. save keeps it in fightValue and TOTALCOMBAT and the stats worked
    /// out; without it the stats are left as they were (the grade preview raises STRENGTHENID for
    /// one call).
    /// </summary>
    public int GetFightCapacity(bool save = true)
    {
        int[] keep = { maxHp, hp, atk, atkShow, attackSpeed, def, wis, hitr, avd, cri, extraAnger, extraDamage, decreaseDamage };
        float keepPen = armorPenetration;
        List<int> keepBuff = extraBuffList;
        CalcAtti();
        SkillAddition eq = GetSkillAddition();
        SkillAddition tal = GetTalentSkillAddition();
        int skillValue = 0;
        foreach (SkillInfo s in skills.Values)
        {
            SkillData sd = DataMgr.GetSkill(s.id, (int)s.lv);
            skillValue += sd != null ? sd.BattleValue : (int)s.lv;
        }
        int value = (int)((maxHp + eq.hp + tal.hp) * 0.2f + atkShow + (def + eq.def + tal.def) * 1.5f
            + (attackSpeed + eq.AS + tal.AS) * 0.5f + cri * 2f + extraAnger + extraDamage * 2 + decreaseDamage * 2 + skillValue);
        if (save)
        {
            fightValue = value;
            totalCombat = value;
        }
        else
        {
            maxHp = keep[0]; hp = keep[1]; atk = keep[2]; atkShow = keep[3]; attackSpeed = keep[4]; def = keep[5];
            wis = keep[6]; hitr = keep[7]; avd = keep[8]; cri = keep[9]; extraAnger = keep[10]; extraDamage = keep[11];
            decreaseDamage = keep[12]; armorPenetration = keepPen; extraBuffList = keepBuff;
        }
        return value;
    }
    #endregion

    #region skills
    /// <summary>
    /// Skills from the table list (cfg: JSON array of skill ids), each at the hero's level unless a
    /// level is already known.
    /// </summary>
    public void InitSkills(JsonData cfg)
    {
        Dictionary<int, SkillInfo> old = skills;
        skills = new Dictionary<int, SkillInfo>();
        if (cfg == null) return;
        for (int i = 0; i < cfg.Count; i++)
        {
            int sid = (int)cfg[i];
            SkillInfo si;
            if (!old.TryGetValue(sid, out si))
            {
                si = new SkillInfo();
                si.id = sid;
                si.lv = lv;
            }
            skills[sid] = si;
        }
    }

    public int GetAllSkillTotalLv()
    {
        int total = 0;
        foreach (SkillInfo s in skills.Values) total += (int)s.lv;
        return total;
    }

    /// <summary>
    /// Skill n opens at the star of hero[n - 1]["skilln"] (as Pet reads its table).
    /// </summary>
    public virtual bool CanAddSkill(int index)
    {
        return heroStar >= SkillOpenStar(index);
    }

    /// <summary>
    /// True only at exactly the unlock star.
    /// </summary>
    public virtual bool NotifySkillCanAdd(int index)
    {
        return heroStar == SkillOpenStar(index);
    }

    static int SkillOpenStar(int index)
    {
        JsonData heros = DataMgr.Config["skillAddOpen"]["hero"];
        return index >= 1 && index <= heros.Count ? (int)heros[index - 1]["skill" + index] : DataMgr.invalidValue;
    }

    public bool IsPet()
    {
        return this is Pet;
    }
    #endregion

    #region talents
    public Dictionary<int, int> GetTalentList()
    {
        return new Dictionary<int, int>(talents);
    }

    public int GetTalentLvBySkillId(int skillid)
    {
        int v;
        return talents.TryGetValue(skillid, out v) ? v : 0;
    }

    public void ClearnTalentList()
    {
        talents.Clear();
    }

    public int GetTalentListCount()
    {
        return talents.Count;
    }

    /// <summary>
    /// The first talent can be learned once the hero is in the talent table and has none yet.
    /// </summary>
    public bool CanAddFirstTalent()
    {
        return talents.Count == 0 && DataMgr.IsInTalentListByHeroId(id);
    }
    #endregion

    #region bonds and grade extras
    /// <summary>
    /// Sets the bonds from their skill ids. A bond skill's Func holds the partner ids as a JSON
    /// array, Desc the text, AttriType and Damage the extra attribute.
    /// </summary>
    public void SetJiBan(int[] skills)
    {
        jiBanExtraAttrList = new List<JiBanExtraAttr>();
        foreach (int sid in skills)
        {
            SkillData sd = DataMgr.GetSkill(sid, 1);
            if (sd == null) continue;
            JiBanExtraAttr j = new JiBanExtraAttr();
            j.id = sid;
            JsonData ids = ParseArray(sd.Func);
            j.heroIds = new int[ids != null ? ids.Count : 0];
            for (int i = 0; i < j.heroIds.Length; i++) j.heroIds[i] = (int)ids[i];
            j.desc = sd.Desc;
            j.type = (ExtraAttrType)sd.AttriType;
            int.TryParse(sd.Damage, out j.value);
            jiBanExtraAttrList.Add(j);
        }
    }

    /// <summary>
    /// A bond is active while ply holds every partner (as hero or pet).
    /// </summary>
    public void CalcJiBan(Player ply)
    {
        foreach (JiBanExtraAttr j in jiBanExtraAttrList)
        {
            j.active = true;
            foreach (int h in j.heroIds)
                if (!ply.Bag_heroes.ContainsKey(h) && !ply.Bag_pets.ContainsKey(h)) j.active = false;
        }
    }

    public JiBanExtraAttr GetJiBanByID(int id)
    {
        return jiBanExtraAttrList.Find(r => r.id == id);
    }

    /// <summary>
    /// Grade extras: a grade row may carry "attr" [type, value] and "desc".
    /// </summary>
    void InitJieExtraAttr()
    {
        jieExtraAttrList = new List<JieExtraAttr>();
        for (int jie = 1; jie <= DataMgr.maxHeroDengJieLv; jie++)
        {
            JsonData en = DataMgr.GetJinJie(jie);
            if (en == null || !en.ContainsKey("attr")) continue;
            JieExtraAttr j = new JieExtraAttr();
            j.jie = jie;
            j.type = (ExtraAttrType)(int)en["attr"][0];
            j.value = (int)en["attr"][1];
            j.desc = en.ContainsKey("desc") ? en["desc"].ToString() : string.Empty;
            jieExtraAttrList.Add(j);
        }
    }
    #endregion

    #region equipment
    /// <summary>
    /// Puts the equipment in its slots from en, a JSON array of [lv, quality] per slot (or its
    /// text); slots it does not name start at level 1, quality 0.
    /// </summary>
    public void initEquipsPos(JsonData en)
    {
        listEquips = new List<Equip>();
        for (int i = 0; i < (int)EquipType.MaxEquipType; i++)
            listEquips.Add(new Equip(DataMgr.GetEquip(id, (EquipType)i, 0), 0, 1, (EquipType)i));
        ParseUpdatEquipJsonString(en);
    }

    /// <summary>
    /// Applies the server's equipment array: entry i is slot i, [lv] or [lv, quality].
    /// </summary>
    public void ParseUpdatEquipJsonString(JsonData cfg)
    {
        if (cfg == null) return;
        if (cfg.IsString) cfg = JsonMapper.ToObject(cfg.ToString());
        for (int i = 0; i < cfg.Count && i < listEquips.Count; i++)
        {
            Equip e = listEquips[i];
            int qua = cfg[i].Count > 1 ? (int)cfg[i][1] : e.QUA;
            e.InitData(DataMgr.GetEquip(id, e.TYPE, qua), qua, (int)cfg[i][0], e.TYPE);
        }
    }

    public Equip GetEquipItem(EquipType en)
    {
        int i = (int)en;
        return i >= 0 && i < listEquips.Count ? listEquips[i] : null;
    }

    public int GetEquipItemId(EquipType type)
    {
        Equip e = GetEquipItem(type);
        return e != null ? e.ItemId : 0;
    }

    public Equip GetEquipItemById(int _itemID)
    {
        return listEquips.Find(e => e.ItemId == _itemID);
    }

    /// <summary>
    /// Raises the slot's tier (升阶); the item id follows the new quality.
    /// </summary>
    public void UpdateEquipDengji(EquipType type)
    {
        Equip e = GetEquipItem(type);
        if (e != null) e.EquipUpDengJie(id);
    }

    public int CalcEquitAttrubute(DataMgr.ItemAttributeValue valuetype)
    {
        int v = 0;
        foreach (Equip e in listEquips) v += e.GetAttributeValue(valuetype);
        return v;
    }

    /// <summary>
    /// As CalcEquitAttrubute, attack read as the shown attack.
    /// </summary>
    public int CalcEquitAttrubuteShow(DataMgr.ItemAttributeValue valuetype)
    {
        return CalcEquitAttrubute(valuetype == DataMgr.ItemAttributeValue.ATK ? DataMgr.ItemAttributeValue.ATKShow : valuetype);
    }

    public int GetAllEquipAttackShowValue()
    {
        return CalcEquitAttrubute(DataMgr.ItemAttributeValue.ATKShow);
    }

    public int GetAllEquipShowValue(DataMgr.ItemAttributeValue valuetype)
    {
        return CalcEquitAttrubuteShow(valuetype);
    }

    /// <summary>
    /// A slot can level up (materials, tier cap) and is below the hero's level.
    /// </summary>
    public bool CheckEquitItemCanLvUpWithOuttipsEquitLimitLV(EquipType equiptype)
    {
        Equip e = GetEquipItem(equiptype);
        return e != null && e.LV < lv && e.CanLvUp();
    }

    /// <summary>
    /// As above, shown only from the player level the level-up tips start at.
    /// </summary>
    public bool CheckEquitItemCanLvUp(EquipType equiptype)
    {
        return GameMgr.GamePlayer.LV >= DataMgr.tipsHeroStrengthLimitLV && CheckEquitItemCanLvUpWithOuttipsEquitLimitLV(equiptype);
    }

    public bool CheckNeedAutoUpdateAllEquip()
    {
        for (int i = 0; i < listEquips.Count; i++)
            if (CheckEquitItemCanLvUpWithOuttipsEquitLimitLV((EquipType)i)) return true;
        return false;
    }

    /// <summary>
    /// False when the slot has already reached the hero's level.
    /// </summary>
    public bool CheckEquipItemLvEqualHeroLvByType(EquipType type)
    {
        Equip e = GetEquipItem(type);
        return e != null && e.LV < lv;
    }

    /// <summary>
    /// False when every slot has reached the hero's level.
    /// </summary>
    public bool CheckEquipItemLvEqualHeroLv()
    {
        return listEquips.Exists(e => e.LV < lv);
    }

    /// <summary>
    /// True when every slot is at the cap of its tier.
    /// </summary>
    public bool CheckEquipItemLvMax()
    {
        return !listEquips.Exists(e => e.LV < Mathf.Min(e.GetCurrentDengjieMaxLv(), e.GetEquipMaxLv()));
    }

    /// <summary>
    /// Coins to level every slot (or one slot) up to the lower of the hero's level and its tier cap.
    /// </summary>
    public int GetAutoUpdateEquitItemMoney()
    {
        int money = 0;
        foreach (Equip e in listEquips) money += GetAutoUpdateEquitItemMoney(e);
        return money;
    }

    public int GetAutoUpdateEquitItemMoney(Equip item)
    {
        int to = Mathf.Min(lv, item.GetCurrentDengjieMaxLv());
        return to > item.LV ? (to - item.LV) * item.GetEquipGradeMoneyByLv() : 0;
    }

    public int GetAutoUpdateEquitItemMoney(int equiptype)
    {
        Equip e = GetEquipItem((EquipType)equiptype);
        return e != null ? GetAutoUpdateEquitItemMoney(e) : 0;
    }

    /// <summary>
    /// Coins to raise every slot one tier.
    /// </summary>
    public int GetAutoEquitItemJingJieMoney()
    {
        int money = 0;
        foreach (Equip e in listEquips) money += e.GetCurrentJingjieMoney();
        return money;
    }

    public AttributeType GetHeroElement()
    {
        return (AttributeType)(attribute + 1);
    }
    #endregion

    /// <summary>
    /// 0 when the next grade can be taken now; otherwise what is missing: 66 level, 22 coin, 62
    /// souls, 23 items, 24 top grade (the codes UiRolesJinjiePanel uses).
    /// </summary>
    public int GetTypeISStrength()
    {
        JsonData need = DataMgr.getQualityUpgradeJDByTQ(IsPet() ? 2 : 1, strengthenId + 1);
        if (need == null || need["item"].ToString() == "0") return 24;
        if (lv < (int)need["lv"]) return 66;
        Player p = GameMgr.GamePlayer;
        if (p.COIN < (int)need["gamecoin"]) return 22;
        if (p.GetNumByBags(SoulID) < (int)need["souls"]) return 62;
        JsonData items = JsonMapper.ToObject(need["item"].ToString());
        if (items.IsArray)
            for (int i = 0; i < items.Count; i++)
                if (p.GetNumByBags((int)items[i][0]) < (int)items[i][1]) return 23;
        return 0;
    }

    public string GetHeroDesc()
    {
        return data != null && data.info != "null" ? data.info : string.Empty;
    }

    /// <summary>
    /// Quality frame sprite of the hero's grade.
    /// </summary>
    public string GetQBGIconName()
    {
        return string.Format("quality_{0}", strengthenId);
    }

    /// <summary>
    /// Reads a hero from the server's JSON: id, lv, exp, q (grade), position, skillopen (star),
    /// skill [[id, lv]], talent [[id, lv]], jiban [ids], equips [[lv, quality]], yzlv, yzexp,
    /// ornament and medal.
    /// </summary>
    public virtual void InitFromJson(JsonData json)
    {
        lv = Helper.GetInt(json, "lv", lv);
        Data = DataMgr.GetHero((int)json["id"]);
        id = (int)json["id"];
        exp = Helper.GetInt(json, "exp", exp);
        strengthenId = Helper.GetInt(json, "q", strengthenId);
        position = Helper.GetInt(json, "position", position);
        heroStar = Helper.GetInt(json, "skillopen", heroStar);
        yzlv = Helper.GetInt(json, "yzlv", yzlv);
        yzexp = Helper.GetInt(json, "yzexp", yzexp);
        if (json.ContainsKey("skill"))
            foreach (JsonData s in Helper.ListOf(json["skill"]))
                if (skills.ContainsKey((int)s[0])) skills[(int)s[0]].lv = (int)s[1];
        if (json.ContainsKey("talent"))
        {
            talents.Clear();
            foreach (JsonData t in Helper.ListOf(json["talent"])) talents[(int)t[0]] = (int)t[1];
        }
        if (json.ContainsKey("jiban"))
        {
            List<int> ids = new List<int>();
            foreach (JsonData j in Helper.ListOf(json["jiban"])) ids.Add((int)j);
            SetJiBan(ids.ToArray());
        }
        initEquipsPos(json.ContainsKey("equips") ? json["equips"] : null);
        ParseShiPing(json);
        CalcAtti();
    }

    /// <summary>
    /// A hired unit: the mercenary's hero id, level and grade.
    /// </summary>
    public virtual void InitFromMercenary(Mercenary mercenary)
    {
        lv = mercenary.lv;
        Data = DataMgr.GetHero(mercenary.heroId);
        strengthenId = mercenary.strengthenLv;
        isMercenary = true;
        initEquipsPos(null);
        CalcAtti();
    }

    public virtual Hero Clone()
    {
        Hero hero = new Hero();
        Clone(hero);
        return hero;
    }

    /// <summary>
    /// Copies this hero's state into h; skills, equipment and lists are copied, not shared.
    /// </summary>
    protected void Clone(Hero h)
    {
        h.data = data;
        h.id = id; h.lv = lv; h.exp = exp; h.heroName = heroName; h.model = model; h.quality = quality;
        h.attribute = attribute; h.strengthenId = strengthenId; h.position = position; h.totalCombat = totalCombat;
        h.baseAttr = (int[])baseAttr.Clone();
        h.maxHp = maxHp; h.hp = hp; h.atk = atk; h.atkShow = atkShow; h.attackSpeed = attackSpeed; h.def = def;
        h.wis = wis; h.hitr = hitr; h.avd = avd; h.cri = cri;
        h.islive = islive; h.yzexp = yzexp; h.yzlv = yzlv; h.fightValue = fightValue; h.isMercenary = isMercenary;
        h.isSelfHero = isSelfHero; h.heroStar = heroStar; h.comboSkillId = comboSkillId;
        h.comboHeroIds = comboHeroIds != null ? new List<int>(comboHeroIds) : null;
        h.reqSkillQueue = (int[])reqSkillQueue.Clone();
        h.skills = new Dictionary<int, SkillInfo>();
        foreach (SkillInfo s in skills.Values)
        {
            SkillInfo c = new SkillInfo();
            c.id = s.id; c.lv = s.lv; c.use = s.use;
            h.skills.Add(c.id, c);
        }
        h.talents = new Dictionary<int, int>(talents);
        h.listEquips = listEquips.ConvertAll(e => new Equip(e));
        h.extraBuffList = new List<int>(extraBuffList);
        h.extraAnger = extraAnger; h.extraDamage = extraDamage; h.decreaseDamage = decreaseDamage;
        h.armorPenetration = armorPenetration;
        h.jieExtraAttrList = jieExtraAttrList;
        h.jiBanExtraAttrList = jiBanExtraAttrList;
        h.ornament = ornament; h.medals = medals;
        h.luaVar = luaVar;
    }
}

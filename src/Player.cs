using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;

/// <summary>
/// 玩家类. The signed-in player (GameMgr.GamePlayer) or another player shown in a list or a
/// fight: its state, currencies and counters, its bags, the parsers of the server's replies and
/// the rules on them.
/// </summary>
[SLua.CustomLuaClass]
public class Player
{
    /// <summary>
    /// An item or soul count as the bags hold it.
    /// </summary>
    public class Props : global::Props
    {
        public Props(int id, int num) : base(id, num)
        {
        }
    }

    /// <summary>
    /// 蛋: an egg kind held, with its count.
    /// </summary>
    public class Egg
    {
        public int id;
        public int number;
        public int quality;
        public string name;
        public string des;
    }

    /// <summary>
    /// The egg another player is hatching, as the egg raid lists it: state -1 none, 0 hatching,
    /// 1 done.
    /// </summary>
    public class EggWar
    {
        public int eggWarId;
        public int state = -1;
    }

    /// <summary>
    /// One red dot of the main screen, by the name the server gives it.
    /// </summary>
    public class redPointType
    {
        public string name;
        public bool state;
    }

    /// <summary>
    /// One attribute of a ring or medal. type 0 is an empty slot.
    /// </summary>
    public class MedalsAttribute
    {
        public int type;
        public int value;
        public int max;

        public bool IsMax()
        {
            return type != 0 && value >= max;
        }

        public MedalsAttribute Copy()
        {
            return (MedalsAttribute)MemberwiseClone();
        }
    }

    /// <summary>
    /// 饰品: a ring (JieZhi) or medal (HuiZhang). Server JSON: guid, id, q (tier), exp, bding (hero
    /// wearing it, 0 none), mainatr [type, value] (a medal's element and value) and deputyatr, up
    /// to MaxMedalsAttribute extra rolls [type, value, max].
    /// </summary>
    public class medals : ItemsData
    {
        public const int MaxMedalsAttribute = 4;
        public int guid;
        public int bding;
        public int exp;
        public MedalsAttribute mainAtrr = new MedalsAttribute();
        public MedalsAttribute[] addtionAttr = NewAttrs();

        static MedalsAttribute[] NewAttrs()
        {
            MedalsAttribute[] a = new MedalsAttribute[MaxMedalsAttribute];
            for (int i = 0; i < a.Length; i++) a[i] = new MedalsAttribute();
            return a;
        }

        public void ParseJson(JsonData json)
        {
            if (json.IsString) json = JsonMapper.ToObject(json.ToString());
            id = (int)json["id"];
            ItemsData item = DataMgr.GetItem(id);
            if (item != null)
            {
                name = item.name;
                info = item.info;
                icon = item.icon;
                quality = item.quality;
            }
            guid = Helper.GetInt(json, "guid", guid);
            quality = Helper.GetInt(json, "q", quality);
            exp = Helper.GetInt(json, "exp", exp);
            bding = Helper.GetInt(json, "bding", 0);
            if (json.ContainsKey("mainatr"))
            {
                JsonData m = Helper.ListOf(json["mainatr"]);
                mainAtrr.type = (int)m[0];
                mainAtrr.value = (int)m[1];
                mainAtrr.max = m.Count > 2 ? (int)m[2] : mainAtrr.value;
            }
            if (json.ContainsKey("deputyatr")) ParseAddtionAttrByJson(json["deputyatr"]);
        }

        /// <summary>
        /// Extra rolls [[type, value, max], ...]; slots the JSON does not fill become empty.
        /// </summary>
        public void ParseAddtionAttrByJson(JsonData json)
        {
            JsonData list = Helper.ListOf(json);
            addtionAttr = NewAttrs();
            for (int i = 0; i < list.Count && i < MaxMedalsAttribute; i++)
            {
                addtionAttr[i].type = (int)list[i][0];
                addtionAttr[i].value = (int)list[i][1];
                addtionAttr[i].max = list[i].Count > 2 ? (int)list[i][2] : addtionAttr[i].value;
            }
        }

        public void Clone(medals other)
        {
            id = other.id; name = other.name; info = other.info; icon = other.icon; quality = other.quality;
            useAddValue = other.useAddValue;
            guid = other.guid; bding = other.bding; exp = other.exp;
            mainAtrr = other.mainAtrr.Copy();
            addtionAttr = Array.ConvertAll(other.addtionAttr, a => a != null ? a.Copy() : new MedalsAttribute());
        }

        public bool IsOrnament()
        {
            return DataMgr.GetItemType(id) == ItemType.JieZhi;
        }

        public int GetActiveCount()
        {
            int n = 0;
            foreach (MedalsAttribute a in addtionAttr) if (a != null && a.type != 0) n++;
            return n;
        }

        /// <summary>
        /// Every roll present is at its maximum.
        /// </summary>
        public bool IsAllMax()
        {
            foreach (MedalsAttribute a in addtionAttr)
                if (a != null && a.type != 0 && !a.IsMax()) return false;
            return GetActiveCount() > 0;
        }

        public int GetValueByTypeAndIndex(int index, Hero.ExtraAttrType type)
        {
            MedalsAttribute a = addtionAttr[index];
            return a != null && a.type == (int)type ? a.value : 0;
        }

        public MedalsAttribute GetMedalsAttributeByIndex(int index)
        {
            return addtionAttr[index];
        }

        public string GetMainAttributeTypeIconName()
        {
            return Helper.GetHeroAttributeIconImageName((AttributeType)mainAtrr.type);
        }

        /// <summary>
        /// One line per stat this item gives a hero of element heroAttr: "+" when put on, "-" when
        /// taken off. The main value counts only on a matching element.
        /// </summary>
        public List<string> GetAttributeStringList(AddType type, AttributeType heroAttr)
        {
            string sign = type == AddType.sub ? "-" : "+";
            List<string> list = new List<string>();
            if (!IsOrnament() && mainAtrr.type != 0 && (AttributeType)mainAtrr.type == heroAttr)
                list.Add(sign + string.Format(DataMgr.GetString(5138), mainAtrr.value));
            foreach (MedalsAttribute a in addtionAttr)
            {
                int sid = AttrStringId(a);
                if (sid != 0) list.Add(sign + string.Format(DataMgr.GetString(sid), a.value));
            }
            return list;
        }

        static int AttrStringId(MedalsAttribute a)
        {
            if (a == null) return 0;
            switch ((Hero.ExtraAttrType)a.type)
            {
                case Hero.ExtraAttrType.ATK: return 5138;
                case Hero.ExtraAttrType.DEF: return 5139;
                case Hero.ExtraAttrType.HP: return 5140;
                case Hero.ExtraAttrType.AS: return 5141;
                case Hero.ExtraAttrType.CRI: return 5163;
                case Hero.ExtraAttrType.Anger: return 5164;
                case Hero.ExtraAttrType.ExtraDamage: return 5165;
                case Hero.ExtraAttrType.DecreaseDamage: return 5166;
            }
            return 0;
        }

        /// <summary>
        /// Tip text of this very item: its stat lines.
        /// </summary>
        public string GetTipsString()
        {
            return string.Join("\n", GetAttributeStringList(AddType.add, (AttributeType)mainAtrr.type).ToArray());
        }
    }

    #region state
    public int UID;
    public string NAME = string.Empty;
    public int LV = 1;
    public int EXP;
    public int VIP;
    public int COIN;
    public int CRYSTAL;
    public int POWER;
    public int HEADID;
    public int TITLE;
    public int RANK;
    public int LASTRANK;
    public int RANKRECORD;
    public int TOTALATK;
    public int TOTALWINCOUNT;
    public int PVPPOPULARITY;
    public int HONOR;
    public int ZHANGCHANGCOIN;
    public int FIGHTSWEEPTIMES;
    public int MAXOPENSLOTNUM = 4;
    public int TeachId;
    public int FubenId;
    public int ADDEXP;
    public int GoblinCoin;
    public int RCoin;
    public int yzcoin;
    public int Blackpktimes;
    public int UseTotalCrystal;
    public int lastPower;
    public int changeNameNum;
    public int arenaResetTimeNum;
    public int worldpower;
    public int worldpowertimes;
    public int openserverday;
    public int totalprice;
    public int pktimes;
    public int smalltimes;
    public bool firstLogin;
    public bool oldrolegift;
    public bool oldrolebuygift;
    public bool doubleReward;
    public bool canUpisCheckinValue;
    public bool firsttoupGetReward;
    public FirstTopUpScript.firsttoup firstState;
    public string zoneName = string.Empty;
    public long createTime;
    public EggWar eggWar = new EggWar();

    public List<JsonData> JsonShopData = new List<JsonData>();
    public List<JsonData> JsonMailData = new List<JsonData>();
    public List<redPointType> redPoints = new List<redPointType>();
    public List<int> JJCBattledFormation = new List<int>();
    public List<GameTask> taskGameTask = new List<GameTask>();

    public Dictionary<int, Hero> Bag_heroes = new Dictionary<int, Hero>();
    public Dictionary<int, Pet> Bag_pets = new Dictionary<int, Pet>();
    public Dictionary<int, global::Props> Bag_props = new Dictionary<int, global::Props>();
    public Dictionary<int, global::Props> Bag_souls = new Dictionary<int, global::Props>();
    public Dictionary<int, medals> Bag_Ornament = new Dictionary<int, medals>();
    public Dictionary<int, medals> Bag_Medals = new Dictionary<int, medals>();
    public Dictionary<int, Egg> EggDic = new Dictionary<int, Egg>();

    Dictionary<int, Dictionary<int, FuBenLevel>> fubenLevels = new Dictionary<int, Dictionary<int, FuBenLevel>>();
    int zoneId;
    int zhanChangRefresh;
    int monthCardDay, superMonthCardDay;

    public int ZoneId { get { return zoneId; } }
    public int RoleID { get { return UID; } }
    public int MAXPOWER { get { return DataMgr.GetPower(LV); } }
    public int refreshZhanChangCount { get { return zhanChangRefresh; } }
    public int buyPowerCount { get; private set; }
    public int buyArenaCount { get; private set; }
    public int buySkillPointCount { get; private set; }
    public int buyRobEggCount { get; private set; }
    public bool IsMonthCard { get { return monthCardDay > 0; } }
    public int MonthCardDay { get { return monthCardDay; } }
    public bool IsSuperMonthCard { get { return superMonthCardDay > 0; } }
    public int SuperMonthCardDay { get { return superMonthCardDay; } }
    #endregion

    #region reply parsers
    /// <summary>
    /// Reads the entergame reply: the player's state, counters and bags, the campaign and dungeon
    /// progress, star chests, tasks, red dots and the stamina timer.
    /// </summary>
    public void createPlayer(JsonData jsd)
    {
        GameMgr.isInGame = true;
        InitPlayerData(jsd);
        zoneId = Helper.GetInt(jsd, "zone", zoneId);
        createTime = jsd.ContainsKey("createtime") ? Helper.ToLong(jsd["createtime"]) : createTime;
        EXP = Helper.GetInt(jsd, "roleexp", EXP);
        VIP = Helper.GetInt(jsd, "vip", VIP);
        COIN = Helper.GetInt(jsd, "gamecoin", COIN);
        CRYSTAL = Helper.GetInt(jsd, "crystal", CRYSTAL);
        POWER = Helper.GetInt(jsd, "power", POWER);
        ADDEXP = Helper.GetInt(jsd, "addexp", ADDEXP);
        HONOR = Helper.GetInt(jsd, "addpopularity", HONOR);
        FIGHTSWEEPTIMES = Helper.GetInt(jsd, "pvetimes", FIGHTSWEEPTIMES);
        ZHANGCHANGCOIN = Helper.GetInt(jsd, "fightcoin", ZHANGCHANGCOIN);
        GoblinCoin = Helper.GetInt(jsd, "djcoin", GoblinCoin);
        RCoin = Helper.GetInt(jsd, "rlcoin", RCoin);
        yzcoin = Helper.GetInt(jsd, "yzcoin", yzcoin);
        UseTotalCrystal = Helper.GetInt(jsd, "totalcrystal", UseTotalCrystal);
        totalprice = Helper.GetInt(jsd, "totalprice", totalprice);
        worldpower = Helper.GetInt(jsd, "worldpower", worldpower);
        worldpowertimes = Helper.GetInt(jsd, "worldpowertimes", worldpowertimes);
        openserverday = Helper.GetInt(jsd, "openserverday", openserverday);
        pktimes = Helper.GetInt(jsd, "pktimes", pktimes);
        smalltimes = Helper.GetInt(jsd, "smalltimes", smalltimes);
        Blackpktimes = Helper.GetInt(jsd, "blackpktimes", Blackpktimes);
        changeNameNum = Helper.GetInt(jsd, "changenamenum", changeNameNum);
        arenaResetTimeNum = Helper.GetInt(jsd, "resetpvpcdtimes", arenaResetTimeNum);
        buyPowerCount = Helper.GetInt(jsd, "buypowertimes", buyPowerCount);
        buyArenaCount = Helper.GetInt(jsd, "buypvptimes", buyArenaCount);
        buySkillPointCount = Helper.GetInt(jsd, "buyskilltimes", buySkillPointCount);
        buyRobEggCount = Helper.GetInt(jsd, "buyloottimes", buyRobEggCount);
        zhanChangRefresh = Helper.GetInt(jsd, "fightresettimes", zhanChangRefresh);
        GuildManager.GetInstance().guildId = Helper.GetInt(jsd, "guildid", 0);
        firstLogin = Helper.GetInt(jsd, "firstlogin", 0) == 1;
        doubleReward = Helper.GetInt(jsd, "doublereward", 0) == 1;
        oldrolegift = Helper.GetInt(jsd, "oldrolegift", 0) == 1;
        oldrolebuygift = Helper.GetInt(jsd, "oldrolebuygift", 0) == 1;
        RefreshMonthCard(Helper.GetInt(jsd, "monthday", 0) > 0, Helper.GetInt(jsd, "monthday", 0));
        RefreshSuperMonthCard(Helper.GetInt(jsd, "supermonthday", 0) > 0, Helper.GetInt(jsd, "supermonthday", 0));
        if (jsd.ContainsKey("items")) initItems(jsd["items"]);
        if (jsd.ContainsKey("chips")) InitSouls(jsd["chips"]);
        if (jsd.ContainsKey("peteggs")) initEggs(jsd["peteggs"]);
        if (jsd.ContainsKey("ornament")) AddOrnament(jsd["ornament"]);
        if (jsd.ContainsKey("medal")) AddMedals(jsd["medal"]);
        if (jsd.ContainsKey("level")) InitLevels(jsd["level"]);
        if (jsd.ContainsKey("starbox")) GameMgr.InitStarRewards(jsd["starbox"]);
        if (jsd.ContainsKey("fuben"))
            foreach (JsonData f in Helper.ListOf(jsd["fuben"]))
                SetFubenLevelInfo((int)f[0], (int)f[1], (int)f[2], (int)f[3], (int)f[4]);
        if (jsd.ContainsKey("task")) { taskGameTask.Clear(); UpdateTask(jsd); }
        if (jsd.ContainsKey("redpoint")) ParseRedPoints(jsd["redpoint"]);
        if (jsd.ContainsKey("taptime"))
        {
            GameMgr.m_powerinfor.p_taptime = (int)jsd["taptime"];
            GameMgr.m_powerinfor.nexttimes = Helper.GetInt(jsd, "nexttimes", GameMgr.m_powerinfor.p_taptime);
            GameMgr.m_powerinfor.CalcLastTime();
        }
        SetAllBagIsMyHero(true, true);
        SetAllBagIsMyHero(false, true);
        RefreshCheckin();
    }

    /// <summary>
    /// Campaign progress: [[levelId, easyStar, hardStar, hardTimes, buyNum], ...].
    /// </summary>
    void InitLevels(JsonData list)
    {
        GameMgr.levelInfos.Clear();
        foreach (JsonData l in Helper.ListOf(list))
        {
            GameMgr.Level level = new GameMgr.Level();
            level.levelId = (int)l[0];
            level.easyStar = (int)l[1];
            level.hardStar = (int)l[2];
            level.num = (int)l[3];
            level.buynum = (int)l[4];
            GameMgr.levelInfos[level.levelId] = level;
        }
    }

    /// <summary>
    /// Another player (or the player's own lineup) as a showplayerinfor/ranking/fight reply gives
    /// it: uid, name, lv (or rolelv), headid, title, rank, lastrank, rankrecord, attack,
    /// pvpwintimes, pvppopularity, peteggid/state and the fighting heros and pets.
    /// </summary>
    public void InitPlayerData(JsonData jsd)
    {
        UID = Helper.GetInt(jsd, "uid", UID);
        if (jsd.ContainsKey("name")) NAME = jsd["name"].ToString();
        LV = Helper.GetInt(jsd, "lv", Helper.GetInt(jsd, "rolelv", LV));
        HEADID = Helper.GetInt(jsd, "headid", HEADID);
        TITLE = Helper.GetInt(jsd, "title", TITLE);
        RANK = Helper.GetInt(jsd, "rank", RANK);
        LASTRANK = Helper.GetInt(jsd, "lastrank", LASTRANK);
        RANKRECORD = Helper.GetInt(jsd, "rankrecord", RANKRECORD);
        TOTALATK = Helper.GetInt(jsd, "attack", TOTALATK);
        TOTALWINCOUNT = Helper.GetInt(jsd, "pvpwintimes", TOTALWINCOUNT);
        PVPPOPULARITY = Helper.GetInt(jsd, "pvppopularity", PVPPOPULARITY);
        eggWar.eggWarId = Helper.GetInt(jsd, "peteggid", eggWar.eggWarId);
        if (jsd.ContainsKey("peteggid")) eggWar.state = Helper.GetInt(jsd, "state", eggWar.state);
        if (jsd.ContainsKey("heros")) initHero(jsd["heros"]);
        if (jsd.ContainsKey("pets")) initPet(jsd["pets"]);
    }

    public void InitPlayerData(string json)
    {
        InitPlayerData(JsonMapper.ToObject(json));
    }

    /// <summary>
    /// Replaces the heroes with the list given (JSON array of hero objects, or its text).
    /// </summary>
    public void initHero(JsonData jsd)
    {
        Bag_heroes.Clear();
        addHero(jsd);
    }

    public void initHero(string json)
    {
        initHero(JsonMapper.ToObject(json));
    }

    public void addHero(JsonData jsd)
    {
        foreach (JsonData h in Helper.ListOf(jsd)) initSingleHero(h);
    }

    public void addHero(string json)
    {
        addHero(JsonMapper.ToObject(json));
    }

    /// <summary>
    /// Adds (or refreshes) one hero from its JSON and answers it.
    /// </summary>
    public Hero initSingleHero(JsonData jsd)
    {
        return InitUnit(Bag_heroes, jsd);
    }

    T InitUnit<T>(Dictionary<int, T> bag, JsonData jsd) where T : Hero, new()
    {
        int id = (int)jsd["id"];
        T unit;
        if (!bag.TryGetValue(id, out unit))
        {
            unit = new T();
            bag.Add(id, unit);
        }
        unit.isSelfHero = this == GameMgr.GamePlayer;
        unit.InitFromJson(jsd);
        return unit;
    }

    public void initPet(JsonData jsd)
    {
        Bag_pets.Clear();
        addPet(jsd);
    }

    public void initPet(string json)
    {
        initPet(JsonMapper.ToObject(json));
    }

    public void addPet(JsonData jsd)
    {
        foreach (JsonData p in Helper.ListOf(jsd)) initSinglePet(p);
    }

    public void addPet(string json)
    {
        addPet(JsonMapper.ToObject(json));
    }

    /// <summary>
    /// Adds (or refreshes) one pet, keyed by its GUID (the pet's id), and answers it.
    /// </summary>
    public Pet initSinglePet(JsonData jsd)
    {
        return InitUnit(Bag_pets, jsd);
    }

    /// <summary>
    /// Marks every hero (isHero) or every pet as the player's own or not, and works out their
    /// bonds and stats against this player's bags.
    /// </summary>
    public void SetAllBagIsMyHero(bool isHero, bool b)
    {
        IEnumerable<Hero> list = isHero ? (IEnumerable<Hero>)Bag_heroes.Values : Bag_pets.Values;
        foreach (Hero h in list)
        {
            h.isSelfHero = b;
            h.CalcJiBan(this);
            h.GetFightCapacity();
        }
    }

    /// <summary>
    /// Replaces the items with the list given: [{id, num}, ...].
    /// </summary>
    public void initItems(JsonData jsd)
    {
        Bag_props.Clear();
        addItems(jsd);
    }

    public void initItems(string json)
    {
        initItems(JsonMapper.ToObject(json));
    }

    public void addItems(JsonData jsd)
    {
        foreach (JsonData it in Helper.ListOf(jsd)) AddToBag(Bag_props, (int)it["id"], (int)it["num"]);
    }

    public void addItems(string json)
    {
        addItems(JsonMapper.ToObject(json));
    }

    public void addItemsOne(int id)
    {
        AddToBag(Bag_props, id, 1);
    }

    /// <summary>
    /// Sets each listed item to the count given (the server's totals).
    /// </summary>
    public void UpdateItemByJsonArray(JsonData jsd)
    {
        foreach (JsonData it in Helper.ListOf(jsd)) SetItemNum((int)it["id"], (int)it["num"]);
    }

    static void AddToBag(Dictionary<int, global::Props> bag, int id, int num)
    {
        global::Props p;
        if (bag.TryGetValue(id, out p)) p.NUM += num;
        else bag.Add(id, new Props(id, num));
        if (bag[id].NUM <= 0) bag.Remove(id);
    }

    public void InitSouls(JsonData jsd)
    {
        Bag_souls.Clear();
        addSouls(jsd);
    }

    public void InitSouls(string json)
    {
        InitSouls(JsonMapper.ToObject(json));
    }

    public void addSouls(JsonData jsd)
    {
        foreach (JsonData it in Helper.ListOf(jsd)) AddToBag(Bag_souls, (int)it["id"], (int)it["num"]);
    }

    public void addSouls(string json)
    {
        addSouls(JsonMapper.ToObject(json));
    }

    public void initEggs(JsonData jsd)
    {
        EggDic.Clear();
        addEggs(jsd);
    }

    public void initEggs(string json)
    {
        initEggs(JsonMapper.ToObject(json));
    }

    public void addEggs(JsonData jsd)
    {
        foreach (JsonData it in Helper.ListOf(jsd)) AddEgg((int)it["id"], (int)it["num"]);
    }

    public void addEggs(string json)
    {
        addEggs(JsonMapper.ToObject(json));
    }

    void AddEgg(int id, int num)
    {
        Egg egg;
        if (!EggDic.TryGetValue(id, out egg))
        {
            egg = new Egg();
            egg.id = id;
            egg.quality = DataMgr.GetIdQuality(id);
            egg.name = DataMgr.GetItemName(id);
            EggDic.Add(id, egg);
        }
        egg.number += num;
        if (egg.number <= 0) EggDic.Remove(id);
    }

    /// <summary>
    /// One egg goes into the hatchery: its count drops by one. False when none is held.
    /// </summary>
    public bool fuhuaEgg(int id)
    {
        Egg egg;
        if (!EggDic.TryGetValue(id, out egg) || egg.number <= 0) return false;
        egg.number--;
        return true;
    }

    public static medals ParseJsonToData(JsonData jsd)
    {
        medals m = new medals();
        m.ParseJson(jsd);
        return m;
    }

    public static medals ParseMedalsJsonToData(JsonData jsd)
    {
        return ParseJsonToData(jsd);
    }

    public void AddOrnament(medals m) { Bag_Ornament[m.guid] = m; }
    public void AddMedals(medals m) { Bag_Medals[m.guid] = m; }
    public void UpdateOrnament(medals m) { AddOrnament(m); }
    public void UpdateMedals(medals m) { AddMedals(m); }

    public void AddOrnament(JsonData jsd)
    {
        foreach (JsonData o in Helper.ListOf(jsd)) AddOrnament(ParseJsonToData(o));
    }

    public void AddMedals(JsonData jsd)
    {
        foreach (JsonData o in Helper.ListOf(jsd)) AddMedals(ParseMedalsJsonToData(o));
    }

    /// <summary>
    /// Applies a reward reply to the bags: hero, pet, item, chip, petegg, ornament, medal, each a
    /// list of what was gained, and "reward" (AddRewards). The totals of the currencies come with
    /// the reply's main-icon fields (TalsaRiaMainIconscripts).
    /// </summary>
    public void UpdatePlayerBags(JsonData jsd)
    {
        if (jsd.ContainsKey("hero")) addHero(jsd["hero"]);
        if (jsd.ContainsKey("pet")) addPet(jsd["pet"]);
        if (jsd.ContainsKey("item")) addItems(jsd["item"]);
        if (jsd.ContainsKey("chip")) addSouls(jsd["chip"]);
        if (jsd.ContainsKey("petegg")) addEggs(jsd["petegg"]);
        if (jsd.ContainsKey("ornament")) AddOrnament(jsd["ornament"]);
        if (jsd.ContainsKey("medal")) AddMedals(jsd["medal"]);
        if (jsd.ContainsKey("reward")) AddRewards(jsd["reward"]);
        if (jsd.ContainsKey("hero") || jsd.ContainsKey("pet"))
        {
            SetAllBagIsMyHero(true, true);
            SetAllBagIsMyHero(false, true);
        }
    }

    /// <summary>
    /// Adds rewards of any kind, currencies included: a list of [id, num] or {id, num}; an entry
    /// without an id is a reward object with its own lists (as "reward" of a chest reply).
    /// </summary>
    public void AddRewards(JsonData jsd)
    {
        foreach (JsonData r in Helper.ListOf(jsd))
        {
            if (r.IsArray) AddBagNum((int)r[0], (int)r[1]);
            else if (r.ContainsKey("id")) AddBagNum((int)r["id"], (int)r["num"]);
            else UpdatePlayerBags(r);
        }
    }
    #endregion

    #region bags
    /// <summary>
    /// How many of an id the player holds, in whichever bag or currency that id lives.
    /// </summary>
    public int GetNumByBags(int id)
    {
        switch (id)
        {
            case 69998: return COIN;
            case 69999: return CRYSTAL;
            case 69997: return ADDEXP;
            case 69994: return HONOR;
            case 69993: return ZHANGCHANGCOIN;
            case 69992: return FIGHTSWEEPTIMES;
            case 69991: return POWER;
            case 69989: return GoblinCoin;
            case 69986: return RCoin;
            case 69985: return yzcoin;
            case -1003: return EXP;
        }
        switch (DataMgr.GetItemType(id))
        {
            case ItemType.Hero: return Bag_heroes.ContainsKey(id) ? 1 : 0;
            case ItemType.Pet: return Bag_pets.ContainsKey(id) ? 1 : 0;
            case ItemType.SuiPian: return Bag_souls.ContainsKey(id) ? Bag_souls[id].NUM : 0;
            case ItemType.Egg: return EggDic.ContainsKey(id) ? EggDic[id].number : 0;
            case ItemType.JieZhi: return GetOrnamentCountById(id);
            case ItemType.HuiZhang: return GetMedalsCountById(id);
        }
        return GetItemNum(id);
    }

    public bool HaveItem(int id)
    {
        return GetNumByBags(id) > 0;
    }

    /// <summary>
    /// Adds num (or takes it, when negative) to whichever bag or currency holds id.
    /// </summary>
    public void AddBagNum(int id, int num)
    {
        switch (id)
        {
            case 69998: COIN += num; return;
            case 69999: CRYSTAL += num; return;
            case 69997: ADDEXP += num; return;
            case 69994: HONOR += num; return;
            case 69993: ZHANGCHANGCOIN += num; return;
            case 69992: FIGHTSWEEPTIMES += num; return;
            case 69991: POWER += num; return;
            case 69989: GoblinCoin += num; return;
            case 69986: RCoin += num; return;
            case 69985: yzcoin += num; return;
            case -1003: EXP += num; return;
        }
        switch (DataMgr.GetItemType(id))
        {
            case ItemType.SuiPian: AddToBag(Bag_souls, id, num); return;
            case ItemType.Egg: AddEgg(id, num); return;
        }
        AddToBag(Bag_props, id, num);
    }

    public int GetItemNum(int id)
    {
        global::Props p;
        return Bag_props.TryGetValue(id, out p) ? p.NUM : 0;
    }

    /// <summary>
    /// Sets an item's count; 0 or less removes it. Answers the count before.
    /// </summary>
    public int SetItemNum(int id, int num)
    {
        int old = GetItemNum(id);
        if (num <= 0) Bag_props.Remove(id);
        else if (old > 0) Bag_props[id].NUM = num;
        else Bag_props.Add(id, new Props(id, num));
        return old;
    }

    /// <summary>
    /// Uses num of an item. Refused (false, bag untouched) when fewer are held.
    /// </summary>
    public bool UseItems(int id, int num)
    {
        int have = GetItemNum(id);
        if (num <= 0 || have < num) return false;
        SetItemNum(id, have - num);
        return true;
    }

    public bool UseItemOne(int id)
    {
        return UseItems(id, 1);
    }

    /// <summary>
    /// The materials of the recipe mixEffectId (the equipment of the next tier) are used up.
    /// </summary>
    public void UseUpdateEquipDengjieMatrial(int mixEffectId)
    {
        int kinds = DataMgr.GetMixMaterialKindCount(mixEffectId);
        for (int i = 0; i < kinds; i++)
            UseItems(DataMgr.GetMixMaterialItemId(mixEffectId, i), DataMgr.GetMixMaterialItemCount(mixEffectId, i));
    }

    public int GetOrnamentCountById(int id) { return CountById(Bag_Ornament, id); }
    public int GetMedalsCountById(int id) { return CountById(Bag_Medals, id); }

    static int CountById(Dictionary<int, medals> bag, int id)
    {
        int n = 0;
        foreach (medals m in bag.Values) if (m.id == id) n++;
        return n;
    }

    public bool RemoveOrnament(int guid) { return Bag_Ornament.Remove(guid); }
    public bool RemoveMedal(int guid) { return Bag_Medals.Remove(guid); }

    /// <summary>
    /// The ring the hero wears (null when none).
    /// </summary>
    public medals GetOrnament(int heroId) { return Worn(Bag_Ornament, heroId); }
    public medals GetMedalsItemByHeroId(int heroId) { return Worn(Bag_Medals, heroId); }

    static medals Worn(Dictionary<int, medals> bag, int heroId)
    {
        foreach (medals m in bag.Values) if (m.bding == heroId && heroId != 0) return m;
        return null;
    }

    public medals GetOrnamentByGuid(int guid)
    {
        medals m;
        return Bag_Ornament.TryGetValue(guid, out m) ? m : null;
    }

    public medals GetMedalsItemByGuid(int guid)
    {
        medals m;
        return Bag_Medals.TryGetValue(guid, out m) ? m : null;
    }

    public medals GetOrnamentByIndex(int index)
    {
        int i = 0;
        foreach (medals m in Bag_Ornament.Values) if (i++ == index) return m;
        return null;
    }

    /// <summary>
    /// A medal of that item id (the first held), or one read from the table when none is held.
    /// </summary>
    public medals GetMedalsItemById(int id)
    {
        foreach (medals m in Bag_Medals.Values) if (m.id == id) return m;
        JsonData j = new JsonData();
        j["id"] = id;
        return ParseMedalsJsonToData(j);
    }
    #endregion

    #region counters bought
    public bool BuyPower()
    {
        buyPowerCount++;
        return buyPowerCount <= VipBuyInfoData.GetInstance().GetPowerLimitByVipLv(VIP);
    }

    public bool BuyArena()
    {
        buyArenaCount++;
        return buyArenaCount <= VipBuyInfoData.GetInstance().GetArenaLimitByVipLv(VIP);
    }

    public bool BuyRotEgg()
    {
        buyRobEggCount++;
        return buyRobEggCount <= VipBuyInfoData.GetInstance().GetRobEggLimitByVipLv(VIP);
    }

    /// <summary>
    /// A bought refill: the pool now holds skillpoint points.
    /// </summary>
    public bool BuySkillPoint(int skillpoint)
    {
        buySkillPointCount++;
        SkillPointPool.GetInstance().init(skillpoint, SkillPointPool.GetInstance().restoreTime);
        return buySkillPointCount <= VipBuyInfoData.GetInstance().GetSkillPointByVipLv(VIP);
    }

    /// <summary>
    /// A bought elite reset: the level's tries are full again and one more reset is counted.
    /// </summary>
    public bool BuyChapters(int levelId)
    {
        GameMgr.Level level;
        if (!GameMgr.levelInfos.TryGetValue(levelId, out level)) return false;
        level.buynum++;
        level.num = 0;
        return true;
    }

    public void RefreshMonthCard(bool isMonthCard, int day)
    {
        monthCardDay = isMonthCard ? day : 0;
    }

    public void RefreshSuperMonthCard(bool isMonthCard, int day)
    {
        superMonthCardDay = isMonthCard ? day : 0;
    }

    public void RefreshYZCoin(JsonData jsd)
    {
        yzcoin = Helper.GetInt(jsd, "yzcoin", yzcoin);
    }

    public bool HaveGuild()
    {
        return GuildManager.GetInstance().guildId > 0;
    }
    #endregion

    #region server notices, tasks and mail
    /// <summary>
    /// Asks the server for the red dots (getredpoint) and shows them.
    /// </summary>
    public void ReqNotice()
    {
        Message.SendAsyn("getredpoint", Helper.GetNewJsonWithPlayerId(), jsd =>
        {
            if (jsd.ContainsKey("redpoint")) ParseRedPoints(jsd["redpoint"]);
            stateUpdate();
        });
    }

    /// <summary>
    /// Red dots from {name: 0/1, ...}.
    /// </summary>
    void ParseRedPoints(JsonData jsd)
    {
        foreach (string key in jsd.Keys)
        {
            redPointType r = redPoints.Find(p => p.name == key);
            if (r == null)
            {
                r = new redPointType();
                r.name = key;
                redPoints.Add(r);
            }
            JsonData v = jsd[key];
            r.state = v.IsBoolean ? (bool)v : Helper.ToInt(v) != 0;
        }
    }

    /// <summary>
    /// A reply's "notice" (non-zero) says something changed on the server: the red dots are
    /// fetched again.
    /// </summary>
    public void HandleNotice(int notice)
    {
        if (notice != 0) ReqNotice();
    }

    /// <summary>
    /// Shows the red dots on the main screen.
    /// </summary>
    public void stateUpdate()
    {
        if (Initialization.inst != null) Initialization.inst.updateTaskState();
    }

    /// <summary>
    /// The mail list was opened: its dot follows whether unread mail is left.
    /// </summary>
    public void OpenMail()
    {
        SetRedPoint("havemail", !CheckLocalMailIsAllRead());
    }

    void SetRedPoint(string name, bool state)
    {
        redPointType r = redPoints.Find(p => p.name == name);
        if (r != null) r.state = state;
    }

    public bool CheckLocalMailIsAllRead()
    {
        return !JsonMailData.Exists(m => (int)m["isread"] == 0);
    }

    /// <summary>
    /// Fetches the task list (gettask) and then runs callback.
    /// </summary>
    public void ReqTask(Action callback)
    {
        Message.Send("gettask", Helper.GetNewJsonWithPlayerId(), jsd =>
        {
            if (Helper.CheckBackMessageError(jsd))
            {
                taskGameTask.Clear();
                UpdateTask(jsd);
                if (callback != null) callback();
            }
        });
    }

    /// <summary>
    /// Tasks from "task": [[id, state, count], ...] (state 1 = done); a listed task replaces the
    /// one with its id.
    /// </summary>
    public void UpdateTask(JsonData jsd)
    {
        if (!jsd.ContainsKey("task")) return;
        foreach (JsonData t in Helper.ListOf(jsd["task"]))
        {
            GameTask task = new GameTask();
            task.t_id = (int)t[0];
            task.t_state = (int)t[1];
            task.count = t.Count > 2 ? t[2].ToString() : string.Empty;
            RemoveTask(task.t_id);
            taskGameTask.Add(task);
        }
        SetRedPoint("havetask", HasFinishTask());
    }

    public void RemoveTask(int id)
    {
        taskGameTask.RemoveAll(t => t.t_id == id);
    }

    public bool HasFinishTask()
    {
        return taskGameTask.Exists(t => t.t_state == 1);
    }

    /// <summary>
    /// The skills the skilllvup reply lists ("skill": [[id, lv], ...]) for the hero id (or pet
    /// GUID), and the skill-point pool it reports.
    /// </summary>
    public void ParseJsonDataToSkill(JsonData json, int id, bool isHero)
    {
        Hero hero = isHero ? (Bag_heroes.ContainsKey(id) ? Bag_heroes[id] : null)
                           : (Bag_pets.ContainsKey(id) ? (Hero)Bag_pets[id] : null);
        if (hero != null && json.ContainsKey("skill"))
            foreach (JsonData s in Helper.ListOf(json["skill"]))
                if (hero.skills.ContainsKey((int)s[0])) hero.skills[(int)s[0]].lv = (int)s[1];
        if (json.ContainsKey("skillpoint") && json.ContainsKey("needskillsecond"))
            SkillPointPool.GetInstance().init((int)json["skillpoint"], (int)json["needskillsecond"]);
    }
    #endregion

    #region check-in
    /// <summary>
    /// Date of the last daily check-in (yyyy-MM-dd) and the days checked in this month, both kept
    /// in LocalData.
    /// </summary>
    public string checkinTime { get { return LocalData.LoadCheckinDataTime(); } }

    public int checkinCount
    {
        get
        {
            int n;
            return int.TryParse(LocalData.LoadCheckinData(), out n) ? n : 0;
        }
    }

    public bool isCheckin { get { return checkinTime == Today(); } }

    static string Today()
    {
        return ServerTime.ShareServerTime().getTime().ToString("yyyy-MM-dd");
    }

    /// <summary>
    /// A new month (or a new check-in table version) starts the count again.
    /// </summary>
    public bool NeedRefreshChekin()
    {
        return LocalData.LoadCheckinDataMonth() != ServerTime.ShareServerTime().getTime().Month
            || LocalData.LoadCheckinDataVersion() != GameMgr.checkinVersion;
    }

    public void RefreshCheckin()
    {
        if (NeedRefreshChekin()) ResetCheckin();
        canUpisCheckinValue = !isCheckin;
    }

    public void ResetCheckin()
    {
        LocalData.SaveCheckinData("0");
        LocalData.SaveCheckinDataTime(string.Empty);
        LocalData.SaveCheckinDataMonth(ServerTime.ShareServerTime().getTime().Month);
        LocalData.SaveCheckinDataVersion(GameMgr.checkinVersion);
    }

    public void Checkin()
    {
        if (isCheckin) return;
        LocalData.SaveCheckinData((checkinCount + 1).ToString());
        LocalData.SaveCheckinDataTime(Today());
        canUpisCheckinValue = false;
    }
    #endregion

    #region levels
    /// <summary>
    /// The next campaign level to play at that difficulty.
    /// </summary>
    public int GetNewLevelId(FightHarder hard)
    {
        return hard == FightHarder.Simple ? EasyNewLevelId : HardNewLevelId;
    }

    int NewestPassed(FightHarder hard)
    {
        int best = 0;
        foreach (GameMgr.Level l in GameMgr.levelInfos.Values)
            if (l.GetStar(hard) > 0 && l.levelId > best) best = l.levelId;
        return best;
    }

    public int EasyNewPassLevelId { get { return NewestPassed(FightHarder.Simple); } }

    public int EasyNewLevelId { get { return NextLevel(EasyNewPassLevelId); } }

    /// <summary>
    /// Elite levels open only as far as the normal ones are passed.
    /// </summary>
    public int HardNewLevelId { get { return Mathf.Min(NextLevel(NewestPassed(FightHarder.Difficult)), Mathf.Max(1, EasyNewPassLevelId)); } }

    static int NextLevel(int passed)
    {
        return passed == 0 || DataMgr.GetLevel(passed + 1) != null ? passed + 1 : passed;
    }

    Dictionary<int, FuBenLevel> FubenChapter(int fubenId)
    {
        Dictionary<int, FuBenLevel> c;
        if (!fubenLevels.TryGetValue(fubenId, out c))
        {
            c = new Dictionary<int, FuBenLevel>();
            fubenLevels.Add(fubenId, c);
        }
        return c;
    }

    /// <summary>
    /// Starts a dungeon's records: one per level of its [first, last] range.
    /// </summary>
    public void InitFuBenLevelInfo(int fubenId)
    {
        ChapterData chapter = DataMgr.GetChapter(fubenId);
        if (chapter == null) return;
        JsonData range = JsonMapper.ToObject(chapter.level);
        for (int i = (int)range[0]; i <= (int)range[1]; i++) GetFubenLevel(fubenId, i);
    }

    public void SetFubenLevelInfo(int fubenId, int levelId, int star, int remainNum, int buyNum)
    {
        FuBenLevel l = GetFubenLevel(fubenId, levelId);
        l.star = star;
        l.remainNum = remainNum;
        l.buyNum = buyNum;
    }

    /// <summary>
    /// The record of a dungeon level, made on first ask.
    /// </summary>
    public FuBenLevel GetFubenLevel(int fubenId, int levelId)
    {
        Dictionary<int, FuBenLevel> c = FubenChapter(fubenId);
        FuBenLevel l;
        if (!c.TryGetValue(levelId, out l))
        {
            l = new FuBenLevel();
            l.id = levelId;
            c.Add(levelId, l);
        }
        return l;
    }

    public int GetFubenLevelRemainNum(int fubenId, int levelId)
    {
        return GetFubenLevel(fubenId, levelId).remainNum;
    }

    public bool IsPassFubenLevel(int fubenId, int levelId)
    {
        return GetFubenLevel(fubenId, levelId).star > 0;
    }

    public bool IsPassFubenLevel(int levelId)
    {
        return IsPassFubenLevel(DataMgr.GetChapterIdOfLevel(levelId), levelId);
    }

    /// <summary>
    /// The first level of the dungeon not yet passed (its last level when all are).
    /// </summary>
    public FuBenLevel GetNewFubenLevel(int fubenId)
    {
        InitFuBenLevelInfo(fubenId);
        ChapterData chapter = DataMgr.GetChapter(fubenId);
        JsonData range = JsonMapper.ToObject(chapter.level);
        for (int i = (int)range[0]; i < (int)range[1]; i++)
            if (!IsPassFubenLevel(fubenId, i)) return GetFubenLevel(fubenId, i);
        return GetFubenLevel(fubenId, (int)range[1]);
    }
    #endregion

    #region battlefield and rooms
    /// <summary>
    /// How many of the player's heroes (type 1) or pets (2) are dead in the battlefield.
    /// </summary>
    public int GetDeadHeroNum(int type)
    {
        return GameMgr.zhanChang != null ? DeadIn(GameMgr.zhanChang.myHeros, type) : 0;
    }

    public int GetQianChengTaDeadHeroNum(int type)
    {
        return DeadIn(GuildManager.GetInstance().myQianCengHeros, type);
    }

    int DeadIn(Dictionary<int, ZhanChang.HeroInfo> heros, int type)
    {
        int n = 0;
        if (heros == null) return 0;
        foreach (ZhanChang.HeroInfo h in heros.Values)
            if (h.hpPer <= 0 && (type == 1 ? Bag_heroes.ContainsKey(h.id) : Bag_pets.ContainsKey(h.id))) n++;
        return n;
    }

    /// <summary>
    /// The battlefield state of the player's units, as fightresult takes it: [[id, hpPer, anger]].
    /// </summary>
    public JsonData CreateZhanChangCommitData()
    {
        JsonData list = new JsonData();
        list.SetJsonType(JsonType.Array);
        if (GameMgr.zhanChang == null || GameMgr.zhanChang.myHeros == null) return list;
        foreach (ZhanChang.HeroInfo h in GameMgr.zhanChang.myHeros.Values)
        {
            JsonData one = new JsonData();
            one.Add(h.id);
            one.Add(h.hpPer);
            one.Add(h.angerPer);
            list.Add(one);
        }
        return list;
    }

    /// <summary>
    /// Each room's "new" tip shows until the player has entered it once on this device.
    /// </summary>
    static bool Entered(string room) { return LocalData.GetInt("enter_" + room, 0) == 1; }
    static void Enter(string room) { LocalData.SetInt("enter_" + room, 1); }

    public void EnterHeiShi() { Enter("heishi"); }
    public bool NeedShowHeiShiPkNewTips() { return !Entered("heishi"); }
    public void EnterZhanChangRom() { Enter("zhanchang"); }
    public bool NeedShowZhanChangNewTips() { return !Entered("zhanchang"); }
    public void EnterAoShanRom() { Enter("aoshan"); }
    public bool NeedShowAoShanNewTips() { return !Entered("aoshan"); }
    public void EnterWuQiKu() { Enter("wuqiku"); }
    public bool NeedShowWuQiKuNewTips() { return !Entered("wuqiku"); }
    public void EnterBomRom() { Enter("bom"); }
    public bool NeedShowBomNewTips() { return !Entered("bom"); }
    public void EnterXuKongRom() { Enter("xukong"); }
    public bool NeedShowXuKongNewTips() { return !Entered("xukong"); }
    #endregion

    #region fight values
    /// <summary>
    /// Remembers the units of an arena lineup (the player's heros and pets JSON) as used.
    /// </summary>
    public void AddJJCBattledFormation(JsonData jsd)
    {
        foreach (string key in new[] { "heros", "pets" })
        {
            if (!jsd.ContainsKey(key)) continue;
            foreach (JsonData h in Helper.ListOf(jsd[key]))
            {
                int id = (int)h["id"];
                if (!JJCBattledFormation.Contains(id)) JJCBattledFormation.Add(id);
            }
        }
    }

    /// <summary>
    /// Fight value of another player's units as shown (heroes and pets in its bags).
    /// </summary>
    public int CalOtherFightingValue()
    {
        int total = 0;
        foreach (Hero h in Bag_heroes.Values) total += h.GetFightCapacity();
        foreach (Pet p in Bag_pets.Values) total += p.GetFightCapacity();
        return total;
    }

    /// <summary>
    /// The units of the saved campaign lineup (LocalData formation 0).
    /// </summary>
    List<Hero> TuiTuHeroes()
    {
        List<Hero> list = new List<Hero>();
        string s = LocalData.getFormation(0);
        if (string.IsNullOrEmpty(s)) return list;
        foreach (JsonData g in Helper.ListOf(JsonMapper.ToObject(s)))
        {
            int id = (int)g["id"];
            bool isPet = (bool)g["isPet"];
            if (isPet && Bag_pets.ContainsKey((int)g["childId"])) list.Add(Bag_pets[(int)g["childId"]]);
            else if (!isPet && Bag_heroes.ContainsKey(id)) list.Add(Bag_heroes[id]);
        }
        return list;
    }

    public int GetTuiTuTotalAtk()
    {
        int total = 0;
        foreach (Hero h in TuiTuHeroes()) total += h.GetFightCapacity();
        return total;
    }

    public int GetTuiTuTotalCombalValue()
    {
        int total = 0;
        foreach (Hero h in TuiTuHeroes()) total += h.fightValue;
        return total;
    }

    public float GetTotalHeroAndPetFightValue()
    {
        float total = 0;
        foreach (Hero h in Bag_heroes.Values) total += h.fightValue;
        foreach (Pet p in Bag_pets.Values) total += p.fightValue;
        return total;
    }

    public float GetTotalHeroAndPetFightValueReCalc()
    {
        foreach (Hero h in Bag_heroes.Values) h.GetFightCapacity();
        foreach (Pet p in Bag_pets.Values) p.GetFightCapacity();
        return GetTotalHeroAndPetFightValue();
    }

    public JsonData CreateHeroFightJsonData(int id, int fightValue)
    {
        JsonData one = new JsonData();
        one["id"] = id;
        one["attack"] = fightValue;
        return one;
    }

    /// <summary>
    /// The updateattack parameters for one unit (its fight value, or the value given).
    /// </summary>
    public JsonData GetSendParamSingleHeroFightJson(int heroid)
    {
        Hero h = Bag_heroes.ContainsKey(heroid) ? Bag_heroes[heroid] : Bag_pets.ContainsKey(heroid) ? Bag_pets[heroid] : null;
        return GetSendParamSingleHeroFightJson(heroid, h != null ? h.GetFightCapacity() : 0);
    }

    public JsonData GetSendParamSingleHeroFightJson(int heroid, int fightValue)
    {
        JsonData param = Helper.GetNewJsonWithPlayerId();
        JsonData list = new JsonData();
        list.Add(CreateHeroFightJsonData(heroid, fightValue));
        param["fight"] = list;
        return param;
    }

    public JsonData GetSendParamAllHeroAndPetFightJson()
    {
        JsonData param = Helper.GetNewJsonWithPlayerId();
        JsonData list = new JsonData();
        list.SetJsonType(JsonType.Array);
        foreach (Hero h in Bag_heroes.Values) list.Add(CreateHeroFightJsonData(h.ID, h.fightValue));
        foreach (Pet p in Bag_pets.Values) list.Add(CreateHeroFightJsonData(p.GUID, p.fightValue));
        param["fight"] = list;
        return param;
    }

    /// <summary>
    /// Tells the server the fight values (updateattack), in the background.
    /// </summary>
    public void SendFigtValue2Sever(JsonData param)
    {
        Message.SendAsyn("updateattack", param, jsd =>
        {
            TOTALATK = Helper.GetInt(jsd, "attack", TOTALATK);
        });
    }
    #endregion
}

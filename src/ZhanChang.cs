/*
 * Holds the state of a ten-level battlefield run: per-level progress flags, the enemy player and
 * enemy hero health for each level, the player's own hero health and anger, one hired mercenary,
 * buff ids and a remaining reset count. Init creates the containers and fills them from server
 * JSON, and the other methods read or update those containers. Progress branches at levels 1, 4
 * and 7: a win there opens both the next level and the one three ahead, and AddLevelInfo removes
 * the branch not taken. Health is stored in thousandths of maximum and handed out as a 0 to 1
 * fraction.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

public class ZhanChang
{
    /// <summary>
    /// Size of levelHeros, so enemy indexes read in Init have to stay below 10.
    /// </summary>
    public const int MaxLevelNum = 10;
    /// <summary>
    /// Set only by Init from fighttimes and lowered by ResetZhangChang.
    /// </summary>
    int _resetNum;
    public int resetNum{
        get{
            return _resetNum;
        }
    }

    /// <summary>
    /// Returns the key of the first won level with an unclaimed box, in the dictionary's
    /// enumeration order. Returns 0 when no such level exists or Init has not run.
    /// </summary>
    public int GetFirstBoxLevelId(){
        if(infoList==null){
            return 0;
        }

        foreach(KeyValuePair<int, ZhanChangGuanKaInfo> kv in infoList){
            if(kv.Value.isWin && !kv.Value.isGetBox){
                return kv.Key;
            }
        }

        return 0;
    }

    /// <summary>
    /// Same test as GetFirstBoxLevelId, reduced to a yes or no.
    /// </summary>
    public bool HaveNoGetBox(){
        if(infoList==null){
            return false;
        }

        foreach (KeyValuePair<int, ZhanChangGuanKaInfo> kv in infoList)
        {
            if (kv.Value.isWin && !kv.Value.isGetBox)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Progress keyed by level id starting at 1; a level with no key here is not open.
    /// </summary>
    public Dictionary<int, ZhanChangGuanKaInfo> infoList;
    /// <summary>
    /// Keyed by 0-based position in fightenemy, the same index that levelHeros uses.
    /// </summary>
    public Dictionary<int, Player> levelList;

    public List<int> showHeroId;

    /// <summary>
    /// Buff ids, replaced by initBuff only when the JSON carries a buff array.
    /// </summary>
    public List<int> buffs;
    public Dictionary<int, int> myBuffs = new Dictionary<int, int>();
    public Dictionary<int, int> enmyBuffs = new Dictionary<int, int>();

    public Dictionary<int, HeroInfo> myHeros;
    /// <summary>
    /// One hero-health table per enemy index; an entry stays null when that enemy had no heros or
    /// pets.
    /// </summary>
    public Dictionary<int, HeroInfo>[] levelHeros;
    public MercenaryInfo mercenaryInfo;
    public Hero mercenaryHero;

    /// <summary>
    /// Level being played. Init leaves it at the id of the last fightlevel entry, and the progress
    /// and enemy-health methods read it.
    /// </summary>
    public int selLevel;

    /// <summary>
    /// Reads and edits GameMgr.zhanChang's infoList and selLevel rather than this instance's
    /// fields, so it changes this object only when this is that shared instance. With addDouble it
    /// opens the levels one and three ahead. Otherwise it opens the next level and removes the one
    /// two ahead, e.g. winning 2 adds 3 and removes 4.
    /// </summary>
    void AddLevelInfo(bool addDouble)
    {
        if(addDouble){
           if (!GameMgr.zhanChang.infoList.ContainsKey(GameMgr.zhanChang.selLevel + 1))
            {
                ZhanChangGuanKaInfo z1 = new ZhanChangGuanKaInfo();
                z1.id = GameMgr.zhanChang.selLevel + 1;
                z1.isWin = false;
                z1.isGetBox = false;
                GameMgr.zhanChang.infoList.Add(z1.id, z1);
            }

            if (!GameMgr.zhanChang.infoList.ContainsKey(GameMgr.zhanChang.selLevel + 3))
            {
                ZhanChangGuanKaInfo z1 = new ZhanChangGuanKaInfo();
                z1.id = GameMgr.zhanChang.selLevel + 3;
                z1.isWin = false;
                z1.isGetBox = false;
                GameMgr.zhanChang.infoList.Add(z1.id, z1);
            }
        }else{
            if (!GameMgr.zhanChang.infoList.ContainsKey(GameMgr.zhanChang.selLevel + 1))
            {
                ZhanChangGuanKaInfo z1 = new ZhanChangGuanKaInfo();
                z1.id = GameMgr.zhanChang.selLevel + 1;
                z1.isWin = false;
                z1.isGetBox = false;
                GameMgr.zhanChang.infoList.Add(z1.id, z1);
            }

            if (GameMgr.zhanChang.infoList.ContainsKey(GameMgr.zhanChang.selLevel + 2))
            {

                GameMgr.zhanChang.infoList.Remove(GameMgr.zhanChang.selLevel + 2);

            }
        }




    }

    /// <summary>
    /// If the selected level is not listed yet, it is only added and nothing after it opens.
    /// SetSelectLevelWin always adds it first, so when called from there the else branch runs.
    /// </summary>
    void AddLevelInfoHelp(bool addDouble)
    {
        if (!infoList.ContainsKey(GameMgr.zhanChang.selLevel))
        {
            ZhanChangGuanKaInfo z = new ZhanChangGuanKaInfo();
            z.id = GameMgr.zhanChang.selLevel;
            z.isWin = false;
            z.isGetBox = false;
            infoList.Add(z.id, z);
        }
        else
        {
            AddLevelInfo(addDouble);
        }
    }

    /// <summary>
    /// Opens levels after a win on selLevel. Levels 1, 4 and 7 open two branches, and the other
    /// levels open the next one and drop the level two ahead. Example: winning 1 opens 2 and 4.
    /// Winning 4 next opens 5 and 7 and removes 2 if it was never won. Winning 2 instead opens 3
    /// and removes 4, and winning 3 then opens 4 again.
    /// </summary>
    public void AddLevelInfo()
    {
        switch (GameMgr.zhanChang.selLevel)
        {
            case 1:
                {
                    AddLevelInfoHelp(true);
                    break;
                }
            case 2:
                {
                    AddLevelInfoHelp(false);
                    break;
                }
            case 4:
                {
                    AddLevelInfoHelp(true);
                    // Taking the skip path removes the unwon level two below, which is the start
                    // of the other branch.
                    if (infoList.ContainsKey(selLevel - 2) && !infoList[selLevel - 2].isWin)
                    {
                        infoList.Remove(selLevel - 2);
                    }
                    break;
                }
            case 5:
                {
                    AddLevelInfoHelp(false);
                    break;
                }
            case 7:
                {
                    AddLevelInfoHelp(true);
                    if (infoList.ContainsKey(selLevel - 2) && !infoList[selLevel - 2].isWin)
                    {
                        infoList.Remove(selLevel - 2);
                    }
                    break;
                }
            case 8:
                {
                    AddLevelInfoHelp(false);
                    break;
                }
            // Level 10 is the last, so nothing opens after it, and level 8 is removed if it was
            // never won.
            case 10:
                {
                    if (!infoList.ContainsKey(GameMgr.zhanChang.selLevel))
                    {
                        ZhanChangGuanKaInfo z = new ZhanChangGuanKaInfo();
                        z.id = GameMgr.zhanChang.selLevel;
                        z.isWin = false;
                        z.isGetBox = false;
                        infoList.Add(z.id, z);
                    }

                    if (infoList.ContainsKey(selLevel-2)&&!infoList[selLevel-2].isWin)
                    {
                        infoList.Remove(selLevel - 2);
                    }

                    break;
                }
            default:
                {
                    AddLevelInfoHelp(false);
                    break;
                }
        }
    }

    /// <summary>
    /// The entry is created before it is marked won, so AddLevelInfo always finds the selected
    /// level listed.
    /// </summary>
    public void SetSelectLevelWin(){
        if(!infoList.ContainsKey(selLevel)){
            ZhanChangGuanKaInfo z=new ZhanChangGuanKaInfo();
            z.isGetBox = false;
            z.isWin = false;
            z.id = selLevel;

            infoList.Add(z.id,z);
        }

        infoList[selLevel].isWin = true;

        AddLevelInfo();
    }

    /// <summary>
    /// The level has to be in infoList already, or the indexer throws.
    /// </summary>
    public void SetGetBoxOk(int level){
        infoList[level].isGetBox = true;
    }

    /// <summary>
    /// Never drops below zero.
    /// </summary>
    public void ResetZhangChang(){
        if(_resetNum>0){
            _resetNum--;
        }
    }

    /// <summary>
    /// The containers are recreated before any check, so a false return leaves earlier sections
    /// filled and later ones empty; myBuffs and enmyBuffs are left as they were. It returns false
    /// for null input or for a section that is not an array.
    /// </summary>
    public  bool  Init(LitJson.JsonData jsd)
    {
        //初始化数据
        buffs = new List<int>();
        myHeros = new Dictionary<int, HeroInfo>();
        levelHeros = new Dictionary<int, HeroInfo>[MaxLevelNum];
        infoList = new Dictionary<int, ZhanChangGuanKaInfo>();
        levelList = new Dictionary<int, Player>();
        showHeroId = new List<int>();

        if (jsd == null)
            return false;
        _resetNum = (int)jsd["fighttimes"];
        JsonData level = jsd["fightlevel"];
        if (!level.IsArray)
        {
            return false;
        }
        //初始化关卡数据
        for (int i = 0; i < level.Count; ++i)
        {
            JsonData info = level[i];
            if (!info.IsArray)
            {
                return false;
            }
            ZhanChangGuanKaInfo item = new ZhanChangGuanKaInfo();
            item.id = (int)info[0];
            // Each level entry is [id, won, boxTaken], and any non-zero flag counts as true, e.g.
            // [3,1,0] is level 3 won with its box unclaimed.
            item.isWin = (int)info[1] == 0 ? false : true;
            item.isGetBox = (int)info[2] == 0 ? false : true;
            infoList.Add(item.id, item);
            // Overwritten for each entry, so selLevel ends at the last entry's id, or keeps its
            // old value when the array is empty.
            selLevel = item.id;
        }

        //敌方信息
        JsonData enemy = jsd["fightenemy"];
        if (!enemy.IsArray)
        {
            return false;
        }

        mercenaryHero = null;
        this.mercenaryInfo = new MercenaryInfo();
        // The mercenary is cleared first, so without buylansquenet it stays at its defaults (id
        // -1, hpPer 1000).
        if (jsd.ContainsKey("buylansquenet"))
        {
            SetMercenary(jsd);
        }

        for (int i = 0; i < enemy.Count; ++i)
        {
            Player player = new Player();
            JsonData info = enemy[i];
            player.InitPlayerData(info);

            if (info.ContainsKey("heros"))
            {
                JsonData herosHp = info["heros"];
                if (!herosHp.IsArray)
                {
                    return false;
                }

                player.initHero(herosHp);

                for (int j = 0; j < herosHp.Count; ++j)
                {
                    // blood is stored as hpPer unchanged and is later read back divided by 1000.
                    AddHeroInfo((int)herosHp[j]["id"], (int)herosHp[j]["blood"], i);
                }
            }
            
            if (info.ContainsKey("pets"))
            {
                JsonData petsHp = info["pets"];

                player.initPet(petsHp);

                for (int j = 0; j < petsHp.Count; ++j)
                {
                    AddHeroInfo((int)petsHp[j]["id"], (int)petsHp[j]["blood"], i);
                }
            }
            
            // Index i keys both levelList and levelHeros, so both follow the order of fightenemy.
            levelList.Add(i, player);
            showHeroId.Add((int)info["heroid"]);
        }

        //我方血量
        JsonData herosHp1 = jsd["fighthero"];
        if (!herosHp1.IsArray)
        {
            return false;
        }
        for (int i = 0; i < herosHp1.Count; ++i)
        {
            JsonData info = herosHp1[i];
            if (!info.IsArray)
            {
                return false;
            }

            HeroInfo item = new HeroInfo();
            // Each own-hero entry is [id, hpPer, angerPer]; a repeated id makes Dictionary.Add
            // throw.
            item.id = (int)info[0];
            item.hpPer = (int)info[1];
            item.angerPer = (int)info[2];
            myHeros.Add(item.id, item);
        }

        

        //Buff



        initBuff(jsd);

        
        return true;
    }

    /// <summary>
    /// Every entry goes through SetMercenaryHero, so later entries overwrite the fields set by
    /// earlier ones.
    /// </summary>
    void SetMercenary(LitJson.JsonData jsd)
    {
        JsonData buylnasquent = jsd["buylansquenet"];

        for (int i = 0; i < buylnasquent.Count; ++i)
        {
            JsonData js = buylnasquent[i];
            SetMercenaryHero(js);
        }
    }


    /// <summary>
    /// A hero block takes priority over a pet block when both are present. Without blood or rage,
    /// the earlier health and anger stay, which after Init are 1000 and 0.
    /// </summary>
    public void SetMercenaryHero(JsonData jsd)
    {
        mercenaryInfo.m.uid = (int)jsd["uid"];
        mercenaryInfo.m.name = (string)jsd["name"];

        mercenaryInfo.m.use = true;

        if (jsd.ContainsKey("attack"))
        {
            mercenaryInfo.m.tempFightValue = (int)jsd["attack"];
 
        }

        if (jsd.ContainsKey("hero"))
        {
            JsonData hero = jsd["hero"];
            Hero hero1 = new Hero();
            hero1.InitFromJson(hero);
            hero1.isMercenary = true;

            mercenaryHero = hero1;

            mercenaryInfo.id = hero1.ID;
            mercenaryInfo.m.heroId = hero1.ID;
            mercenaryInfo.m.lv = hero1.LV;
            mercenaryInfo.m.strengthenLv = hero1.STRENGTHENID;

            if (hero.ContainsKey("blood"))
            {
                mercenaryInfo.hpPer = (int)hero["blood"];
            }

            if (hero.ContainsKey("rage"))
            {
                mercenaryInfo.angerPer = (int)hero["rage"];
            }
        }
        else if (jsd.ContainsKey("pet"))
        {
            JsonData pet = jsd["pet"];
            Pet p = new Pet();
            p.InitFromJson(pet);

            p.isMercenary = true;

            mercenaryHero = p;

            mercenaryInfo.id = p.ID;
            mercenaryInfo.m.heroId = p.ID;
            mercenaryInfo.m.lv = p.LV;
            mercenaryInfo.m.strengthenLv = p.STRENGTHENID;

            if (pet.ContainsKey("blood"))
            {
                mercenaryInfo.hpPer = (int)pet["blood"];
            }

            if (pet.ContainsKey("rage"))
            {
                mercenaryInfo.angerPer = (int)pet["rage"];
            }
        }
    }

    public bool IsSameMercenary(int uid, int heroId)
    {
        return mercenaryInfo.m.uid == uid && mercenaryInfo.m.heroId == heroId;
    }

    public class HeroInfo
    {
        public int id;
        /// <summary>
        /// Health in thousandths of maximum: 1000 is full, and 0 is what IsDead treats as dead.
        /// </summary>
        public int hpPer = 1000;
        public int angerPer = 0;
    }

    public class MercenaryInfo
    {
        public int id = -1;
        public int hpPer = 1000;
        public Mercenary m = new Mercenary();
        public int angerPer = 0;
    }

    public class ZhanChangGuanKaInfo
    {
        public int id;
        public bool isWin;
        public bool isGetBox;
    }

    /// <summary>
    /// 初始化buff
    /// </summary>
    /// <param name="jsd"></param>
    public void initBuff(JsonData jsd)
    {
        // Without a buff key, or when its value is not an array, the current list is kept;
        // otherwise the list is replaced.
        if (!jsd.ContainsKey("buff"))
            return;

        JsonData buff = jsd["buff"];
        if (buff != null && buff.IsArray)
        {
            buffs.Clear();

            for (int i = 0; i < buff.Count; i++)
            {
                buffs.Add((int)buff[i]);
            }
        }
    }

    /// <summary>
    /// Searches from 0 for the highest key, so infoList needs a positive key or the final lookup
    /// throws.
    /// </summary>
    public int GetLastGuanKa()
    {
        int num = 0;
        foreach(var kv in infoList.Keys)
        {
            if(kv>num)
            {
                num = kv;    
            }
        }

        return infoList[num].id;
    }

    /// <summary>
    /// Away from levels 1, 4 and 7, the result is the last won level, or the one after it once its
    /// box is claimed, e.g. won 5 with its box claimed gives 6. At a branch level, the result stays
    /// on the won level when both or neither follow-up level is listed. When exactly one is listed,
    /// it is the highest listed level, plus one if the branch level's box is claimed.
    /// </summary>
    public int GetLastWinBoxOrWinGuanKa()
    {
        int id = GetLastWinGuanKa();

        if (id == 1)
        {
            if (infoList.ContainsKey(id + 1) && infoList.ContainsKey(id + 3))
            {
                return id;
            }
            else if (!(infoList.ContainsKey(id + 1)) && !(infoList.ContainsKey(id + 3)))
            {
                return id;
            }
            else
            {
                //两个之一存在
                if (infoList[id].isGetBox)
                {
                    return GetLastGuanKa() + 1;
                }
                else
                {
                    return GetLastGuanKa();
                }
            }
        }
        else if (id == 4)
        {
            if (infoList.ContainsKey(id + 1) && infoList.ContainsKey(id + 3))
            {
                return id;
            }
            else if (!(infoList.ContainsKey(id + 1)) && !(infoList.ContainsKey(id + 3)))
            {
                return id;
            }
            else
            {
                //两个之一存在
                if (infoList[id].isGetBox)
                {
                    return GetLastGuanKa() + 1;
                }
                else
                {
                    return GetLastGuanKa();
                }
            }
        }
        else if (id == 7)
        {
            if (infoList.ContainsKey(id + 1) && infoList.ContainsKey(id + 3))
            {
                return id;
            }
            else if (!(infoList.ContainsKey(id + 1)) && !(infoList.ContainsKey(id + 3)))
            {
                return id;
            }
            else
            {
                //两个之一存在
                if (infoList[id].isGetBox)
                {
                    return GetLastGuanKa() + 1;
                }
                else
                {
                    return GetLastGuanKa();
                }
            }
        }

        if (infoList[id].isGetBox)
        {
            return id + 1;
        }
        else
        {
            return id;
        }

        
    }

    /// <summary>
    /// Falls back to 1 when nothing is won, which needs level 1 to be in infoList.
    /// </summary>
    public int GetLastWinGuanKa()
    {
        int num = 0;
        foreach (var kv in infoList.Keys)
        {
            if (kv > num && infoList[kv].isWin)
            {
                num = kv;
            }
        }

        if (num == 0)
        {
            num = 1;
        }


        return infoList[num].id;
    }

    /// <summary>
    /// True unless the highest listed level is 1.
    /// </summary>
    public bool NeedMoveCamera()
    {
        if (GetLastGuanKa() == 1)
        {
            return false;
        }
        
        return true;
    }

    /// <summary>
    /// Level n maps to enemy index n-1; the table is null when that enemy had no heros or pets.
    /// </summary>
    public Dictionary<int, HeroInfo> GetEnemyHeros()
    {
        return levelHeros[selLevel - 1];
    }

    /// <summary>
    /// hp becomes thousandths of maxhp, e.g. 300 of 1200 gives 250, while anger is stored unscaled.
    /// </summary>
    public void SetMyHeros(int heroId, int hp,int maxhp, int anger,int maxanger)
    {
        if (myHeros.ContainsKey(heroId))
        {
            HeroInfo info = myHeros[heroId];
            info.hpPer = Mathf.RoundToInt(hp * 1.0f / maxhp * 1000);
            info.angerPer = anger;
        }
        else
        {
            HeroInfo info = new HeroInfo();
            info.id = heroId;
            info.hpPer = Mathf.RoundToInt(hp * 1.0f / maxhp * 1000);
            info.angerPer = anger;
            myHeros.Add(info.id, info);
        }
    }

    /// <summary>
    /// Same scaling as SetMyHeros, written into the selected level's enemy table.
    /// </summary>
    public void SetEnemyHeros(int heroId, int hp,int maxhp, int anger,int maxanger)
    {
        Dictionary<int, HeroInfo> heros = GetEnemyHeros();
        if (heros.ContainsKey(heroId))
        {
            HeroInfo info = heros[heroId];

            info.hpPer = Mathf.RoundToInt(hp * 1.0f / maxhp * 1000);
            info.angerPer = anger;
        }
        else
        {
            HeroInfo info = new HeroInfo();
            info.id = heroId;

            info.hpPer = Mathf.RoundToInt(hp * 1.0f / maxhp * 1000);
            info.angerPer = anger;
            heros.Add(info.id, info);
        }
    }

    /// <summary>
    /// Returns [health fraction, anger], e.g. hpPer 250 gives 0.25, or null for an unknown hero.
    /// </summary>
    public float[] GetMyHeroHpPer(int heroId)
    {
        if (myHeros.ContainsKey(heroId))
        {
            HeroInfo info = myHeros[heroId];
            return new float[] { info.hpPer / 1000.0f,info.angerPer };
        }
        else
        {
            return null;
        }
    }

    public float[] GetEnemyHeroHpPer(int heroId)
    {
        Dictionary<int, HeroInfo> heros = GetEnemyHeros();
        if (heros.ContainsKey(heroId))
        {
            HeroInfo info = heros[heroId];
            return new float[] { info.hpPer / 1000.0f,info.angerPer };
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// Creates the enemy's table on first use; a repeated hero id for the same enemy makes Add
    /// throw.
    /// </summary>
    void AddHeroInfo(int heroId, int hpPer,int index)
    {
        HeroInfo info = new HeroInfo();
        info.id = heroId;
        info.hpPer = hpPer;

        if (levelHeros[index] == null)
            levelHeros[index] = new Dictionary<int, HeroInfo>();

        levelHeros[index].Add(info.id, info);
    }

    /// <summary>
    /// Same thousandths scaling as SetMyHeros.
    /// </summary>
    public void SetMercenaryHpPer(int hp,int maxhp, int anger,int maxanger)
    {
        mercenaryInfo.hpPer = Mathf.RoundToInt(hp * 1.0f / maxhp * 1000);
        mercenaryInfo.angerPer = anger;
    }

    public float GetMercenaryHpPer()
    {
        return mercenaryInfo.hpPer / 1000.0f;
    }

    /// <summary>
    /// Picks the health table by the current entry scene: this battlefield's own heroes or the
    /// guild's table. Any other scene, or an unknown id, gives null.
    /// </summary>
    public static HeroInfo GetHpInfo(int heroId)
    {
        if (UiFormation.s_entryScene == UiFormation.entryScene.ZhanChang)
        {
            if (GameMgr.zhanChang.myHeros.ContainsKey(heroId))
            {
                return GameMgr.zhanChang.myHeros[heroId];
            }
        }
        else if (UiFormation.s_entryScene == UiFormation.entryScene.GongHuiQianCheng)
        {
            if (GuildManager.GetInstance().myQianCengHeros.ContainsKey(heroId))
            {
                return GuildManager.GetInstance().myQianCengHeros[heroId];
            }
        }

        return null;
    }

    /// <summary>
    /// Only an exact 0 counts as dead, and heroes with no entry count as alive.
    /// </summary>
    public static bool IsDead(int heroId)
    {
        HeroInfo info = GetHpInfo(heroId);
        if (info != null)
        {
            return info.hpPer == 0;
        }
        else
        {
            return false;
        }
    }
}

using System.Collections.Generic;
using LitJson;
using UnityEngine;

/// <summary>
/// The player's guild, held in one process-wide instance: the guild's data and members from the
/// guild replies, the guild war and small-battle stages, and the hero states of the guild tower
/// (qianceng) run.
/// </summary>
public class GuildManager
{
    /// <summary>
    /// 0 joins at once, 1 needs approval, 2 takes nobody.
    /// </summary>
    public enum GuildType
    {
        Open, Apply, Close
    }

    /// <summary>
    /// Ordered from the highest rank down; the windows compare and step through these values.
    /// Permissions_kick is sent to the server to remove a member.
    /// </summary>
    public enum Permissions
    {
        Permissions_Master, Permissions_viceMaster, Permissions_hight, Permissions_normal, Permissions_kick
    }

    /// <summary>
    /// 0 (no member of the enum) means the small battle is not open.
    /// </summary>
    public enum SmallFightStateEnum
    {
        matching = 1, search, battle, result
    }

    /// <summary>
    /// Stages of the guild war, starting at 1; the rules window shows page state - 1.
    /// </summary>
    public enum guildfightstateEnum
    {
        Show = 1, ready, battle, battleResult
    }

    static GuildManager _instance = null;

    public static GuildManager GetInstance()
    {
        if (_instance == null)
        {
            _instance = new GuildManager();
        }
        return _instance;
    }

    public int guildId;
    public string guildName = string.Empty;
    public int guildLv;
    public int guildIconId;
    public int guildCoin;
    public int guildTotalValue;
    public int guildNum;
    public int guildMaxNum;
    public int checkinNum;
    public string ownGuildPoint = "0";
    public string guildXuanYan = string.Empty;
    public GuildType type;
    public int guildLimitLv;
    public bool ownSignputState;
    public bool ownguildpresent;
    public List<JsonData> reqAddGongHuiList = new List<JsonData>();
    List<GuildMember> members = new List<GuildMember>();

    public guildfightstateEnum guildfightstate;
    public int ApplyBattleState;
    public int ownfightstate;
    public JsonData ownfightlife = NewArray();
    public SmallFightStateEnum smallFightState;
    public int smallfighttimes;
    public int _maxSmallBattleNum;

    public JsonData qiancengfightlife = NewArray();
    public JsonData qiancengEnemyfightlife = NewArray();
    public Dictionary<int, ZhanChang.HeroInfo> myQianCengHeros = new Dictionary<int, ZhanChang.HeroInfo>();
    public Dictionary<int, ZhanChang.HeroInfo> myQianCengEnemyHeros = new Dictionary<int, ZhanChang.HeroInfo>();
    public ZhanChang.MercenaryInfo mercenaryInfo = new ZhanChang.MercenaryInfo();

    static JsonData NewArray()
    {
        JsonData jsd = new JsonData();
        jsd.SetJsonType(JsonType.Array);
        return jsd;
    }

    public int maxSmallBattleNum
    {
        get { return _maxSmallBattleNum; }
    }

    /// <summary>
    /// The local player's rank, read from the member list.
    /// </summary>
    public Permissions selfType
    {
        get
        {
            GuildMember self = GetMember(GameMgr.GamePlayer.UID);
            return self != null ? self.type : Permissions.Permissions_normal;
        }
    }

    /// <summary>
    /// Applies each key the reply carries: "openguild" and "joinguild" carry the whole guild, the
    /// donation reply only the changed values. "guildmember" and "guildapply" replace the lists.
    /// </summary>
    public void Parse(JsonData jsd)
    {
        if (jsd.ContainsKey("guildid")) guildId = (int)jsd["guildid"];
        if (jsd.ContainsKey("guildname")) guildName = (string)jsd["guildname"];
        if (jsd.ContainsKey("guildicon")) guildIconId = (int)jsd["guildicon"];
        if (jsd.ContainsKey("guildtotalpoint")) guildTotalValue = (int)jsd["guildtotalpoint"];
        if (jsd.ContainsKey("guildcoin")) guildCoin = (int)jsd["guildcoin"];
        if (jsd.ContainsKey("signputnum")) checkinNum = (int)jsd["signputnum"];
        if (jsd.ContainsKey("ownguildpoint")) ownGuildPoint = jsd["ownguildpoint"].ToString();
        if (jsd.ContainsKey("guildsign")) guildXuanYan = (string)jsd["guildsign"];
        if (jsd.ContainsKey("guildtype")) type = (GuildType)(int)jsd["guildtype"];
        if (jsd.ContainsKey("guildlimitlv")) guildLimitLv = (int)jsd["guildlimitlv"];
        if (jsd.ContainsKey("ownsignputstate")) ownSignputState = (int)jsd["ownsignputstate"] > 0;
        if (jsd.ContainsKey("ownguildpresent")) ownguildpresent = (int)jsd["ownguildpresent"] > 0;
        if (jsd.ContainsKey("guildlv"))
        {
            guildLv = (int)jsd["guildlv"];
            RefreshGuilidMaxNum();
        }
        if (jsd.ContainsKey("guildmember"))
        {
            members.Clear();
            JsonData list = jsd["guildmember"];
            for (int i = 0; i < list.Count; i++)
            {
                GuildMember member = new GuildMember();
                member.ParseJson(list[i]);
                members.Add(member);
            }
            guildNum = members.Count;
        }
        if (jsd.ContainsKey("guildapply"))
        {
            reqAddGongHuiList.Clear();
            for (int i = 0; i < jsd["guildapply"].Count; i++)
            {
                reqAddGongHuiList.Add(jsd["guildapply"][i]);
            }
        }
    }

    /// <summary>
    /// Fetches the guild again and redraws the member panel when the reply arrives.
    /// </summary>
    public void ReqRefreshGuildInfo()
    {
        Message.SendAsyn("openguild", Helper.GetNewJsonWithPlayerId(), (JsonData jsd) =>
        {
            if ((int)jsd["error"] == 0)
            {
                Parse(jsd);
                TalsaRiaGongHuiMemberPanelScript.RefresGuildUi();
            }
        });
    }

    public void RefreshGuilidMaxNum()
    {
        guildMaxNum = DataMgr.ghLvlupInfo[guildLv].people;
    }

    /// <summary>
    /// Highest rank first, then the larger contribution.
    /// </summary>
    public void SortMember()
    {
        members.Sort((a, b) => a.type != b.type ? a.type.CompareTo(b.type) : b.gongXianValue.CompareTo(a.gongXianValue));
    }

    public GuildMember GetMember(int uid)
    {
        return members.Find(m => m.playerId == uid);
    }

    /// <summary>
    /// Null past the end, which the member panel uses to drop surplus cells.
    /// </summary>
    public GuildMember GetGuildMemberByIndex(int index)
    {
        return index < members.Count ? members[index] : null;
    }

    public int GetMemberCount()
    {
        return members.Count;
    }

    public GuildMember GetGuildMaster()
    {
        return members.Find(m => m.IsMaster());
    }

    public void RemoveByUID(int uid)
    {
        members.RemoveAll(m => m.playerId == uid);
        guildNum = members.Count;
    }

    /// <summary>
    /// After leaving or disbanding: the player has no guild any more.
    /// </summary>
    public void DisGuild()
    {
        guildId = 0;
        guildName = string.Empty;
        guildLv = 0;
        guildNum = 0;
        guildTotalValue = 0;
        checkinNum = 0;
        ownSignputState = false;
        ownguildpresent = false;
        members.Clear();
        reqAddGongHuiList.Clear();
    }

    public void Checkin()
    {
        ownSignputState = true;
        checkinNum++;
    }

    /// <summary>
    /// The first guild war fight is the one with no saved lineup ("ownfightlife" rows).
    /// </summary>
    public bool IsFirstGongHuiZhan()
    {
        return ownfightlife == null || ownfightlife.Count == 0;
    }

    /// <summary>
    /// Rows [roleId, state, grid index] from "ownfightlife"; state 0 is dead.
    /// </summary>
    public List<int[]> GetGongHuiZhanLayout()
    {
        List<int[]> layout = new List<int[]>();
        for (int i = 0; i < ownfightlife.Count; i++)
        {
            JsonData row = ownfightlife[i];
            layout.Add(new int[] { (int)row[0], (int)row[1], (int)row[2] });
        }
        return layout;
    }

    /// <summary>
    /// Rows [roleId, state] of the tower heroes; state 0 is dead.
    /// </summary>
    public List<int[]> GetGongHuiQianChengTaLayout()
    {
        List<int[]> layout = new List<int[]>();
        foreach (ZhanChang.HeroInfo info in myQianCengHeros.Values)
        {
            layout.Add(new int[] { info.id, info.hpPer > 0 ? 1 : 0 });
        }
        return layout;
    }

    public void ResetMyQianCengHeros()
    {
        myQianCengHeros.Clear();
    }

    public void ResetMyQianCengEnemyHeros()
    {
        myQianCengEnemyHeros.Clear();
    }

    public void RefreshMyAllQianCengHerosValue()
    {
        FillHeros(myQianCengHeros, qiancengfightlife);
    }

    public void RefreshEneryAllQianCengHerosValue()
    {
        FillHeros(myQianCengEnemyHeros, qiancengEnemyfightlife);
    }

    /// <summary>
    /// Each row is [id, hp in thousandths, rage], as the tower reply and "towerfightresult" carry
    /// them.
    /// </summary>
    static void FillHeros(Dictionary<int, ZhanChang.HeroInfo> heros, JsonData life)
    {
        heros.Clear();
        for (int i = 0; i < life.Count; i++)
        {
            ZhanChang.HeroInfo info = new ZhanChang.HeroInfo();
            info.id = (int)life[i][0];
            info.hpPer = (int)life[i][1];
            info.angerPer = (int)life[i][2];
            heros[info.id] = info;
        }
    }

    public void SetMyHeros(int heroId, int hp, int maxhp, int anger, int maxanger)
    {
        SetHero(myQianCengHeros, heroId, hp, maxhp, anger);
    }

    public void SetEnemyHeros(int heroId, int hp, int maxhp, int anger, int maxanger)
    {
        SetHero(myQianCengEnemyHeros, heroId, hp, maxhp, anger);
    }

    static void SetHero(Dictionary<int, ZhanChang.HeroInfo> heros, int heroId, int hp, int maxhp, int anger)
    {
        if (!heros.ContainsKey(heroId))
        {
            heros[heroId] = new ZhanChang.HeroInfo();
            heros[heroId].id = heroId;
        }
        heros[heroId].hpPer = Mathf.RoundToInt(hp * 1.0f / maxhp * 1000);
        heros[heroId].angerPer = anger;
    }

    public float[] GetMyHeroHpPer(int heroId)
    {
        return GetHpPer(myQianCengHeros, heroId);
    }

    public float[] GetEnemyHeroHpPer(int heroId)
    {
        return GetHpPer(myQianCengEnemyHeros, heroId);
    }

    /// <summary>
    /// [health ratio 0..1, rage], or null for a hero the run has not seen.
    /// </summary>
    static float[] GetHpPer(Dictionary<int, ZhanChang.HeroInfo> heros, int heroId)
    {
        if (!heros.ContainsKey(heroId))
        {
            return null;
        }
        return new float[] { heros[heroId].hpPer / 1000.0f, heros[heroId].angerPer };
    }

    public void SetMercenaryHpPer(int hp, int maxhp, int anger, int maxanger)
    {
        mercenaryInfo.hpPer = Mathf.RoundToInt(hp * 1.0f / maxhp * 1000);
        mercenaryInfo.angerPer = anger;
    }

    public float GetMercenaryHpPer()
    {
        return mercenaryInfo.hpPer / 1000.0f;
    }

    public bool IsSameMercenary(int uid, int heroId)
    {
        return mercenaryInfo.m.uid == uid && mercenaryInfo.m.heroId == heroId;
    }
}

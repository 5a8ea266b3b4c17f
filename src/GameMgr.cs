using System.Collections.Generic;
using UnityEngine;
using LitJson;

/// <summary>
/// 游戏管理. The running game's shared state: the player, the fight being set up, the campaign
/// progress and selections, the screens to reopen, and the moves between systems.
/// </summary>
[SLua.CustomLuaClass]
public class GameMgr
{
    /// <summary>
    /// The fight being prepared: level, lineups and the scene size.
    /// </summary>
    public class GameData
    {
        public class Slot
        {
            public int slot;
            public Hero hero;
            public bool isMercenary;
        }

        public int levelId;
        public string StatisticsPassLevelName = string.Empty;
        public TeamSlot teamSlot = TeamSlot.Slot4;
        public List<Slot> myTeam = new List<Slot>();
        public List<Slot> enemyTeam = new List<Slot>();
        public List<Slot> helpTeam = new List<Slot>();
    }

    /// <summary>
    /// Where a "go" link leads (tables write the number).
    /// </summary>
    public enum GoType
    {
        Null = 0,
        Easy = 1,
        Hard = 2,
        Fuben = 3,
        Shop = 4,
        activeGO = 5,
        bmpk = 6,
        Portal = 7,
        FubenAndHard = 8,
        guildSmallBattle = 9,
        NoGo = 10,
    }

    /// <summary>
    /// Progress of one campaign level: stars on each difficulty, elite tries used and resets
    /// bought.
    /// </summary>
    public class Level
    {
        public int levelId;
        public int easyStar;
        public int hardStar;
        public int num;
        public int buynum;

        public int GetStar(FightHarder hard)
        {
            return hard == FightHarder.Simple ? easyStar : hardStar;
        }
    }

    /// <summary>
    /// The two star chests of a chapter: 1 once taken.
    /// </summary>
    public class StarReward
    {
        public int reward1;
        public int reward2;
    }

    /// <summary>
    /// What the black market streak is paid with; the numbers are MoneyType's.
    /// </summary>
    public enum blackMarkTickTypeEnum
    {
        money = 1,
        cystal = 2,
    }

    /// <summary>
    /// Screens of the function-opening list (ForecastData ids) the code names.
    /// </summary>
    public static class BarrierOpenExperience
    {
        public const int none = 0;
        public const int ZhanChang = 8;
    }

    public static Player GamePlayer = new Player();
    public static GameData gameData = new GameData();
    public static ZhanChang zhanChang = new ZhanChang();
    public static FightType s_fightType = FightType.NULL;
    public static FightHarder hardType = FightHarder.Simple;
    public static OpenUI EveryDayOpenUi = OpenUI.None;
    public static OpenUI FightOpenUi = OpenUI.None;
    public static bool IsHaveEveryDayActivity;
    public static Dictionary<OpenUI, GameObject> GameObjectUIDic = new Dictionary<OpenUI, GameObject>();
    public static Dictionary<int, Level> levelInfos = new Dictionary<int, Level>();
    public static Dictionary<int, StarReward> starRewards = new Dictionary<int, StarReward>();
    public static ShopType GameShop = ShopType.None;
    public static bool isSmallBattle;
    public static bool isFuDanOver;
    public static bool isInGame;
    public static bool isLogin;
    public static bool SendAllFigthValue;
    public static bool showTongGuanLevel;
    public static bool TeachOpenMainBagUi;
    public static bool canChooseSever;
    public static bool useTouch = true;
    public static bool GameSoundState = true;
    public static float timeScale = 1f;
    public static int s_fightEggId;
    public static int s_fightEggPlayerUID;
    public static int s_fightEggTime;
    public static int blackMarkWin;
    public static int blackMarkLost;
    public static blackMarkTickTypeEnum blackMarkTickType = blackMarkTickTypeEnum.money;
    public static int QianChengAssistNum;
    public static List<int> QianChengSelectBuff = new List<int>();
    public static List<int> BlackShopBuffList = new List<int>();
    public static int BombActivity = -1;
    public static int ArenaRefresh;
    public static int playerPvpId;
    public static int easySelLevelId;
    public static int hardSelLevelId;
    public static int fubenSelLevelId;
    public static GoType goType = GoType.Null;
    public static int goLevelId;
    public static int goEasyLevelId;
    public static int goHardLevelId;
    public static int goFubenId;
    public static int SuiPianGoCurrentId;
    public static int showShopTime;
    public static List<int> shoptimes = new List<int>();
    public static int checkinVersion;
    public static string deviceId = string.Empty;
    public static string rightArrow = string.Empty;
    public static Global global;
    public static GameObject globalObj;
    public static GameObject mainUI;
    public static GameObject openParentObj;
    public static PowerInfor m_powerinfor = new PowerInfor();

    /// <summary>
    /// Marks a function-opening entry as seen (its LocalData flag, named as the entry).
    /// </summary>
    public static void SetAlreadyOpenUi(int id)
    {
        ForecastData info = DataMgr.GetForecastDataInfoById(id);
        if (info != null) LocalData.SetInt(info.name, 1);
    }

    /// <summary>
    /// Loads a scene, through the loading screen when showLoading is set.
    /// </summary>
    public static void LoadLevel(string level, bool showLoading = true)
    {
        if (showLoading) Loading.LoadLevel(level);
        else Application.LoadLevel(level);
    }

    public static void Go(GoType type, int id)
    {
        Go(type, id, -1);
    }

    /// <summary>
    /// Opens the system a link leads to: a campaign level (Easy/Hard), a dungeon level (Fuben), a
    /// dungeon by its id (Null, levelId -1 for its newest level), a shop, the arena hall, an
    /// activity, the portal or the guild scene (guildSmallBattle).
    /// </summary>
    public static void Go(GoType type, int id, int levelId)
    {
        goType = type;
        switch (type)
        {
            case GoType.Easy:
                goEasyLevelId = id;
                NfMainLevel.Create();
                break;
            case GoType.Hard:
                goHardLevelId = id;
                NfMainLevel.Create();
                break;
            case GoType.Fuben:
                goLevelId = id;
                goFubenId = DataMgr.GetChapterIdOfLevel(id);
                NfFuben.Create(goFubenId);
                break;
            case GoType.Null:
                goFubenId = id;
                if (levelId > 0)
                {
                    goType = GoType.Fuben;
                    goLevelId = levelId;
                }
                NfFuben.Create(id);
                break;
            case GoType.Shop:
                GameShop = (ShopType)id;
                UiShopScript.CreateNetWork(true);
                break;
            case GoType.bmpk:
                LoadLevel("DaTing", true);
                break;
            case GoType.FubenAndHard:
                Go(id < 1000 ? GoType.Hard : GoType.Fuben, id, levelId);
                break;
            case GoType.activeGO:
                Helper.OpenSystem((OpenUI)DataMgr.GetEveryDayAcitveTableData(id).Go);
                break;
            case GoType.Portal:
                LoadLevel("portal", true);
                break;
            case GoType.guildSmallBattle:
                LoadLevel("gonghui", true);
                break;
        }
    }

    /// <summary>
    /// As Go, hiding parent (the window the link sits in) while the target is open.
    /// </summary>
    public static void Go(GoType type, int id, GameObject parent)
    {
        openParentObj = parent;
        if (parent != null) parent.SetActive(false);
        Go(type, id);
    }

    /// <summary>
    /// Enough stamina for one try of a dungeon level; otherwise the stamina purchase opens.
    /// </summary>
    public static bool CheckPower(int levelId)
    {
        return CheckPower(levelId, 1, FightHarder.Simple);
    }

    public static bool CheckPower(int levelId, int num, FightHarder hard)
    {
        if (GamePlayer.POWER >= DataMgr.GetLevelNeedPower(levelId, hard) * num) return true;
        TalsaRiaShopRefeshScript.Create(TalsaRiaShopRefeshScript.ShowType.RefeshPower);
        return false;
    }

    public static bool IsPassLevel(FightHarder hard, int levelId)
    {
        Level level;
        return levelInfos.TryGetValue(levelId, out level) && level.GetStar(hard) > 0;
    }

    public static int GetSelLevelId(FightHarder hard)
    {
        return hard == FightHarder.Simple ? easySelLevelId : hardSelLevelId;
    }

    public static void SetSelLevelId(FightHarder hard, int levelId)
    {
        if (hard == FightHarder.Simple) easySelLevelId = levelId;
        else hardSelLevelId = levelId;
    }

    public static int GetGoLevelId(FightHarder hard)
    {
        return hard == FightHarder.Simple ? goEasyLevelId : goHardLevelId;
    }

    /// <summary>
    /// Star chests from entergame: [[chapterId, reward1, reward2], ...].
    /// </summary>
    public static void InitStarRewards(JsonData jsd)
    {
        starRewards.Clear();
        foreach (JsonData r in Helper.ListOf(jsd)) SetStarRewards((int)r[0], (int)r[1], (int)r[2]);
    }

    /// <summary>
    /// A chapter's chest states, made on first ask.
    /// </summary>
    public static StarReward GetStarRewards(int chapterId)
    {
        StarReward r;
        if (!starRewards.TryGetValue(chapterId, out r))
        {
            r = new StarReward();
            starRewards.Add(chapterId, r);
        }
        return r;
    }

    public static void SetStarRewards(int chapterId, int reward1, int reward2)
    {
        StarReward r = GetStarRewards(chapterId);
        r.reward1 = reward1;
        r.reward2 = reward2;
    }

    public static void SetStarReward1(int chapterId, int state)
    {
        GetStarRewards(chapterId).reward1 = state;
    }

    public static void SetStarReward2(int chapterId, int state)
    {
        GetStarRewards(chapterId).reward2 = state;
    }

    /// <summary>
    /// Leaves the game: the player and its progress are dropped.
    /// </summary>
    public static void Destroy()
    {
        GamePlayer = null;
        isInGame = false;
        zhanChang = new ZhanChang();
        gameData = new GameData();
        levelInfos.Clear();
        starRewards.Clear();
        GameObjectUIDic.Clear();
        EveryDayOpenUi = OpenUI.None;
        FightOpenUi = OpenUI.None;
        goType = GoType.Null;
    }
}

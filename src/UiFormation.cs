/*
 * Lets the player arrange heroes and pets on a formation grid, then launches or saves that
 * formation for one of many game modes. The static s_entryScene, set by the Create overloads or by
 * the caller, picks the team caps in Awake, the labels and list reset in Start, and the path
 * Action → StartFight → ReqFight takes. The static m_formationList maps slot index to gridMgr. The
 * child formation and hero windows edit it and raise events here, which recompute fighting value
 * and counts. Starting a fight copies the list into GameMgr.gameData.myTeam, usually after a
 * server reply. gotoFight then loads a scene chosen by selectTeamSlot, and formations are also
 * stored as JSON array strings through LocalData.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

using LitJson;

/// <summary>
/// Sets Inst in Awake and subscribes its handlers in StartHandle. EndClear removes most of those
/// subscriptions, so a new handler added in StartHandle needs its matching removal there.
/// </summary>
public class UiFormation : MonoBehaviour {
    /// <summary>
    /// Signature of the completion callback that PostGongHuiZhanFormationToServer runs after the
    /// server reports error 0.
    /// </summary>
    public delegate void CallBack();
    /// <summary>
    /// Signature of fightValueEvent, which receives the team's summed fighting capacity after a
    /// successful ARENA_Defend save.
    /// </summary>
    public delegate void CallBackFightValue(Int32 value);

    /// <summary>
    /// Integer values sent as the "type" field of the "updatelayout" request. Tuitu and Fuben also
    /// add level fields in saveFudanFormationToServer, and PostGongHuiZhanFormationToServer sends
    /// GongHuiZhan.
    /// </summary>
    private enum SendFightType
    {
        Tuitu = 1,
        Egg = 2,
        Pvp = 3,
        Fuben = 4,
        GongHuiZhan = 5,
        GongHuiZhanDef = 6,
        SmallGHBattle = 7,
    }

    /// <summary>
    /// Values are explicit and not contiguous: 2, 5 and 7 are absent. The integer is also cast into
    /// LocalData.setFormation keys (ZhanChang as 10, and the type passed to SaveFormation and
    /// DelFormation), so renumbering changes where formations are stored.
    /// </summary>
    public enum entryScene
    {
        TUITU = 0, //推图
        FUDAN_Defend = 1, //彩蛋防守 并不是5分钟彩蛋的防守 只不过逻辑复用了~
        EGG_ENEMY_FIGHT = 3,  //孵蛋对战战斗
        ARENA_Defend = 4, //竞技场防守
        ARENA_ENEMY_FIGHT = 6, //竞技场战斗

        FuBen = 8, //副本开启界面
        Bomo = 9, //拨墨
        ZhanChang = 10, //虚空战场
        XuKong = 11,
        WuQiKu = 12,
        PlayerPvp = 13,//玩家pvp
        HeiShiPvp = 14,//黑市pvp
        GongHuiZhanBuZhen_Defend = 15, //公会战防守布阵

        GongHuiZhan = 16, //公会战战斗 和 开打前布阵
        GongHuiQianCheng = 17,//公会前程
        SmallGongZhan = 18,//小公战

        TianTiPvp = 19, //天梯pvp
        TianTiPvp_Defend = 20, //天梯防守布阵
        BossFight = 21, //单挑 通俗易懂
        KuangZhanPvp =22,//跨服战
    }

    /// <summary>
    /// Reset to 0 in Start. Overwritten from the "dropnum" field of the TUITU/FuBen save reply and
    /// of the "bombshowbox" reply, just before the fight scene loads.
    /// </summary>
    public static Int32 dropNum = 0;
    //阵型状态 0: 空 站在 1: 有hero 2: 有Pet
    public class gridMgr
    {
        /// <summary>
        /// A new entry holds DataMgr.invalidValue here. Emptiness is tested as roleId == -1 in most
        /// methods and against DataMgr.invalidValue in calFightingValue and GetAttackHeroId.
        /// </summary>
        public Int32 roleId;
        /// <summary>
        /// For pets this is the key into Bag_pets (the GUID). For heroes it is set to
        /// DataMgr.invalidValue. For a mercenary it is passed as uid to NfBuyMercenary.
        /// SetFormation(layout) stores the pet's id here.
        /// </summary>
        public Int32 uidOrFlag;
        /// <summary>
        /// Chooses the Bag_pets lookup by uidOrFlag instead of the Bag_heroes lookup by roleId, and
        /// the layout type 2 instead of 1 in FillLayout.
        /// </summary>
        public Boolean isPet;
        public Int32 countOrSLv;
        public String name;
        public Int32 lvl;
        //佣兵
        public Boolean isMercenary;
        /// <summary>
        /// SetFormation(layout) sets this false for state 0, but such entries are then skipped and
        /// never stored in the list.
        /// </summary>
        public Boolean isLive;
        /// <summary>
        /// Fallback capacity added by calFightingValue when the mercenary object for the current
        /// scene is still null and this value is nonzero.
        /// </summary>
        public Int32 tempFightValue;
        public Int32 q;

        /// <summary>
        /// Defaults describe an empty slot. Every place that rebuilds the 14 slots fills them with
        /// these.
        /// </summary>
        public gridMgr()
        {
           q = DataMgr.invalidValue;
           roleId = DataMgr.invalidValue;
           uidOrFlag = DataMgr.invalidValue;
           isPet = false;
           countOrSLv = 0;
           lvl = 0;
           name = String.Empty;
           isMercenary = false;
           isLive = true;
        }
    }
    /// <summary>
    /// Index of the currently selected slot; -1 means none. clickHeroFormationChange moves it to
    /// the first empty slot. OnFinishHeroWindowTweenPosition triggers that search when it is still
    /// -1.
    /// </summary>
    public static Int32 m_lastClickGridId = -1;
    /// <summary>
    /// Static, so it is shared with the static helpers (SetFormation, formationToString, the count
    /// properties) and keeps its contents between window instances. Keys are slot indexes; entries
    /// rebuilt here use 0 to 13.
    /// </summary>
    public static Dictionary<Int32, gridMgr> m_formationList = new Dictionary<Int32, gridMgr>();
    /// <summary>
    /// Overwritten in Awake from the level-based config; the initializer only matters before the
    /// first Awake.
    /// </summary>
    public static Int32 m_maxInTeamHero = 5;
    public static Int32 m_maxInTeamPet = 5;
    public static Int32 fullTeamHeroMax = 5;
    public static Int32 fullTeamPetMax = 5;
    /// <summary>
    /// Total cap of heroes plus pets, e.g. 5 + 5 = 10. Awake in Bomo sets the pet cap to 0, which
    /// gives 5.
    /// </summary>
    public static Int32 m_maxInTeamNum
    {
        get { return m_maxInTeamHero + m_maxInTeamPet; }
    }

    public UiFormationWindow m_UiFormationWindowScript;
    public UiHeroWindow m_UiHeroWindowScript;
    /// <summary>
    /// Reactivated by Close when the scene is EGG_ENEMY_FIGHT.
    /// </summary>
    [HideInInspector]
    public GameObject m_robEnemyMsgObj = null;
    //是否是在竞技场界面进入阵型
    [HideInInspector]
    public GameObject m_arenaObj = null;
    [HideInInspector]
    public Int32 m_fightValue;

    public UIButton m_closeScript;
    public UIButton m_actionScript;
    public UIButton guiZeBtn;
    public UILabel m_actionLabel;
    public UIButton autoBuZhenBtn;
    /// <summary>
    /// Opponent whose UID, bags and positions drive fillEnemyTeam and the PvP requests. The opener
    /// must assign it for those scenes. StartHeiShiFight builds it from the server reply.
    /// </summary>
    [HideInInspector]
    public Player m_enemyPlayer;
    public TweenPosition m_m_FWindowTweenPositionScript;
    public TweenPosition m_m_HWindowTweenPositionScript;
    public UILabel m_title;
    public UISprite m_titleBackImage;
    /// <summary>
    /// Read in Awake and Start and in nearly every method. Create(GameObject, entryScene) and
    /// CreateBossFight set it; the other Create overloads leave the previous value in place.
    /// </summary>
    public static entryScene s_entryScene = entryScene.TUITU;
    // 战斗结束删除物体
    public static String loadedLevelName = "zhucheng";
    //传送一类活动事件
    public event CallBackFightValue fightValueEvent;
    // 公会战布阵设置回调
    public event Action<Int32> SaveCallBackEvent;

    public UILabel _tipText;
    public GameObject deadPanel;
    public UIGrid deadGrid;
    public UIButton comboBtn;

    /// <summary>
    /// Set only by Create(TalsaRiaSingleArePlr). When present, Start subscribes it to
    /// fightValueEvent, and the ARENA_Defend save calls its RefreshModel with the returned
    /// "heroid".
    /// </summary>
    TalsaRiaSingleArePlr script;
    /// <summary>
    /// Found by clone name in Start and destroyed by DelayTimeDelete 0.2 seconds after a successful
    /// arena fight request.
    /// </summary>
    GameObject ArenaObj;
    GameObject FromationObj;
    /// <summary>
    /// Window this one replaces. It is hidden or stacked under in Create and reactivated in Close.
    /// </summary>
    GameObject otherWindows;
    /// <summary>
    /// Target player and zone for the TianTiPvp and KuangZhanPvp requests. The KuangZhan request
    /// sends zoneId under the key "id".
    /// </summary>
    Int32 tagUid;
    Int32 zoneId;
    /// <summary>
    /// Sent as "position" in the "boss_pkstart" request.
    /// </summary>
    Int32 bossLevelSelectIndex;
    public static UiFormation Inst = null;

    /// <summary>
    /// Stacks the window above a caller depth. For depth 10, the root panel becomes 12, and every
    /// child scroll view and the TopEdge panel become 13.
    /// </summary>
    public static GameObject Create(Int32 depth)
    {
        GameObject trans = UiFormation.Create();
        trans.GetComponent<UIPanel>().depth = depth + 2;
        UIScrollView[] uiScrollView = trans.GetComponentsInChildren<UIScrollView>();
        foreach (UIScrollView view in uiScrollView)
        {
            view.GetComponent<UIPanel>().depth = trans.GetComponent<UIPanel>().depth + 1;
        }
        GameObject topEdge = Helper.FindObject(trans, "TopEdge");
        if (topEdge != null)
            topEdge.GetComponent<UIPanel>().depth = trans.GetComponent<UIPanel>().depth + 1;
        return trans;
    }

    /// <summary>
    /// Creates the prefab without touching s_entryScene, so the scene chosen earlier still applies.
    /// </summary>
    public static GameObject Create() {
        return TalsaRiaMgr.CreateWindow("UIs/Formation/Prefabs/Formation");
    }

    /// <summary>
    /// HeiShiPvp keeps the caller's window visible, hides its "Background" child (Close restores
    /// it) and puts this panel one depth above the caller's first panel. Every other scene hides
    /// the caller window entirely. _otherWindows is used without a null check in both branches.
    /// </summary>
    public static UiFormation Create(GameObject _otherWindows, entryScene scene)
    {
        s_entryScene = scene;
        UiFormation temp = TalsaRiaMgr.CreateWindow<UiFormation>("UIs/Formation/Prefabs/Formation");
        temp.otherWindows = _otherWindows;
        if (scene == entryScene.HeiShiPvp)
        {
            GameObject backGround = Helper.FindFirstAllItemByName(_otherWindows.gameObject, "Background");
            if (backGround != null)
            {
                backGround.SetActive(false);
            }
            Int32 depth = _otherWindows.GetComponentInChildren<UIPanel>().depth;
            temp.GetComponent<UIPanel>().depth = depth + 1;
        }
        else
        {
            temp.otherWindows.SetActive(false);
        }
        return temp;
    }

    /// <summary>
    /// Stores the ladder target for StartTianTiPvpFight. s_entryScene is not changed here.
    /// </summary>
    public static GameObject CreateTianTiPvp(Int32 tagUid, Int32 zoneId)
    {
        UiFormation temp = TalsaRiaMgr.CreateWindow<UiFormation>("UIs/Formation/Prefabs/Formation");
        temp.tagUid = tagUid;
        temp.zoneId = zoneId;
        return temp.gameObject;
    }
    /// <summary>
    /// Stores the target for StatrKuangZhanFight. s_entryScene is not changed here.
    /// </summary>
    public static GameObject CreateKuangZhanPvp(Int32 tagUid, Int32 zoneId)
    {
        UiFormation temp = TalsaRiaMgr.CreateWindow<UiFormation>("UIs/Formation/Prefabs/Formation");
        temp.tagUid = tagUid;
        temp.zoneId = zoneId;
        return temp.gameObject;
    }

    public static GameObject Create(TalsaRiaSingleArePlr _script)
    {
        UiFormation temp = TalsaRiaMgr.CreateWindow<UiFormation>("UIs/Formation/Prefabs/Formation");
        temp.script = _script;
        return temp.gameObject;
    }

    /// <summary>
    /// Sets the scene before creating the window so that its setup code sees BossFight, then stores
    /// the selected boss index for StartBossFight.
    /// </summary>
    public static GameObject CreateBossFight(int depth, int indexId)
    {
        s_entryScene = entryScene.BossFight;
        GameObject tempObj = Create(depth);
        tempObj.GetComponent<UiFormation>().bossLevelSelectIndex = indexId;
        return tempObj.gameObject;
    }
    
    #region 添加event回调接口

    void OnFinishWindowTweenPosition()
    {

    }

    /// <summary>
    /// Hooked to the hero window tween's onFinished in Start. Deactivating then reactivating the
    /// hero window re-runs its Unity OnDisable/OnEnable handlers. When no slot is selected, the
    /// first empty slot is picked.
    /// </summary>
    void OnFinishHeroWindowTweenPosition()
    {
        m_UiHeroWindowScript.gameObject.SetActive(false);
        m_UiHeroWindowScript.gameObject.SetActive(true);
        if (m_lastClickGridId == -1)
            clickHeroFormationChange();
    }

    /// <summary>
    /// Refreshes the player info panel's level hint after this window is destroyed, if that panel
    /// exists.
    /// </summary>
    void OnDestroy()
    {
        if (TalsaRiaPlayInfoScript.inst != null)
        {
            TalsaRiaPlayInfoScript.inst.RefreshLvTiShi();
        }
    }

    #endregion
    /// <summary>
    /// Inst points at the most recently awakened window. The hero and pet caps come from
    /// player-level config, and Bomo then forbids pets. The combo and close buttons appear only
    /// when the player's newest simple level id exceeds config "NOcloseNOquit", e.g. config 5 and
    /// level 6 shows them.
    /// </summary>
    private void Awake()
    {
        Inst = this;

        BuZhenCondition tempCondition = DataMgr.GetBuZhenHeroMaxNum(GameMgr.GamePlayer.LV);
        m_maxInTeamHero = tempCondition.num;

        tempCondition = DataMgr.GetBuZhenPetMaxNum(GameMgr.GamePlayer.LV);
        m_maxInTeamPet = tempCondition.num;

        switch (s_entryScene)
        {
            case entryScene.Bomo:
                m_maxInTeamPet = 0;
                break;

            case entryScene.GongHuiZhanBuZhen_Defend:
            case entryScene.GongHuiZhan:
                break;
        }
        int passPosition = GameMgr.GamePlayer.GetNewLevelId(FightHarder.Simple);
        if (passPosition > (Int32)DataMgr.Config["NOcloseNOquit"])
        {
            comboBtn.gameObject.SetActive(true);
            m_closeScript.gameObject.SetActive(true);
        }
        else
        {
            comboBtn.gameObject.SetActive(false);
            m_closeScript.gameObject.SetActive(false);
        }
    }

    // Use this for initialization
    void Start()
    {
        // Random.Range with ints excludes the upper bound, so the seed is 1 to 99999. arenaAction
        // sends it as "rand".
        Fight.randSeed = UnityEngine.Random.Range(1, 100000);
        EventDelegate.Add(m_m_HWindowTweenPositionScript.onFinished, OnFinishHeroWindowTweenPosition);
        dropNum = 0;

        Log.d("Game.Type = " + GameMgr.s_fightType);
        // Looked up by clone name so that DelayTimeDelete can remove these windows after an arena
        // fight starts.
        ArenaObj = GameObject.Find("ArenaSelectList(Clone)");
        FromationObj = GameObject.Find("Formation(Clone)");
        transform.localScale = Vector3.one;
        m_title.text = DataMgr.GetString(-62);
        m_title.fontSize = 50;

        m_actionScript.gameObject.SetActive(true);
        deadPanel.SetActive(false);
        // The TUITU-only tip uses string key -2215; every other scene hides the tip label.
        if (s_entryScene == entryScene.TUITU)
        {
            _tipText.text = DataMgr.GetString(-2215);
            _tipText.gameObject.SetActive(true);
        }
        else
        {
            _tipText.gameObject.SetActive(false);
        }
        // Scenes that clear the list start with an empty grid. ARENA_Defend, TianTiPvp_Defend,
        // FUDAN_Defend, GongHuiZhanBuZhen_Defend, GongHuiZhan and GongHuiQianCheng keep whatever
        // was placed in m_formationList before the window opened, for example by SetFormation.
        switch (s_entryScene)
        {
            case entryScene.TUITU:
            case entryScene.FuBen:
            case entryScene.Bomo:
            case entryScene.ZhanChang:
            case entryScene.XuKong:
            case entryScene.WuQiKu:
            case entryScene.BossFight:
            case entryScene.KuangZhanPvp:
            {
                m_formationList.Clear();
                m_actionLabel.text = DataMgr.GetString(-61);
                
                break;
            }
            case entryScene.HeiShiPvp:
            {
                m_formationList.Clear();
                m_actionLabel.text = DataMgr.GetString(-60);
                break;
            }
            case entryScene.EGG_ENEMY_FIGHT:
            {
                m_formationList.Clear();
                m_actionLabel.text = DataMgr.GetString(-59);
                break;
            }

            case entryScene.ARENA_Defend:
            case entryScene.TianTiPvp_Defend:
            {
                m_actionLabel.text = DataMgr.GetString(-58);
                break;
            }
            //公会战防守布阵
            case entryScene.FUDAN_Defend:
            case entryScene.GongHuiZhanBuZhen_Defend:
            {
                m_actionLabel.text = DataMgr.GetString(-58);
                break;
            }
            case entryScene.GongHuiZhan:
            case entryScene.GongHuiQianCheng:
            {
                // Each layout row is [roleId, state]; state 0 adds a dead icon for that role. The
                // dead panel is shown and the formation window shifted left by 148 only in
                // GongHuiZhan. In GongHuiQianCheng icons are still created, but the panel stays
                // hidden from the earlier SetActive(false).
                GameObject tempObj = TalsaRiaMgr.LoadRes("UIs/Formation/Prefabs/DeadIcon");
                Boolean hasDead = false;
                List<Int32[]> tempDeadLayout = null;
                if (s_entryScene == entryScene.GongHuiZhan)
                {
                    tempDeadLayout = GuildManager.GetInstance().GetGongHuiZhanLayout();
                }
                else
                {
                    tempDeadLayout = GuildManager.GetInstance().GetGongHuiQianChengTaLayout();
                }
                for (Int32 i = 0; i < tempDeadLayout.Count; i++)
                {
                    Int32 roleId = tempDeadLayout[i][0];
                    Int32 state = tempDeadLayout[i][1];
                    if (state == 0)
                    {
                        hasDead = true;
                        UiDeadIcon tempSrc = Helper.AddChild<UiDeadIcon>(deadGrid.gameObject, tempObj);
                        tempSrc.heroId = roleId;
                    }
                }
                if (hasDead)
                {
                    if (s_entryScene == entryScene.GongHuiZhan)
                    {
                        deadPanel.SetActive(true);
                        deadGrid.repositionNow = true;
                        m_UiFormationWindowScript.transform.localPosition = new Vector3(-148.0f, 0.0f, 0.0f);
                    }
                }
                m_actionLabel.text = DataMgr.GetString(-57);
                break;
            }

            case entryScene.ARENA_ENEMY_FIGHT:
            case entryScene.PlayerPvp:
                case entryScene.SmallGongZhan:
                case entryScene.TianTiPvp:
            {
                m_formationList.Clear();
                m_actionLabel.text = DataMgr.GetString(-57);
                break;
            }
            
        }
        // Lets the arena row script receive the fighting value raised after a successful
        // ARENA_Defend save.
        if (script != null) {
            fightValueEvent += script.refeshFightValue;
        }
        StartHandle();
    }

    /// <summary>
    /// The child windows' StartHandle runs before their UiCreatePlaceScript events are subscribed.
    /// The auto-arrange button shows only after the simple level in config "autoposition" is
    /// passed. The initial fighting value and count labels are computed from whatever the list
    /// holds.
    /// </summary>
    public void StartHandle()
    {
        EventDelegate.Add(m_closeScript.onClick, Close);
        EventDelegate.Add(m_actionScript.onClick, Action);
        EventDelegate.Add(guiZeBtn.onClick, OnGuiZeClick);
        EventDelegate.Add(autoBuZhenBtn.onClick, OnAutoBuZhen);
        EventDelegate.Add(comboBtn.onClick, OnClickCombo);

        autoBuZhenBtn.gameObject.SetActive(GameMgr.IsPassLevel(FightHarder.Simple, (Int32)DataMgr.Config["autoposition"]));
        m_UiFormationWindowScript.StartHandle();
        m_UiHeroWindowScript.StartHandle();
        m_UiFormationWindowScript.UiCreatePlaceScript.openHeroWindowEvent += openHeroWindow;
        m_UiFormationWindowScript.UiCreatePlaceScript.formationChangedEvent += clickPlaceFormationChange;

        m_UiHeroWindowScript.formationChangedEvent += clickHeroFormationChange;
        m_UiHeroWindowScript.closeEvent += playCloseTween;
        m_UiFormationWindowScript.SetFightingValue(calFightingValue());

        SetBuZhenNum();
    }

    /// <summary>
    /// Opens the combo skill picker using this panel's depth.
    /// </summary>
    void OnClickCombo()
    {
        ComboSkillSelect.Create(GetComponent<UIPanel>().depth);
    }
    
    //布阵提示
    void SetBuZhenNum()
    {
        // Forecast entries are named "heroes+pets", e.g. "3+1". If LocalData has 0 for that name
        // and the team has at least 3 heroes and at least 1 pet, the entry's UI id is marked
        // opened. Names whose parts don't parse as integers are ignored.
        List<ForecastData> forecastlist = DataMgr.GetForecastDataInfoSmallLvBuZheng(GameMgr.GamePlayer.LV);
        foreach (ForecastData tempforecast in forecastlist)
        {
            if (tempforecast == null) continue;
            if (LocalData.GetInt(tempforecast.name, 0) == 0)
            {
                String[] tempNames = tempforecast.name.Split(new char[] { '+' });
                Int32 tempHeroNum = 0;
                if (Int32.TryParse(tempNames[0], out tempHeroNum))
                {
                    Int32 tempPetNum = 0;
                    if (Int32.TryParse(tempNames[1], out tempPetNum))
                    {
                        if (currInTeamHero >= tempHeroNum && currInTeamPet >= tempPetNum)
                        {
                            GameMgr.SetAlreadyOpenUi(tempforecast.id);
                        }
                    }
                }

            }
        }
        // Runs after the forecast loop on every call, so the count labels follow each formation
        // change.
        m_UiFormationWindowScript.SetHeroNum(currInTeamHero, m_maxInTeamHero);
        m_UiFormationWindowScript.SetPetNum(currInTeamPet, m_maxInTeamPet);
    }

    /// <summary>
    /// Appends to the caller's buZhenList in place. currBuZhenNum is a local copy, so the caller's
    /// count is unchanged. Units are taken in NewUiRoleWindow's sort order, skipping roleIds
    /// already in the list and UI entries whose CanShangZhen is false, until the max is reached.
    /// For example, with current 2 and max 5, up to 3 entries are added.
    /// </summary>
    private void FillFullBuZhen(int currBuZhenNum,int maxBuZhenNum, List<gridMgr> buZhenList, List<Hero> values,List<GameObject> roleList)
    {
        if (currBuZhenNum >= maxBuZhenNum) return;
        NewUiRoleWindow.SortBagHeroShowNoLimitLv(values);
        foreach (Hero temp in values)
        {
            var tempHero = temp;
            if (buZhenList.Find((gridMgr r) => { return r.roleId == tempHero.ID; }) == null)
            {
                foreach (GameObject tempObj in roleList)
                {
                    var tempMgr = tempObj.GetComponent<UiSingleRolePet>();
                    if (tempMgr.m_myMsg.roleId == tempHero.ID&& tempMgr.CanShangZhen())
                    {
                        buZhenList.Add(tempMgr.m_myMsg);
                        currBuZhenNum++;
                        if(currBuZhenNum >= maxBuZhenNum) return;
                    }
                }
            }
        }
    }
    /// <summary>
    /// Resolves a slot entry to its Hero. Mercenaries come from the scene-specific mercenary
    /// holder, pets are looked up by uidOrFlag (GUID) in Bag_pets, and heroes by roleId in
    /// Bag_heroes. BuZhen uses it for sorting.
    /// </summary>
    private Hero GetHeroByGridMgr(gridMgr gm)
    {
        Hero tempHero = null;
        if (gm.isMercenary) {
            if (s_entryScene == entryScene.ZhanChang) {
                tempHero = GameMgr.zhanChang.mercenaryHero;
            }else {
                tempHero = NfMercenaryMgr.inst.tuiTuMercenary;
            }
        }else if (gm.isPet) {
            Int32 petGuid = gm.uidOrFlag;
            tempHero = GameMgr.GamePlayer.Bag_pets[petGuid];
        }
        else {
            Int32 roleId = gm.roleId;
            tempHero = GameMgr.GamePlayer.Bag_heroes[roleId];
            
        }
        return tempHero;
    }

    /// <summary>
    /// Keeps the units already placed and tops each kind up to min(available, cap). For example,
    /// with 7 heroes owned, cap 5 and 2 placed, 3 are added. Bomo during the Bomb activity fills
    /// heroes only. Other scenes first subtract dead units through CheckMaxNum, then fill heroes
    /// and pets. The whole list is then placed again from scratch by BuZhen.
    /// </summary>
    private void OnAutoBuZhen()
    {
        List<gridMgr> tempList = new List<gridMgr>();
        foreach (gridMgr temp in m_formationList.Values)
        {
            if (temp.roleId != -1)
            {
                tempList.Add(temp);
            }
        }
        Debug.Log("m_formationList:"+m_formationList.Count);
        //单独处理拨墨战局的自动布阵 只排hero
        if (s_entryScene == entryScene.Bomo && TalsaRiaNewActivityScript.activityType == TalsaRiaNewActivityScript.ActivityType.Bomb) {
            Int32 max = GameMgr.GamePlayer.Bag_heroes.Count > m_maxInTeamHero ? m_maxInTeamHero : GameMgr.GamePlayer.Bag_heroes.Count;
            Int32 curr = currInTeamHero;
            if (curr < max) {
                List<Hero> tempValues = new List<Hero>(GameMgr.GamePlayer.Bag_heroes.Values);
                FillFullBuZhen(curr, max, tempList, tempValues, m_UiHeroWindowScript.m_UiRoleGridScript.m_roleList);
            }
        }else {

            Int32 totalHero = 0;
            Int32 totalPet = 0;
            totalHero = GameMgr.GamePlayer.Bag_heroes.Count;
            totalPet = GameMgr.GamePlayer.Bag_pets.Count;
            CheckMaxNum(ref totalHero, ref totalPet);

            var curInteamHeroNum = currInTeamHero;
            var maxTeamHeroNum = totalHero > m_maxInTeamHero ? m_maxInTeamHero : totalHero;
            var curInteamPetNum = currInTeamPet;
            var maxTeamPetNum = totalPet > m_maxInTeamPet ? m_maxInTeamPet : totalPet;

            if (curInteamHeroNum < maxTeamHeroNum) {
                List<Hero> tempValues = new List<Hero>(GameMgr.GamePlayer.Bag_heroes.Values);
                FillFullBuZhen(curInteamHeroNum, maxTeamHeroNum, tempList, tempValues, m_UiHeroWindowScript.m_UiRoleGridScript.m_roleList);
            }
            if (currInTeamPet < (totalPet > m_maxInTeamPet ? m_maxInTeamPet : totalPet)) {
                List<Hero> tempValues = new List<Hero>();
                foreach (Pet temp in GameMgr.GamePlayer.Bag_pets.Values) {
                    tempValues.Add(temp);
                }
                FillFullBuZhen(curInteamPetNum, maxTeamPetNum, tempList, tempValues, m_UiHeroWindowScript.m_UiPetGridScript.m_petList);
            }
        }
        //重置阵型 先清掉阵型
        m_formationList.Clear();
        // tempList still holds the gridMgr objects taken from the old list, so rebuilding the 14
        // empty slots loses nothing. Old and new units alike are re-placed by their preferred
        // slots.
        for (int i = 0; i < 14; i++)
        {
            gridMgr tempgm = new gridMgr();
            m_formationList.Add(i, tempgm);
        }
        BuZhen(tempList);
    }

    /// <summary>
    /// Sorts units into hero display order, then gives each one the first free slot in its
    /// HeroData.Fn JSON array. For example, Fn "[2,7]" with slot 2 taken gives slot 7. Indexes not
    /// below the list size are ignored. A unit with no free preferred slot is written to slot 13,
    /// replacing any earlier occupant. Combo skill markers and the hero window are then refreshed
    /// from the result.
    /// </summary>
    private void BuZhen(List<gridMgr> buZhenList)
    {
        buZhenList.Sort((gridMgr v1, gridMgr v2) =>
        {
            Hero h1 = GetHeroByGridMgr(v1);
            Hero h2 = GetHeroByGridMgr(v2);
            return NewUiRoleWindow._SortBagHeroShow(h1, h2);
        });
        foreach (gridMgr tempTemp in buZhenList)
        {
            HeroData hd = DataMgr.GetHero(tempTemp.roleId);
            JsonData Fnter = JsonMapper.ToObject(hd.Fn);
            Int32[] FnArray = new Int32[Fnter.Count];
            for (int i = 0; i < Fnter.Count; i++)
            {
                FnArray[i] = ((Int32)Fnter[i]);
            }
            Boolean isFinish = false;
            for (int j = 0; j < FnArray.Length; j++)
            {
                Int32 key = FnArray[j];
                if (key < m_formationList.Count && m_formationList[key].roleId == -1)
                {
                    m_formationList[key] = tempTemp;
                    isFinish = true;
                    break;
                }
            }
            if (!isFinish)
            {
                m_formationList[13] = tempTemp;
            }
            
        }
        //动态连击数据
        m_UiFormationWindowScript.ClearComboSkill();
        foreach (var item in m_formationList.Values)
        {
            if (item.roleId != -1)
            {
                m_UiFormationWindowScript.ActiveComboSkill(item, false);
            }
        }
        m_UiHeroWindowScript.formationChanged();
    }

    //布阵接口
    public void BuZhen(List<int> heroIds) {
        m_formationList.Clear();
        for (int i = 0; i < 14; i++) {
            gridMgr tempgm = new gridMgr();
            m_formationList.Add(i, tempgm);
        }

        List<gridMgr> gridMgrs = new List<gridMgr>();

        foreach (var item in heroIds) {
            ItemType type = DataMgr.GetItemType(item);
            if (type == ItemType.Hero) {
                foreach (var temp in m_UiHeroWindowScript.m_UiRoleGridScript.m_roleList) {
                    var tempMgr = temp.GetComponent<UiSingleRolePet>();
                    if (tempMgr.m_myMsg.roleId == item && tempMgr.CanShangZhen()) {
                        gridMgrs.Add(tempMgr.m_myMsg);
                    }
                }
            }else {
                foreach (var temp in m_UiHeroWindowScript.m_UiPetGridScript.m_petList) {
                    var tempMgr = temp.GetComponent<UiSingleRolePet>();
                    if (tempMgr.m_myMsg.roleId == item && tempMgr.CanShangZhen()) {
                        gridMgrs.Add(tempMgr.m_myMsg);
                    }
                }
            }

        }

        BuZhen(gridMgrs);
    }

    /// <summary>
    /// Opens the rules popup with string ids 5060 and 5061 and stacks its panel two depths above
    /// this window.
    /// </summary>
    void OnGuiZeClick()
	{
		TalsaRiaGongHuiSomeStateScript script = TalsaRiaGongHuiSomeStateScript.Create(5060, 5061, true);

        script.GetComponentInChildren<UIPanel>().depth = gameObject.GetComponent<UIPanel>().depth + 2;
    }

    #region 布阵界面方法
    /// <summary>
    /// Null checks allow calls while child objects are already being torn down. Removes the
    /// close/action click handlers and the child-window event subscriptions made in StartHandle,
    /// then lets each child release its own.
    /// </summary>
    public void EndClear()
    {
        if (m_closeScript != null)
            EventDelegate.Remove(m_closeScript.onClick, Close);
        if (m_actionScript != null)
            EventDelegate.Remove(m_actionScript.onClick, Action);
        if (m_UiHeroWindowScript != null)
        {
            m_UiHeroWindowScript.closeEvent -= playCloseTween;
            m_UiHeroWindowScript.formationChangedEvent -= clickHeroFormationChange;
            m_UiHeroWindowScript.EndClear();
        }
        if (m_UiFormationWindowScript != null)
        {
            if (m_UiFormationWindowScript.UiCreatePlaceScript != null)
            {
                m_UiFormationWindowScript.UiCreatePlaceScript.openHeroWindowEvent -= openHeroWindow;
                m_UiFormationWindowScript.UiCreatePlaceScript.formationChangedEvent -= clickPlaceFormationChange;
            }
            m_UiFormationWindowScript.EndClear();
        }
    }
    /// <summary>
    /// Restores what Create hid: the robbed-egg message object, the HeiShi background and the
    /// caller window. It then unsubscribes, unloads unused assets and destroys this window. Most
    /// fight starters call it right after gotoFight.
    /// </summary>
    private void Close()
    {
        if (s_entryScene == entryScene.EGG_ENEMY_FIGHT)
            if (m_robEnemyMsgObj != null)
                m_robEnemyMsgObj.SetActive(true);

        //黑市布阵 转场
        if (s_entryScene == entryScene.HeiShiPvp && otherWindows != null)
        {
            GameObject backGround = Helper.FindFirstAllItemByName(otherWindows.gameObject, "Background");
            if (backGround != null)
            {
                backGround.SetActive(true);
            }
        }

        if (otherWindows != null)
        {
            otherWindows.SetActive(true);
        }
        EndClear();

        Resources.UnloadUnusedAssets();
        Destroy(gameObject);
  
    }

    #endregion
    /// <summary>
    /// 公会战实际战斗开始
    /// </summary>
    private void BeginGonghuiZhan()
    {
        // fillMyTeam must run before FillLayout, which reads GameMgr.gameData.myTeam. The request
        // name becomes "smallfightstart" when GameMgr.isSmallBattle is set and the small fight
        // state is battle. Failures only show the error string.
        JsonData param = Helper.GetNewJsonWithPlayerId();
        param["otheruid"] = m_enemyPlayer.UID;
        fillMyTeam();
        FillLayout(param);

        String message = "guildfightstart";
        if (GameMgr.isSmallBattle && GuildManager.GetInstance().smallFightState == GuildManager.SmallFightStateEnum.battle) {
            message = "smallfightstart";
        }
        Message.Send(message, param, new Message.CallbackNew((JsonData jsd) =>
        {
            GameMgr.playerPvpId = m_enemyPlayer.UID;
            GameMgr.s_fightType = FightType.GonghuiZhan;
            //公会战属性加成
            if (!GameMgr.isSmallBattle)
            {
                GameMgr.zhanChang.myBuffs.Clear();
                GameMgr.zhanChang.enmyBuffs.Clear();
                if (jsd.ContainsKey("ownbuff1"))
                {
                    Int32 val = (Int32)jsd["ownbuff1"];
                    if (val != 0)
                    {
                        GameMgr.zhanChang.myBuffs.Add(DataMgr.data_mainCondition.gonghuizhanBuffId[0], val);
                    }
                }
                if (jsd.ContainsKey("ownbuff2"))
                {
                    Int32 val = (Int32)jsd["ownbuff2"];
                    if (val != 0)
                    {
                        GameMgr.zhanChang.myBuffs.Add(DataMgr.data_mainCondition.gonghuizhanBuffId[1], val);
                    }
                }
                if (jsd.ContainsKey("ownbuff3"))
                {
                    Int32 val = (Int32)jsd["ownbuff3"];
                    if (val != 0)
                    {
                        GameMgr.zhanChang.myBuffs.Add(DataMgr.data_mainCondition.gonghuizhanBuffId[2], val);
                    }
                }
                if (jsd.ContainsKey("otherbuff1"))
                {
                    Int32 val = (Int32)jsd["otherbuff1"];
                    if (val != 0)
                    {
                        GameMgr.zhanChang.enmyBuffs.Add(DataMgr.data_mainCondition.gonghuizhanBuffId[0], val);
                    }
                }
                if (jsd.ContainsKey("otherbuff2"))
                {
                    Int32 val = (Int32)jsd["otherbuff2"];
                    if (val != 0)
                    {
                        GameMgr.zhanChang.enmyBuffs.Add(DataMgr.data_mainCondition.gonghuizhanBuffId[1], val);
                    }
                }
                if (jsd.ContainsKey("otherbuff3"))
                {
                    Int32 val = (Int32)jsd["otherbuff3"];
                    if (val != 0)
                    {
                        GameMgr.zhanChang.enmyBuffs.Add(DataMgr.data_mainCondition.gonghuizhanBuffId[2], val);
                    }
                }
            }
            // The enemy team comes from m_enemyPlayer, which must already be set. The scene load
            // starts before Close destroys this window.
            fillEnemyTeam();
            gotoFight();
            Close();
        }),
        new Message.CallbackFail((Int32 err) =>
        {
            Dialog.ShowBox(DataMgr.GetString(err));
        }));
    }
    /// <summary>
    /// 填充战斗阵法--我的阵法
    /// </summary>
    /// <param name="param"></param>
    private static void FillLayout(JsonData param)
    {
        // Builds an array of {position, type, id} from myTeam, skipping mercenaries. A pet gives
        // type 2 and its GUID, a hero gives type 1 and its ID; e.g. a pet in slot 3 with GUID 901
        // gives {"position":3,"type":2,"id":901}. The isPet flag is read from m_formationList at
        // the slot's key.
        JsonData messages = new JsonData();
        for (Int32 i = 0; i < GameMgr.gameData.myTeam.Count; i++)
        {
            if (GameMgr.gameData.myTeam[i].isMercenary) continue;
            JsonData layout = new JsonData();
            layout["position"] = GameMgr.gameData.myTeam[i].slot;
            layout["type"] = m_formationList[GameMgr.gameData.myTeam[i].slot].isPet ? 2 : 1;
            layout["id"] = m_formationList[GameMgr.gameData.myTeam[i].slot].isPet ? ((Pet)GameMgr.gameData.myTeam[i].hero).GUID : GameMgr.gameData.myTeam[i].hero.ID;
            messages.Add(layout);
        }
        param["layout"] = messages;
    }
    /// <summary>
    /// 填充战斗阵法--敌人阵法
    /// </summary>
    /// <param name="param"></param>
    private static void FillEnemyLayout(JsonData param)
    {
        // Uses each enemy unit's POSITION rather than its +16 fight slot, sends ID for pets as
        // well as heroes, and stores the array under "layout2".
        JsonData messages = new JsonData();
        for (Int32 i = 0; i < GameMgr.gameData.enemyTeam.Count; i++)
        {
            Hero hero = GameMgr.gameData.enemyTeam[i].hero;
            if (hero.isMercenary) continue;
            JsonData layout = new JsonData();
            layout["position"] = hero.POSITION;
            layout["type"] = hero is Pet ? 2 : 1;
            layout["id"] = hero.ID;
            messages.Add(layout);
        }
        param["layout2"] = messages;
    }
    /// <summary>
    /// On the first guild war the start window TalsaRiaGongHuiFightStart opens instead. The public
    /// GoGongHuiFight is the entry point that starts the fight request.
    /// </summary>
    void StartGongHuiFight()
    {
        if (GuildManager.GetInstance().IsFirstGongHuiZhan())
        {
            TalsaRiaGongHuiFightStart.Create();
        }
        else
        {
            GoGongHuiFight();
        }
    }

    public void GoGongHuiFight()
    {
        BeginGonghuiZhan();
    }

    //拨墨战局或虚空封印 或武器库进入
    private void startBombFight(){
        // Bomb loads the fight, then stores the formation under key 9. XuKong loads and stores
        // under key 0. Any other activity stores under key 0, then waits for "bombshowbox" to set
        // dropNum before loading. Close runs right after the branch, without waiting for that
        // reply.
        fillMyTeam();
        GameMgr.s_fightType = FightType.HuoDong;
        if (TalsaRiaNewActivityScript.activityType == TalsaRiaNewActivityScript.ActivityType.Bomb) {
            gotoFight();
            LocalData.setFormation(formationToString(),9);
        }else if (TalsaRiaNewActivityScript.activityType == TalsaRiaNewActivityScript.ActivityType.XuKong) {
            //封印
            gotoFight();
            LocalData.setFormation(formationToString(), 0);
        } else {
            LocalData.setFormation(formationToString(), 0);
            JsonData jsonD = Helper.GetNewJsonWithPlayerId();
            jsonD["level"] = GameMgr.gameData.levelId;
            Message.Send("bombshowbox", jsonD, new Message.CallbackNew((JsonData jsd) => {
                dropNum = (int)jsd["dropnum"];
                gotoFight();
            }),
                new Message.CallbackFail((int err) => {
                    Dialog.ShowBox(DataMgr.GetString(err));
                }));
        }
        //清面板
        Close();
    }

    //开始前程之战
    private void startGonghuiQianCengFight()
    {
        // Sends the level and the assist count as "usestar". The reply's "error" field decides the
        // result: 0 fills the team, starts statistics, loads the fight and stores the formation
        // under key 17. This path destroys the object directly instead of calling Close, so the
        // caller window is not reactivated and EndClear does not run.
        JsonData jsonD = Helper.GetNewJsonWithPlayerId();
        jsonD["level"] = GameMgr.gameData.levelId;
        jsonD["usestar"] = (GameMgr.QianChengAssistNum);
        Message.Send("towerfightstart", jsonD, new Message.CallbackNew((JsonData json) => {
            int tempNum = (int)json["error"];
            if (tempNum == 0)
            {
                fillMyTeam();
                GameMgr.gameData.StatisticsPassLevelName = "藏宝海湾 - " + DataMgr.GetGHLevel(GameMgr.gameData.levelId).name;
                StatisticsScript.BeginLevel(GameMgr.gameData.StatisticsPassLevelName);
                gotoFight();
                LocalData.setFormation(formationToString(), 17);
                Destroy(gameObject);
            }
            else
            {
                Dialog.ShowBox(DataMgr.GetString(tempNum));
            }     
        }));
    }

    //开始虚空之战
    private void startZhanChangFight()
    {
        // Uses fixed level id 10002 and stores the formation under the ZhanChang enum value (10).
        // Both teams are filled before the scene load.
        GameMgr.gameData.levelId = 10002;
        GameMgr.s_fightType = FightType.ZhanChang;
        fillMyTeam();
        fillEnemyTeam();
        gotoFight();
        LocalData.setFormation(formationToString(), (Int32)entryScene.ZhanChang);
        Close();
    }

    /// <summary>
    /// Starts at once, with no server request, against the m_enemyPlayer already assigned.
    /// </summary>
    private void StartPlayerFight()
    {
        GameMgr.s_fightType = FightType.PlayerPvp;
        fillMyTeam();
        fillEnemyTeam();
        gotoFight();
        LocalData.setFormation(formationToString(), 0);
        Close();
    }
    //开始 天梯战
    private void StartTianTiPvpFight()
    {
        // On error 0 it sets level 40001, stores the returned worldpower and loads the fight. On
        // error 5709 the reply's worldpower is also stored and the ladder panel refreshed before
        // the message box shows.
        JsonData jsonD = Helper.GetNewJsonWithPlayerId();
        jsonD["otheruid"] = tagUid;
        jsonD["otherzone"] = zoneId;
        Message.Send("worldpkstart", jsonD, new Message.CallbackNew((JsonData jsd) =>
        {
            Int32 err = (Int32)jsd["error"];
            if (err == 0) {
                GameMgr.gameData.levelId = 40001;
                GameMgr.s_fightType = FightType.TianTiPvp;
                GameMgr.GamePlayer.worldpower = (Int32)jsd["worldpower"];
                fillMyTeam();
                fillEnemyTeam();
                gotoFight();
                LocalData.setFormation(formationToString(), 0);
                Close();
            }else {
                if (err == 5709) {
                    GameMgr.GamePlayer.worldpower = (Int32)jsd["worldpower"];
                    if (LadderPVPPanelScript.ins != null) {
                        LadderPVPPanelScript.ins.RefreshWorldTiLi();
                    }

                }
                Dialog.ShowInfo(DataMgr.GetString(err));
            }
        }));
    }
    //开始单挑战
    private void StartBossFight() {
        // GiftBossPanelScript.ins is used without a null check in the success callback. Only the
        // player's team is filled; no enemy team is built here.
        JsonData jsonD = Helper.GetNewJsonWithPlayerId();
        jsonD["position"] = bossLevelSelectIndex;
        Message.Send("boss_pkstart", jsonD, new Message.CallbackNew((JsonData jsd) => {
            GiftBossPanelScript.ins.isBattleing = true;
            GameMgr.s_fightType = FightType.BossFight;
            fillMyTeam();
            gotoFight();
            LocalData.setFormation(formationToString(), 0);
            Close();
        }), new Message.CallbackFail((Int32 err) => {
            Dialog.ShowBox(DataMgr.GetString(err));
        }));
    
    }
    //开始黑市战 
    private void StartHeiShiFight()
    {
        // Does not start a fight: it fetches an opponent from players[0] and builds m_enemyPlayer
        // with its heroes and pets when present. The "info" names go into a list with the
        // opponent's name inserted at index 2, and the search window receives this formation.
        // List.Insert throws unless "info" has at least 2 entries. A returned "buff" replaces
        // BlackShopBuffList with that single value.
        JsonData jsonD = Helper.GetNewJsonWithPlayerId();
        Message.Send("getblackplayer", jsonD, new Message.CallbackNew((JsonData jsd) =>
        {
               m_enemyPlayer = new Player();
            JsonData otherPlayer = jsd["players"];
            JsonData tempOtherPlayer = otherPlayer[0];
            m_enemyPlayer.InitPlayerData(tempOtherPlayer);
            if (tempOtherPlayer.ContainsKey("heros"))
                m_enemyPlayer.initHero(tempOtherPlayer["heros"]);
            if (tempOtherPlayer.ContainsKey("pets"))
                m_enemyPlayer.initPet(tempOtherPlayer["pets"]);
            JsonData Value = jsd["info"];
            List<String> list = new List<String>(); ;
            for (Int32 i = 0; i < Value.Count; i++)
                list.Add(Value[i]["name"].ToString());
            if (tempOtherPlayer.ContainsKey("buff"))
            {
                GameMgr.BlackShopBuffList.Clear();
                GameMgr.BlackShopBuffList.Add((Int32)tempOtherPlayer["buff"]);
            }
            list.Insert(2, m_enemyPlayer.NAME);
            HeiShiPlayerSeach.Create(list).formation = this;
        }),
        new Message.CallbackFail((Int32 err) =>
        {
            Dialog.ShowBox(DataMgr.GetString(err));
        }));
    }
    //黑市战
    public void GoHeiShiFight()
    {
        GameMgr.gameData.levelId = 10005;
        GameMgr.s_fightType = FightType.HeiShiPvp;
        if (GameMgr.blackMarkTickType == GameMgr.blackMarkTickTypeEnum.cystal)
        {
            GameMgr.gameData.StatisticsPassLevelName = "黑市-水晶";
        }
        else if (GameMgr.blackMarkTickType == GameMgr.blackMarkTickTypeEnum.money)
        {
            GameMgr.gameData.StatisticsPassLevelName = "黑市-金币";
        }
        JsonData jsonD = Helper.GetNewJsonWithPlayerId();
        Message.Send("getblackplayerstart", jsonD, new Message.CallbackNew((JsonData jsd) => {
            int tempNum = (int)jsd["error"];
            if (tempNum == 0)
            {
                fillMyTeam();
                fillEnemyTeam();
                gotoFight();
                LocalData.setFormation(formationToString(), 0);
                Close();
            }
            else
            {
                Dialog.ShowBox(DataMgr.GetString(tempNum));

            }
        
        }));
    }
    //公会战 MOD
    private void PostGongHuiZhanFormationToServer(CallBack CallBackFunc)
    {
        // Saves the guild-war attack layout as type GongHuiZhan, with the current fighting value
        // as "pvpattack". CallBackFunc runs only when the reply's error is 0.
        JsonData param = new JsonData();

        param["uid"] = GameMgr.GamePlayer.UID;
        param["type"] = (Int32)SendFightType.GongHuiZhan;

        fillMyTeam();
        FillLayout(param);
        param["pvpattack"] = calFightingValue();

        Message.Send("updatelayout", param, new Message.CallbackNew((JsonData jsd) =>
        {
            Int32 err = (Int32)jsd["error"];
            if (err != 0)
            {
                Dialog.ShowBox(DataMgr.GetString(err));
            }
            else
            {
                if (CallBackFunc != null)
                    CallBackFunc();
            }
        }));
    }

    /// <summary>
    /// 保存阵型到服务器 post完成后进行战斗
    /// </summary>
    private void saveFudanFormationToServer(SendFightType type)
    {
        // TUITU and FuBen add level, hardness or chapter fields. On an error reply
        // NfCommonInterface.SyncPower also receives the error code. On success TUITU/FuBen read
        // dropnum, load the fight and store the formation (TUITU only after simple level 14 is
        // passed). The defend scenes close, after raising fightValueEvent or SaveCallBackEvent
        // with the returned "heroid" where they apply. SmallGongZhan has no success branch here,
        // so it only saves.
        JsonData param = new JsonData();

        param["uid"] = GameMgr.GamePlayer.UID;
        param["type"] = (Int32)type;
        switch (type)
        {
            case SendFightType.Tuitu:
                param["level"] = GameMgr.gameData.levelId;
                param["hard"] = (Int32)GameMgr.hardType;
                break;
            case SendFightType.Fuben:
                param["level"] = GameMgr.gameData.levelId;
                param["chapterid"] = NfFuben.FubenId;
                break;
        }

        fillMyTeam();
        FillLayout(param);
        param["pvpattack"] = calFightingValue();

        Message.Send("updatelayout", param, new Message.CallbackNew((JsonData jsd) =>
        {
            Int32 err = (Int32)jsd["error"];
            if (err != 0)
            {
                Dialog.ShowBox(DataMgr.GetString(err));
                NfCommonInterface.SyncPower(err);
            }
            else
            {
                if (s_entryScene == entryScene.TUITU || s_entryScene == entryScene.FuBen)
                {
                    dropNum = (int)jsd["dropnum"];
                    gotoFight();
                    if (s_entryScene != entryScene.TUITU
                      || GameMgr.IsPassLevel(FightHarder.Simple, 14))
                    {                  
                        LocalData.setFormation(formationToString(), 0);                                     
                    }
                    Close();
                }
                else if (s_entryScene == entryScene.FUDAN_Defend)
                {
                    Close();
                }
                else if (s_entryScene == entryScene.ARENA_Defend)
                {
                    if (fightValueEvent != null)
                    {
                        fightValueEvent((Int32)calFightingValue());
                    }
                    //记录hero Id
                    if (script != null) {
                        script.RefreshModel((Int32)jsd["heroid"]);
                    }
                    Close();
                }
                else if (s_entryScene == entryScene.GongHuiZhanBuZhen_Defend)
                {
                    if (SaveCallBackEvent != null)
                    {
                        SaveCallBackEvent((Int32)jsd["heroid"]);
                    }
                    Close();
                }
            }
        }));
    }

    /// <summary>
    /// Writes one object per dictionary entry, as
    /// {"id":roleId,"childId":uidOrFlag,"isPet":...,"isM":...}, with commas between entries and
    /// none after the last. Entries follow the dictionary's enumeration order, not a sorted key
    /// order.
    /// </summary>
    public static String formationToString()
    {
        JsonData[] jsd = new JsonData[m_formationList.Count];
        Int32 i = 0;
        StringBuilder sb = new StringBuilder();
        sb.Append("[");
        foreach (Int32 key in m_formationList.Keys)
        {

            jsd[i] = new JsonData();
            jsd[i]["id"] = m_formationList[key].roleId;
            jsd[i]["childId"] = m_formationList[key].uidOrFlag;
            jsd[i]["isPet"] = m_formationList[key].isPet;
            jsd[i]["isM"] = m_formationList[key].isMercenary;


            sb.Append(jsd[i].ToJson());
            i++;
            if (i < m_formationList.Count)
            {
                sb.Append(",");
            }
        }
        sb.Append("]");
        return sb.ToString();
    }

    /// <summary>
    /// 保存布阵
    /// </summary>
    /// <param name="p">新布阵伙伴id</param>
    /// <param name="type">保存布阵类型 9拨墨</param>
    public static void SaveFormation(Player p, entryScene type)
    {
        // Builds a 14-slot copy from another Player's bags, placing each unit at its POSITION.
        // Pets are written after heroes, so a pet wins when both share a POSITION. A POSITION
        // outside 0 to 13 adds an extra entry. The string has the same format as formationToString
        // and is stored under the given scene's key.
        Dictionary<Int32, gridMgr> tempDic = new Dictionary<Int32, gridMgr>();
        for (int i = 0; i < 14; i++)
        {
            gridMgr tempgm = new gridMgr();
            tempDic.Add(i, tempgm);
        }
        foreach (Int32 i in p.Bag_heroes.Keys)
        {
            Hero tempHero = p.Bag_heroes[i];
            gridMgr tempgm = new gridMgr();
            tempgm.roleId = i;
            tempgm.uidOrFlag = DataMgr.invalidValue;
            tempgm.isPet = false;
            tempDic[tempHero.POSITION] = tempgm;
        }
        foreach (Int32 i in p.Bag_pets.Keys)
        {
            Pet tempPet = p.Bag_pets[i];
            gridMgr tempgm = new gridMgr();
            tempgm.roleId = tempPet.ID;
            tempgm.uidOrFlag = i;
            tempgm.isPet = true;
            tempDic[tempPet.POSITION] = tempgm;
        }
        Int32 j = 0;
        JsonData[] jsd = new JsonData[tempDic.Count];
        StringBuilder sb = new StringBuilder();
        sb.Append("[");
        foreach (Int32 key in tempDic.Keys)
        {
            jsd[j] = new JsonData();
            jsd[j]["id"] = tempDic[key].roleId;
            jsd[j]["childId"] = tempDic[key].uidOrFlag;
            jsd[j]["isPet"] = tempDic[key].isPet;
            jsd[j]["isM"] = tempDic[key].isMercenary;

            sb.Append(jsd[j].ToJson());
            j++;
            if (j < tempDic.Count)
            {
                sb.Append(",");
            }
        }
        sb.Append("]");
        LocalData.setFormation(sb.ToString(), (Int32)type);
    }

    /// <summary>
    /// Opening the hero picker also refreshes its in-team markers, so units already placed show as
    /// used.
    /// </summary>
    void openHeroWindow()
    {
        playOpenTween();
        m_UiHeroWindowScript.UpdateInTeam();
    }

    /// <summary>
    /// 阵型发生改变 方法
    /// </summary>
    void formationChange()
    {
        // Common refresh after any edit: in-team markers on both windows, the fighting value label
        // and the hero/pet count labels.
        m_UiHeroWindowScript.UpdateInTeam();
        m_UiFormationWindowScript.UiCreatePlaceScript.UpdateInTeam();
        m_UiFormationWindowScript.SetFightingValue(calFightingValue());

        SetBuZhenNum();
    }

    /// <summary>
    /// Herowindow 构成阵型改变
    /// </summary>
    void clickHeroFormationChange()
    {
        // After the refresh it selects the first empty slot in enumeration order as the next drop
        // target. With no empty slot, m_lastClickGridId keeps its old value.
        formationChange();
        foreach (Int32 key in m_formationList.Keys)
        {
            if (m_formationList[key].roleId == -1)
            {
                m_lastClickGridId = key;
                m_UiFormationWindowScript.UiCreatePlaceScript.UpdateClickState(key);
                break;
            }
        }
    }

    /// <summary>
    /// Counts every occupied slot, mercenaries included, which gives the same number as
    /// currInTeamNum.
    /// </summary>
    Int32 GetFormationListNum()
    {
        Int32 num = 0;
        foreach (Int32 key in m_formationList.Keys)
        {
            if (m_formationList[key].roleId != -1)
            {
                num++;
            }
        }
        return num;
    }

    /// <summary>
    /// 计算组合技加成 注意英雄之间配合 属性加成 伟即 叠加组合技进去
    /// </summary>
    /// <returns></returns>
    Int32 calCombalFightValue()
    {
        //将布阵中的hero mgr装入
        Dictionary<Int32, List<Hero>> comboSkillDic = new Dictionary<int, List<Hero>>();
        // A unit's combo counts when all of its comboHeroIds appear as some slot's roleId. Its
        // partners are looked up in the bag matching the unit's own kind. The bonus per combo is
        // the partners' average capacity times the skill's FightParameter, floored after summing.
        // For example, capacities 1000 and 1200 with FightParameter 0.1 give 110.
        foreach (gridMgr tempHero in m_formationList.Values)
        {
            Hero h = null;
            if (tempHero.isPet)
            {
                if (GameMgr.GamePlayer.Bag_pets.ContainsKey(tempHero.uidOrFlag))
                    h = GameMgr.GamePlayer.Bag_pets[tempHero.uidOrFlag];
            }
            else
            {
                if (GameMgr.GamePlayer.Bag_heroes.ContainsKey(tempHero.roleId))
                    h = GameMgr.GamePlayer.Bag_heroes[tempHero.roleId];
            }

            if (h != null && h.comboHeroIds != null)
            {
                Boolean allUnlock = true;
                for (int i = 0; i < h.comboHeroIds.Count; i++)
                {
                    Int32 heroId = h.comboHeroIds[i];
                    Boolean isExist = false;
                    foreach (gridMgr t in m_formationList.Values)
                    {
                        if (t.roleId == heroId)
                        {
                            isExist = true;
                            break;
                        }
                    }
                    if (!isExist)
                    {
                        allUnlock = false;
                        break;
                    }
                }
                if (allUnlock && !comboSkillDic.ContainsKey(h.comboSkillId))
                {
                    List<Hero> tempHeros = new List<Hero>();
                    
                    foreach (var t in h.comboHeroIds)
                    {
                        if (tempHero.isPet)
                        {
                            if (GameMgr.GamePlayer.Bag_pets.ContainsKey(t))
                                h = GameMgr.GamePlayer.Bag_pets[t];
                        }
                        else
                        {
                            if (GameMgr.GamePlayer.Bag_heroes.ContainsKey(t))
                                h = GameMgr.GamePlayer.Bag_heroes[t];
                        }

                        tempHeros.Add(h);
                    }

                    comboSkillDic.Add(h.comboSkillId, tempHeros);
                }
            }
        }

        //计算combo带来的战斗力增加
        Single finalValue = 0;
        foreach (Int32 key in comboSkillDic.Keys)
        {
            List<Hero> heroList = comboSkillDic[key];
            
            SkillData skill = DataMgr.GetSkill(key, 1);
            Int32 totalValue = 0;
            foreach (Hero hero in heroList) {
                totalValue += hero.GetFightCapacity();
            }
            Single averageValue = (Single)totalValue / (Single)heroList.Count;
            finalValue += averageValue * skill.FightParameter;
        }


        return Mathf.FloorToInt(finalValue);
    }
    /// <summary>
    ///  计算战斗力
    /// </summary>
    /// <returns></returns>
    Int32 calFightingValue()
    {
        // Besides summing, this rebuilds JJCBattledFormation: it is cleared for ARENA_Defend and
        // PlayerPvp, and refilled with occupied non-mercenary roleIds above 0 only in
        // ARENA_Defend. Because formationChange calls it, that list follows every edit.
        // Mercenaries add the live mercenary's capacity or tempFightValue. Pets and heroes missing
        // from the bags add nothing. For example, a 1200 hero, an 800 pet and a null mercenary
        // with tempFightValue 500 give 2500.
        if (s_entryScene == entryScene.ARENA_Defend || s_entryScene == entryScene.PlayerPvp)
        {
            GameMgr.GamePlayer.JJCBattledFormation.Clear();
        }

        Int32 value = 0;
        foreach (Int32 key in m_formationList.Keys)
        {
            gridMgr e = m_formationList[key];
            if (e.roleId == DataMgr.invalidValue)
                continue;

            if (e.isMercenary) {
                if (s_entryScene == entryScene.ZhanChang) {
                    if (GameMgr.zhanChang.mercenaryHero != null) {
                        value += GameMgr.zhanChang.mercenaryHero.GetFightCapacity();
                    }else {
                        if (e.tempFightValue != 0) {
                            value += e.tempFightValue;
                        }
                    }
                }else {
                    if (NfMercenaryMgr.inst.tuiTuMercenary != null) {
                        value += NfMercenaryMgr.inst.tuiTuMercenary.GetFightCapacity();
                    }else {
                        if (e.tempFightValue != 0) {
                            value += e.tempFightValue;
                        }
                    }
                }
                continue;
            }
            if (e.roleId > 0 && s_entryScene == entryScene.ARENA_Defend)
                GameMgr.GamePlayer.JJCBattledFormation.Add(e.roleId);      

            if (e.isPet)
            {   
                if (e.uidOrFlag != DataMgr.invalidValue && GameMgr.GamePlayer.Bag_pets.ContainsKey(e.uidOrFlag))
                {               
                        value += GameMgr.GamePlayer.Bag_pets[e.uidOrFlag].GetFightCapacity();                
                }
            }
            else
            {                     
                if (e.roleId != DataMgr.invalidValue && GameMgr.GamePlayer.Bag_heroes.ContainsKey(e.roleId))
                {                   
                    value += GameMgr.GamePlayer.Bag_heroes[e.roleId].GetFightCapacity();               
                }
            }
        }
        return value;
    }

    /// <summary>
    /// A click on the placement grid re-marks the stored selection before the common refresh.
    /// </summary>
    void clickPlaceFormationChange()
    {
        m_UiFormationWindowScript.UiCreatePlaceScript.UpdateClickState(m_lastClickGridId);
        formationChange();
    }

    /// <summary>
    /// 目前上阵的伙伴数量
    /// </summary>
    public static Int32 currInTeamNum
    {
        // Counts all occupied slots, mercenaries included.
        get { return getInTeamNum(0); }
    }

    /// <summary>
    /// 目前上阵的hero数量
    /// </summary>
    public static Int32 currInTeamHero
    {
        // Counts occupied slots that are neither pets nor mercenaries.
        get { return getInTeamNum(1); }
    }

    /// <summary>
    /// 目前上阵的pet数量
    /// </summary>
    public static Int32 currInTeamPet
    {
        // Counts occupied pet slots that are not mercenaries.
        get { return getInTeamNum(2); }
    }

    /// <summary>
    /// 返回仆从的slot -1代表没有
    /// </summary>
    public static Int32 currInTeamMercenary
    {
        // Gives the key of the first mercenary slot found, or -1. Slot 0 is a valid result, so
        // callers compare with -1 rather than with 0.
        get { return getInTeamNum(3);  }
    }

    /// <summary>
    /// 计算上阵 type 0计算当前阵型上总数量  1计 算出阵| 2计算出阵宠
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    static Int32 getInTeamNum(Int32 type)
    {
        // Type 0 counts all occupied slots, 1 non-pet non-mercenaries, 2 pet non-mercenaries, and
        // 3 returns the first mercenary's key or -1. Any other type returns 0.
        Int32 num = 0;

        if(type == 3) num = -1;
        foreach (Int32 key in m_formationList.Keys)
        {
            gridMgr t = m_formationList[key];
            if (t.roleId != -1)
            {
                if (type == 3) {
                    if (t.isMercenary) {
                        num = key;
                        break;
                    }
                }else{
                    if (type == 0) {
                        num++;
                    }else if (!t.isMercenary)
                    {
                        if (type == 1)
                        {
                            if (!t.isPet)
                            {
                                num++;
                            }
                        }else if (type == 2) {
                            if (t.isPet) {
                                num++;
                            }
                        }
                    }
                }
            }
        }
        return num;
    }

    /// <summary>
    /// 点击执行action
    /// </summary>
    private void Action()
    {
        // Checks run in order: no action while a level is loading. A team made only of the
        // mercenary gets message 5749. An empty team gets -1005 in the defend and guild scenes and
        // -1004 elsewhere.
        if (Application.isLoadingLevel)
            return;
        //仆从战局非仆从布阵
        if (currInTeamNum == 1 && currInTeamMercenary != -1) {
            Dialog.ShowBox(DataMgr.GetString(5749));
            return;
        }
        if (currInTeamNum <= 0)
        {
            if (s_entryScene == entryScene.FUDAN_Defend || s_entryScene == entryScene.ARENA_Defend
                || s_entryScene == entryScene.GongHuiZhan || s_entryScene == entryScene.GongHuiQianCheng
                || s_entryScene == entryScene.SmallGongZhan || s_entryScene == entryScene.TianTiPvp_Defend)
                Dialog.ShowBox(DataMgr.GetString(-1005));
            else
                Dialog.ShowBox(DataMgr.GetString(-1004));
            return;
        }

		// With fewer than 6 units, the first guild war and every guild defend layout open the
		// FormationLimit window and stop.
		if(currInTeamNum < 6)
		{
	        if(s_entryScene == entryScene.GongHuiZhan)
	        {
                if (GuildManager.GetInstance().IsFirstGongHuiZhan())
                {
                    TalsaRiaMgr.CreateWindow("UIs/Formation/Prefabs/FormationLimit");
                    return;
                }
	        }
            else if(s_entryScene == entryScene.GongHuiZhanBuZhen_Defend)
            {
                TalsaRiaMgr.CreateWindow("UIs/Formation/Prefabs/FormationLimit");
                return;
            }
		}

        // A nonzero IsHeroMax means there is still room. Outside GongHuiZhan a confirm dialog
        // shows string -2212 - errorNum, i.e. -2213 for heroes and -2214 for pets. Confirming
        // starts the fight and cancelling reopens the hero picker. GongHuiZhan starts directly.
        Int32 errorNum = IsHeroMax();
        if (errorNum != 0)
        {
            if (s_entryScene != entryScene.GongHuiZhan)
            {
                TalsaRiaShopRefeshScript shopRefeshScript = TalsaRiaShopRefeshScript.Create(gameObject,
                   TalsaRiaShopRefeshScript.ShowType.Formation, DataMgr.GetString(-2212 - errorNum));
                shopRefeshScript.OnClickSureDelegateEvent += HandleOnClickSureDelegateEvent;
                shopRefeshScript.CancelEvent += () =>
                {
                    openHeroWindow();
                };
            }
            else
            {
                StartFight();
            }

            return;
        }

        StartFight();
    }

    /// <summary>
    /// The confirm button of the "team not full" dialog goes ahead with the current team.
    /// </summary>
    private void HandleOnClickSureDelegateEvent(TalsaRiaShopRefeshScript obj)
    {
        StartFight();
    }

    /// <summary>
    /// Removes units that cannot fight from the available totals, e.g. 8 heroes with 3 dead in
    /// ZhanChang leaves 5. The dead counts come from the ZhanChang or GongHuiQianCheng sources;
    /// other scenes are unchanged.
    /// </summary>
    private void CheckMaxNum(ref Int32 maxHero, ref Int32 maxPet) {
        if (s_entryScene == entryScene.ZhanChang) {
            //虚空战场 英雄或仆从血量为0的伙伴不显示 所以在这里判断
            maxHero = maxHero - GameMgr.GamePlayer.GetDeadHeroNum(1);
            maxPet = maxPet - GameMgr.GamePlayer.GetDeadHeroNum(2);
        }else if (s_entryScene == entryScene.GongHuiQianCheng) {
            maxHero = maxHero - GameMgr.GamePlayer.GetQianChengTaDeadHeroNum(1);
            maxPet = maxPet - GameMgr.GamePlayer.GetQianChengTaDeadHeroNum(2);
        }       
    }
    /// <summary>
    /// Gives min(available after dead removal, cap) for each kind. For example, 8 heroes, 2 dead
    /// and cap 5 give 5; 3 pets with cap 5 give 3.
    /// </summary>
    public void GetMaxBuZhenHeroAnPetNum(ref Int32 _maxHero,ref Int32 _maxPet)
    {
        _maxHero = GameMgr.GamePlayer.Bag_heroes.Count;
        _maxPet = GameMgr.GamePlayer.Bag_pets.Count;
        CheckMaxNum(ref _maxHero, ref _maxPet);
        _maxHero = _maxHero > m_maxInTeamHero ? m_maxInTeamHero : _maxHero;
        _maxPet = _maxPet > m_maxInTeamPet ? m_maxInTeamPet : _maxPet;
    }

    /// <summary>
    /// Returns 1 when more heroes could be placed, 2 when more pets could, and 0 when both kinds
    /// are at min(available, cap). Heroes are checked first. For example, 3 pets owned, cap 5 and 2
    /// placed returns 2 once heroes are full. Bomo during the Bomb activity checks heroes only.
    /// </summary>
    private Int32 IsHeroMax()
    {
        //拨墨自动布阵 只排hero
        if (s_entryScene == entryScene.Bomo && TalsaRiaNewActivityScript.activityType == TalsaRiaNewActivityScript.ActivityType.Bomb) {
            if (currInTeamHero < (GameMgr.GamePlayer.Bag_heroes.Count > m_maxInTeamHero ? m_maxInTeamHero : GameMgr.GamePlayer.Bag_heroes.Count)) {
                return 1;
            }
            return 0;
        }
        Int32 totalHero = 0;
        Int32 totalPet = 0;
        totalHero = GameMgr.GamePlayer.Bag_heroes.Count;
        totalPet = GameMgr.GamePlayer.Bag_pets.Count;
        CheckMaxNum(ref totalHero, ref totalPet);
        if (currInTeamHero < (totalHero > m_maxInTeamHero ? m_maxInTeamHero : totalHero))
        {
            return 1;
        }
        if (currInTeamPet < (totalPet > m_maxInTeamPet ? m_maxInTeamPet : totalPet))
        {
            return 2;
        }

        return 0;
    }

    void StartFight()
    {
        //仆从不存在时则先购买 判断必须在布阵保存之前
        Int32 index = currInTeamMercenary;
        // With a mercenary placed, ZhanChang opens the purchase only when its mercenary is not yet
        // loaded. Every other scene opens it with type 1 by default, 4 for FuBen and 3 for
        // XuKong/WuQiKu. The slot's uidOrFlag and roleId go to the purchase window, and ReqFight
        // is deferred to its callback.
        if (index != -1) {
            if (s_entryScene == entryScene.ZhanChang) {
                if (GameMgr.zhanChang.mercenaryHero == null) {
                    //进商店 进去后 status后台包会把布阵数据返回
                    gridMgr tempGm = m_formationList[index];
                    NfBuyMercenary tempAlert = NfBuyMercenary.Create();
                    tempAlert.uid = tempGm.uidOrFlag;
                    tempAlert.heroId = tempGm.roleId;
                    tempAlert.type = 2;
                    tempAlert.callback = HandleMercenaryEvent;
                    return;
                }
            }else {
                //推图1 副本4 虚空3 武器3
                Int32 mType = 1;
                if (s_entryScene == entryScene.FuBen) {
                    mType = 4;
                }else if (s_entryScene == entryScene.XuKong || s_entryScene == entryScene.WuQiKu) {
                    mType = 3;
                } 
                gridMgr tempGm = m_formationList[index];
                NfBuyMercenary tempAlert = NfBuyMercenary.Create();
                tempAlert.uid = tempGm.uidOrFlag;
                tempAlert.heroId = tempGm.roleId;
                tempAlert.type = mType;
                tempAlert.callback = HandleMercenaryEvent;
                return; //这里有个异步
            }
        }
        ReqFight();
    }

    //仆从购买成功 对战之前处理逻辑
    void HandleMercenaryEvent() {
        // Runs after the mercenary purchase succeeds and continues with the same dispatch that a
        // team without a mercenary reaches directly.
        ReqFight();
    }

    void ReqFight() {
        // Dispatches by scene; a scene not listed does nothing. SmallGongZhan stores locally,
        // sends the layout save and starts the guild fight at once, without waiting for the save
        // reply. EGG_ENEMY_FIGHT needs s_fightEggTime above 0. Otherwise the refill dialog resets
        // it from config "getrob" and shows it in the button, e.g. "(3)", so that a later press
        // can fight.
        if (s_entryScene == entryScene.TUITU)
        {
            GameMgr.s_fightType = FightType.PVE;
            saveFudanFormationToServer(SendFightType.Tuitu);
        }
        else if (s_entryScene == entryScene.FuBen)
        {
            GameMgr.s_fightType = FightType.Fuben;
            saveFudanFormationToServer(SendFightType.Fuben);
        }
        else if (s_entryScene == entryScene.FUDAN_Defend)
        {
            saveFudanFormationToServer(SendFightType.Egg);
        }
        else if (s_entryScene == entryScene.GongHuiZhanBuZhen_Defend)
        {
            saveFudanFormationToServer(SendFightType.GongHuiZhanDef);
        }
        else if (s_entryScene == entryScene.SmallGongZhan)
        {
            LocalData.setFormation(formationToString(), 0);
            saveFudanFormationToServer(SendFightType.SmallGHBattle);
            StartGongHuiFight();
        }
        else if (s_entryScene == entryScene.GongHuiZhan)
        {
            StartGongHuiFight();
        }
        else if (s_entryScene == entryScene.Bomo || s_entryScene == entryScene.XuKong || s_entryScene == entryScene.WuQiKu)
        {
            startBombFight();
        }
        else if (s_entryScene == entryScene.GongHuiQianCheng)
        {
            startGonghuiQianCengFight();
        }
        else if (s_entryScene == entryScene.ZhanChang)
        {
            startZhanChangFight();
        }
        else if (s_entryScene == entryScene.PlayerPvp)
        {
            StartPlayerFight();
        }
        else if (s_entryScene == entryScene.HeiShiPvp)
        {
            StartHeiShiFight();
        }
        else if (s_entryScene == entryScene.BossFight) {
            StartBossFight();
        }else if (s_entryScene == entryScene.KuangZhanPvp) {
            StatrKuangZhanFight();
        }
        else if (s_entryScene == entryScene.EGG_ENEMY_FIGHT)
        {
            LocalData.setFormation(formationToString(), 0);
            if (GameMgr.s_fightEggTime > 0)
            {
                qiangdanAction();
            }
            else
            {
                TalsaRiaShopRefeshScript shopRefeshScript = TalsaRiaShopRefeshScript.Create(TalsaRiaShopRefeshScript.ShowType.RefeshRobEgg);
                shopRefeshScript.OnClickSureDelegateEvent += (TalsaRiaShopRefeshScript obj) =>
                {
                    GameMgr.s_fightEggTime = (Int32)DataMgr.Config["getrob"];
                    m_actionLabel.text = DataMgr.GetString(-59) + "(" + GameMgr.s_fightEggTime.ToString() + ")";
                };
            }
        }
        else if (s_entryScene == entryScene.ARENA_Defend)
        {
                saveFudanFormationToServer(SendFightType.Pvp);
        }
        else if (s_entryScene == entryScene.ARENA_ENEMY_FIGHT)
        {
            LocalData.setFormation(formationToString(), 0);
            arenaAction();
        }
        else if (s_entryScene == entryScene.TianTiPvp_Defend)
        {
            LocalData.setFormation(formationToString(), 0);
            Close();                                         
        }
        else if (s_entryScene == entryScene.TianTiPvp)
        {
            StartTianTiPvpFight();
        }
    }

    /// <summary>
    /// Asks the price with type 2, then attaches ResetBuyPanel under this window and passes it this
    /// formation together with the price and price type.
    /// </summary>
    void GetResetInformation()
    {
        JsonData jsonD = new JsonData();
        jsonD["uid"] = GameMgr.GamePlayer.UID;
        jsonD["type"] = 2;  // 2 是竞技场
        Message.Send("buypvptimesask", jsonD, new Message.CallbackNew((JsonData jsd) =>
        {
            int error = (Int32)jsd["error"];
            if (error == 0)
            {
                Debug.Log("buypvptimesask 接口 成功 孵蛋2~");
                int sufferPrice = (Int32)jsd["price"];
                int sufferPriceType = (Int32)jsd["pricetype"];

                GameObject resetBuyPanel = (GameObject)Instantiate(Resources.Load("UIs/Arena/Prefabs/ResetBuyPanel"));
                resetBuyPanel.transform.parent = gameObject.transform;
                resetBuyPanel.transform.localScale = Vector3.one;
                TalsaRiaResetBuyPanel resetBuyPanelScript = resetBuyPanel.GetComponent<TalsaRiaResetBuyPanel>();
                resetBuyPanelScript._uiformation = this;
                resetBuyPanelScript.initHandle(sufferPrice, sufferPriceType, 2);
            }
            else
            {
                Dialog.ShowBox(DataMgr.GetString(error));
            }
        }));
    }
    void qiangdanAction()
    {
        // Uses fixed level 10000 and fills both teams before sending. Success loads the fight and
        // spends one egg attempt. Error 35 also sets the opponent's eggWar.state to -1. The window
        // is not closed here.
        JsonData jsonD = new JsonData();
        jsonD["uid"] = GameMgr.GamePlayer.UID;
        jsonD["otheruid"] = m_enemyPlayer.UID;
        GameMgr.s_fightType = FightType.EGG_PVP;
        GameMgr.gameData.levelId = 10000;
        fillMyTeam();
        fillEnemyTeam();
        Message.Send("openlootegg", jsonD, new Message.CallbackNew((JsonData jsd) =>
        {
            int error = (Int32)jsd["error"];
            if (error == 0)
            {
                gotoFight();
                GameMgr.s_fightEggTime--;
            }
            else if (error == 35)
            {
                m_enemyPlayer.eggWar.state = -1;
                Dialog.ShowBox(DataMgr.GetString(error));
            }
            else
            {
                Dialog.ShowBox(DataMgr.GetString(error));
            }
        }));
    }
    void arenaAction()
    {
        // Sends both layouts and the seed from Start, and fills both teams before sending. On
        // success DelayTimeDelete runs by name 0.2 seconds after the scene load starts.
        JsonData jsonD = new JsonData();
        jsonD["uid"] = GameMgr.GamePlayer.UID;
        jsonD["otheruid"] = m_enemyPlayer.UID;
        jsonD["rand"] = Fight.randSeed;
        GameMgr.s_fightType = FightType.ARENA_PVP;
        GameMgr.gameData.levelId = 10001;
        fillMyTeam();
        fillEnemyTeam();

        FillLayout(jsonD);
        FillEnemyLayout(jsonD);

        Message.Send("pvppkstar", jsonD, new Message.CallbackNew((JsonData jsd) =>
        {
            int error = (Int32)jsd["error"];
            if (error == 0)
            {
                gotoFight();
                this.Invoke("DelayTimeDelete", 0.2f);
            }
            else
            {
                Dialog.ShowBox(DataMgr.GetString(error));
            }
        }));
    }

    /// <summary>
    /// Keeps the arena list when the daily open UI is Arena and destroys it otherwise. The
    /// formation clone found in Start, which can be this window, is destroyed in either case.
    /// </summary>
    void DelayTimeDelete()
    {
        if (ArenaObj != null)
        {
            if (GameMgr.EveryDayOpenUi != OpenUI.Arena)
            {
                Destroy(ArenaObj);
            }
        }
        else
        {
            Debug.Log("null null null null null ArenaObj");
        }

        if (FromationObj != null)
        {
            Destroy(FromationObj);
        }
        else
        {
            Debug.Log("null null null null null FromationObj");
        }
    }

    /// <summary>
    /// Returns a JSON array of the occupied roleIds, e.g. "[1001,2003]", in dictionary enumeration
    /// order.
    /// </summary>
    String GetAttackHeroId()
    {
        JsonData tempData = new JsonData();
        foreach (gridMgr key in m_formationList.Values)
        {
            if (key.roleId != DataMgr.invalidValue)
            {
                tempData.Add(key.roleId);
            }
        }
        return tempData.ToJson();
    }
    void fillMyTeam()
    {
        // Rebuilds myTeam from the list, with the dictionary key as each unit's slot. Mercenaries
        // come from the scene's mercenary holder. Pets and heroes missing from the bags are
        // skipped, and so is any slot whose resolved hero is null.
        if (GameMgr.gameData.myTeam == null)
        {
            GameMgr.gameData.myTeam = new List<GameMgr.GameData.Slot>();
        }
        GameMgr.gameData.myTeam.Clear();
        foreach (Int32 key in m_formationList.Keys)
        {
            GameMgr.GameData.Slot tempHero = new GameMgr.GameData.Slot();
            gridMgr tempGMgr = m_formationList[key];
            if (tempGMgr.roleId != -1)
            {

                //伙伴初始化， 仆从的问题
                if (tempGMgr.isMercenary) {
                    if (s_entryScene == entryScene.ZhanChang) {
                        tempHero.hero = GameMgr.zhanChang.mercenaryHero;
                        tempHero.slot = key;
                        tempHero.isMercenary = true;
                    }else {
                        tempHero.hero = NfMercenaryMgr.inst.tuiTuMercenary;
                        tempHero.slot = key;
                        tempHero.isMercenary = true;
                    }
                }else {

                    if (tempGMgr.isPet)
                    {
                        Int32 guid = tempGMgr.uidOrFlag;
                        if (!GameMgr.GamePlayer.Bag_pets.ContainsKey(guid))
                            continue;
                        tempHero.hero = GameMgr.GamePlayer.Bag_pets[guid];
                        tempHero.slot = key;
                    }
                    else
                    {
                        Int32 id = tempGMgr.roleId;
                        if (!GameMgr.GamePlayer.Bag_heroes.ContainsKey(id))
                            continue;
                        tempHero.hero = GameMgr.GamePlayer.Bag_heroes[id];
                        tempHero.slot = key;
                    }
                }
               
                if (tempHero.hero != null)
                    GameMgr.gameData.myTeam.Add(tempHero);               
            }
        }
    }

    /// <summary>
    /// 填充player信息到词gamedata中
    /// </summary>
    /// <param name="player">装填目标玩家</param>
    /// <param name="isEnemy">是否是敌人战局</param>
    static List<GameMgr.GameData.Slot> FillTeam(Player player, Boolean isEnemy)
    {
        // In ZhanChang a unit is dropped when zhanChang's enemy hero info for its ID has hpPer 0;
        // this check runs for both teams. Guild wars drop units with islive false. Enemy slots are
        // offset by 16, e.g. POSITION 3 becomes slot 19, so both teams share one slot space.
        List<GameMgr.GameData.Slot> tempTemplist = new List<GameMgr.GameData.Slot>();
        foreach (Int32 key in player.Bag_heroes.Keys)
        {
            Hero tempHero = player.Bag_heroes[key];
            //虚空战场 英雄或仆从血量为0的伙伴不显示 所以在这里判断
            if (s_entryScene == entryScene.ZhanChang)
            {
                Dictionary<Int32, ZhanChang.HeroInfo> temp = GameMgr.zhanChang.GetEnemyHeros();
                if (temp.ContainsKey(tempHero.ID))
                {
                    ZhanChang.HeroInfo th = temp[tempHero.ID];
                    if (th.hpPer == 0)
                        continue;
                }
            }
            //公会战中判断敌方英雄是否存活
            else if ((s_entryScene == entryScene.GongHuiZhan || s_entryScene == entryScene.SmallGongZhan) && tempHero.islive == false)
            {
                continue;
            }
            GameMgr.GameData.Slot tempHeroSlot = new GameMgr.GameData.Slot();
            tempHeroSlot.hero = tempHero;
            if (isEnemy)
            {
                tempHeroSlot.slot = tempHero.POSITION + 16;
            }
            else
            {
                tempHeroSlot.slot = tempHero.POSITION;
            }
            tempTemplist.Add(tempHeroSlot);
        }
        foreach (Int32 key in player.Bag_pets.Keys)
        {
            Pet tempPet = player.Bag_pets[key];
            //虚空战场 英雄或仆从血量为0的伙伴不显示 所以在这里判断
            if (s_entryScene == entryScene.ZhanChang)
            {
                Dictionary<Int32, ZhanChang.HeroInfo> temp = GameMgr.zhanChang.GetEnemyHeros();
                if (temp.ContainsKey(tempPet.ID))
                {
                    ZhanChang.HeroInfo th = temp[tempPet.ID];
                    if (th.hpPer == 0)
                        continue;
                }
            }
            //公会战中判断敌方宠物是否存活
            else if ((s_entryScene == entryScene.GongHuiZhan || s_entryScene == entryScene.SmallGongZhan) && tempPet.islive == false)
            {
                continue;
            }
            GameMgr.GameData.Slot tempPetSlot = new GameMgr.GameData.Slot();
            tempPetSlot.hero = tempPet;
            if (isEnemy)
            {
                tempPetSlot.slot = tempPet.POSITION + 16;
            }
            else
            {
                tempPetSlot.slot = tempPet.POSITION;
            }
            tempTemplist.Add(tempPetSlot);
        }
        return tempTemplist;
    }

    /// <summary>
    /// 填充 旁观 敌人 队伍信息 外部静态方法
    /// </summary>
    /// <param name="player"></param>
    public static void FillMyTeam(Player player)
    {
        // Replaces myTeam with a new list built from another player's bags at their own positions.
        GameMgr.gameData.myTeam = FillTeam(player, false);
    }

    /// <summary>
    /// 旁观 填充 队伍信息 外部静态方法
    /// </summary>
    /// <param name="player"></param>
    public static void FillEnemyTeam(Player player)
    {
        // Replaces enemyTeam with a new list whose slots are offset by 16.
        GameMgr.gameData.enemyTeam = FillTeam(player, true);
    }

    private void fillEnemyTeam()
    {
        // Needs m_enemyPlayer to be set.
        FillEnemyTeam(m_enemyPlayer);
    }

    private void gotoFight()
    {
        // myTeam must be filled first, because selectTeamSlot reads it. selectTeamSlot returns one
        // of Slot4, Slot9 or Slot14 in every case, so the scene name is never empty. Statistics
        // names are set for TUITU, EGG_ENEMY_FIGHT and FuBen and cleared otherwise, and the
        // current scene name is saved before loading.
        String level = String.Empty;
        GameMgr.gameData.teamSlot = selectTeamSlot();
        if (GameMgr.gameData.teamSlot == TeamSlot.Slot4)
        {
            level = "zhenxing4";
        }
        else if (GameMgr.gameData.teamSlot == TeamSlot.Slot9)
        {
            level = "zhenxing9";
        }
        else if (GameMgr.gameData.teamSlot == TeamSlot.Slot14)
        {
            level = "zhenxing14";
        }
        LevelData tempData = DataMgr.GetLevel(GameMgr.gameData.levelId);
        switch (s_entryScene)
        {
            case entryScene.TUITU:
                {

                    if (GameMgr.hardType == FightHarder.Simple)
                    {
                        GameMgr.gameData.StatisticsPassLevelName = "普通-" + tempData.chapter + "-" + tempData.ID + "-" + tempData.name;
                    }
                    else
                    {
                        GameMgr.gameData.StatisticsPassLevelName = "精英-" + tempData.chapter + "-" + tempData.ID + "-" + tempData.name;
                    }
                    StatisticsScript.BeginLevel(GameMgr.gameData.StatisticsPassLevelName);
                    break;
                }
            case entryScene.EGG_ENEMY_FIGHT:
                {
                    GameMgr.gameData.StatisticsPassLevelName = "抢蛋";
                    StatisticsScript.BeginLevel(GameMgr.gameData.StatisticsPassLevelName);
                    break;
                }
            case entryScene.FuBen:
                {
                    GameMgr.gameData.StatisticsPassLevelName = "副本-" + tempData.chapter + "-" + tempData.ID + "-" + tempData.name;
                    StatisticsScript.BeginLevel(GameMgr.gameData.StatisticsPassLevelName);
                    break;
                }
            default:
                {
                    GameMgr.gameData.StatisticsPassLevelName = null;
                    break;
                }
        }

        loadedLevelName = Application.loadedLevelName;
        Loading.LoadLevel(level);
    }

    IEnumerator LoadLevelAsync(string scene)
    {
        AsyncOperation op = Application.LoadLevelAsync(scene);
        yield return op;
    }

    /// <summary>
    /// 自动布阵
    /// </summary>
    private void OneKeyFormation()
    {

    }

    #region 面板移动方法
    void playOpenTween()
    {
        //解决在绘制伙伴的时候 列表不能点击缺陷
        m_UiFormationWindowScript.UiCreatePlaceScript.IsOpenHeroWindow = true;
        // Slides both panels forward together; finishing the hero panel tween runs
        // OnFinishHeroWindowTweenPosition.
        m_m_FWindowTweenPositionScript.PlayForward();
        m_m_HWindowTweenPositionScript.PlayForward();
    }

    void playCloseTween()
    {
        //解决在绘制伙伴的时候 列表不能点击缺陷
        m_UiFormationWindowScript.UiCreatePlaceScript.IsOpenHeroWindow = false;
        // Subscribed to the hero window's closeEvent; reverses both slide tweens.
        m_m_FWindowTweenPositionScript.PlayReverse();
        m_m_HWindowTweenPositionScript.PlayReverse();
    }
    #endregion
    //阵位开启
    TeamSlot selectTeamSlot()
    {
        // Only TUITU and FuBen can get the smaller grids. The enemy maximum comes from the second
        // element of each monster entry, read until the first "null" entry, minus 16; e.g. 20
        // gives 4. With own maximum 6 the larger is 6, so Slot9 is returned and MAXOPENSLOTNUM
        // raised to 9 when it is below 14. Players with EasyNewPassLevelId below 2 get Slot4.
        if (s_entryScene != entryScene.TUITU && s_entryScene != entryScene.FuBen)
        {
            return TeamSlot.Slot14;
        }
        //已经布阵的最大slot数量
        Int32 maxSlotByMyTeam = 0;
        for (int i = 0; i < GameMgr.gameData.myTeam.Count; i++)
        {
            if (GameMgr.gameData.myTeam[i].slot > maxSlotByMyTeam)
            {
                maxSlotByMyTeam = GameMgr.gameData.myTeam[i].slot;
            }
        }
        //敌方阵容最大slot数量
        Int32 maxSlotByEnemyTeam = 0;
        LevelData tempData = DataMgr.GetLevel(GameMgr.gameData.levelId);
        if (tempData != null)
        {
            foreach (String levelTemp in ConfigFightData.GetLevelMonsterList(tempData))
            {
                if (!levelTemp.Equals("null"))
                {
                    JsonData temp = JsonMapper.ToObject(levelTemp);
                    if (temp.IsArray)
                    {
                        for (Int32 i = 0; i < temp.Count; i++)
                        {
                            Int32 key = (Int32)temp[i][1];
                            if (key > maxSlotByEnemyTeam)
                            {
                                maxSlotByEnemyTeam = key;
                            }
                        }
                    }
                }
                else
                {
                    break;
                }
            }
        }

        maxSlotByEnemyTeam = maxSlotByEnemyTeam - 16; //K了历史遗留问题 对阵信息slot范围是0-4 策划测量是0-4

        Int32 tempMaxSlotNum = maxSlotByMyTeam > maxSlotByEnemyTeam ? maxSlotByMyTeam : maxSlotByEnemyTeam; // "0-4阵位后布阵，敌我双方阵位最大值 "

        if (GameMgr.GamePlayer.EasyNewPassLevelId < 2)
        {
            return TeamSlot.Slot4;
        }
        if (GameMgr.GamePlayer.MAXOPENSLOTNUM < 14 && tempMaxSlotNum < 9)
        {
            GameMgr.GamePlayer.MAXOPENSLOTNUM = 9;
            return TeamSlot.Slot9;
        }
        return TeamSlot.Slot14;       
    }

    private void OnClose()
    {
        // Destroys the window without restoring the caller window or removing subscriptions,
        // unlike Close.
        Destroy(gameObject);
    }

    public static void SetFormation(Player p)
    {
        //重置阵型 先清掉阵型
        m_formationList.Clear();
        
         // Rebuilds the live list from a Player's bags, placing each unit at its POSITION, with
         // pets written after heroes. Start keeps the list for defend and guild scenes, so a list
         // set here before opening is what those windows show.
         for (int i = 0; i < 14; i++)
        {
            gridMgr tempgm = new gridMgr();
            m_formationList.Add(i, tempgm);
        }
        //从集合中原来点击位置的阵型布好

        foreach (Int32 key in p.Bag_heroes.Keys)
        {
            Hero tempHero = p.Bag_heroes[key];
            gridMgr tempgm = new gridMgr();
            tempgm.roleId = key;
            tempgm.uidOrFlag = DataMgr.invalidValue;
            tempgm.isPet = false;
            m_formationList[tempHero.POSITION] = tempgm;
        }
        foreach (Int32 key in p.Bag_pets.Keys)
        {
            Pet tempPet = p.Bag_pets[key];
            gridMgr tempgm = new gridMgr();
            tempgm.roleId = tempPet.ID;
            tempgm.uidOrFlag = key;
            tempgm.isPet = true;
            m_formationList[tempPet.POSITION] = tempgm;
        }
    }

    /// <summary>
    /// 设置地图战斗信息
    /// </summary>
    /// <param name="layout"></param>
    public static void SetFormation(List<Int32[]> layout)
    {
        //重置阵型 先清掉阵型
        m_formationList.Clear();

        // Each row is [id, state, index]; state 0 leaves that slot empty. DataMgr.GetItemType
        // decides pet or hero. Pets get their id as uidOrFlag so that lookups by uidOrFlag find an
        // entry. For example, row [3001,1,5] puts unit 3001 in slot 5.
        for (int i = 0; i < 14; i++)
        {
            gridMgr tempgm = new gridMgr();
            m_formationList.Add(i, tempgm);
        }
        for (int k = 0; k < layout.Count; k++)
        {
            Int32 id = layout[k][0];
            Int32 state = layout[k][1];
            Int32 index = layout[k][2];
            gridMgr tempgm = new gridMgr();
            tempgm.roleId = id;
            tempgm.isPet = DataMgr.GetItemType(id) == ItemType.Pet;
            tempgm.isLive = state != 0;
            if (!tempgm.isLive)
            {
                continue;
            }
            if (tempgm.isPet)
            {
                //hack应对 老文档自动构成alch数据配猛兽，当执行战斗时 猛兽的gird找不到而出错
                tempgm.uidOrFlag = id;
            }
            else
            {
                tempgm.uidOrFlag = DataMgr.invalidValue;
            }

            m_formationList[index] = tempgm;
        }
    }

    public static void DelFormation(entryScene type)
    {
        // Stores 14 entries of {"id":-1,"childId":-1,"isPet":false,"isM":false} under the scene's
        // key, the same array shape formationToString writes.
        JsonData[] jsd = new JsonData[14];
        Int32 j = 0;
        StringBuilder sb = new StringBuilder();
        sb.Append("[");
        for (Int32 i = 0; i < 14; i++)
        {
            jsd[j] = new JsonData();
            jsd[j]["id"] = -1;
            jsd[j]["childId"] = -1;
            jsd[j]["isPet"] = false;
            jsd[j]["isM"] = false;

            sb.Append(jsd[j].ToJson());
            j++;
            if (j < 14)
            {
                sb.Append(",");
            }
        }
        sb.Append("]");
        LocalData.setFormation(sb.ToString(), (Int32)type);
    }

    //开始狂暴战 
    private void StatrKuangZhanFight()
    {
        // Sends the target uid and zoneId (as "id"), then on success uses fixed level 10006, fills
        // both teams, loads, stores the formation under key 0 and closes. Failures only show the
        // error string.
        JsonData jsonD = Helper.GetNewJsonWithPlayerId();
        jsonD["otheruid"] = tagUid;
        jsonD["id"] = zoneId;
        Message.Send("worldguildpkstart", jsonD, new Message.CallbackNew((JsonData jsd) => {
            GameMgr.s_fightType = FightType.KuangZhan;
            GameMgr.gameData.levelId = 10006;
            fillMyTeam();
            fillEnemyTeam();
            gotoFight();
            LocalData.setFormation(formationToString(), 0);
            Close();
        }),
        new Message.CallbackFail((Int32 err) => {
            Dialog.ShowBox(DataMgr.GetString(err));
        }));
    }
}

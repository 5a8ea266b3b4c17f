/*
 * Runs a tower-level window. It asks the server for the tower state ("towerfightstate"), turns the
 * reply into a list of per-level entries plus counters, and redraws from that state: the level
 * icons, the reward icons, the star label and three buff buttons. The static Create sends the
 * first request and builds the window only when that request succeeds; later activations fetch
 * again through OnEnable. Button handlers send further requests (reset, auto, buy, open box), and
 * their success paths pass the returned "tower" object back through ParseJsonData, where
 * showLevlList and the counters are rebuilt. While the time panel is shown, a repeating
 * ChangeTimeStr call counts seconds down and asks for fresh data when a countdown reaches zero.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

public class TalsaRiaGongChengBaoTaScript : MonoBehaviour
{
    /// <summary>
    /// One level's entry from an element of the server's "guildtower" array; isTag marks the single
    /// entry ParseJsonData picks as current, which is the first one with todayStar 0.
    /// </summary>
    public class towerInfo
    {
        public int levelId;//副本id
        public int todayStar;
        public int historyStar;//历史星级
        public int time;//时间

        public bool isTag;

        public towerInfo()
        {
        }

        /// <summary>
        /// Clears the four numeric fields only; isTag keeps its value.
        /// </summary>
        public void Rest()
        {
            levelId = 0;
            todayStar = 0;
            historyStar = 0;
            time = 0;
        }
    }

    public GameObject selectLevelPanel;
    public GameObject timePanel;

    public UIButton addBtn;
    public UIButton closeBtn, restBtn, shaodangBtn, battleBtn, jieshaoBtn, paiMingBtn;
    public UIGrid RewadGrid, buffGrid;
    public UILabel starString, levelnameString, buffShowString;
    public UIGrid guajiRewardGrid;
    public UILabel guajiNengl, guajidkp, guajiTime, benciguaji, guajiTimeStr;
    public UILabel changeTipsStr;
    public UILabel restBtnString;
    public UIButton fangqiBtn, kuaisuBtn;
    public GameObject levelIcons;

    /// <summary>
    /// Maps item id to the summed drop count over the levels guajiLevelBegin..guajiLevelEnd;
    /// rebuilt from scratch on each RefreshGuajiRewardInfo call.
    /// </summary>
    Dictionary<int, int> rewardlist;
    /// <summary>
    /// Null until the first successful parse. Its order follows the server array, and RefreshUI and
    /// ChangeTimeStr treat entry i as belonging to child i of levelIcons.
    /// </summary>
    List<towerInfo> showLevlList;
    /// <summary>
    /// True when the server's "buytowertype" is nonzero; it selects the time panel over the
    /// level-select panel.
    /// </summary>
    private bool showTime;
    /// <summary>
    /// In practice this is the pool of stars still available: HandleAddBuff refuses a buff that
    /// costs more than it, subtracts on select and adds back on deselect.
    /// </summary>
    private int totalstar; //当前已经添加呃得buff花费的星级
    private int alltotalstar; //拥有的总星级
    private int maxlevel;//当前最高关卡
    /// <summary>
    /// Seconds left on the countdown shown in guajiTime, decremented once per ChangeTimeStr tick;
    /// zero means no countdown is running.
    /// </summary>
    private int buytowersecond;
    private int resetCount;
    /// <summary>
    /// Inclusive level range from "levelstartend"; these are only overwritten when that array is
    /// non-empty, and a begin of 0 makes RefreshGuajiRewardInfo do nothing.
    /// </summary>
    private int guajiLevelBegin;
    private int guajiLevelEnd;
    /// <summary>
    /// Starts false so the first OnEnable only arms the flag instead of sending a request, since
    /// Create has already fetched and parsed the data; every later call sends.
    /// </summary>
    bool needRefresh = false;
    GameObject dropIconPrefrabs;

    /// <summary>
    /// Slots for the low, nor and hight buff buttons, filled by AddAddBuffBtn; RefreshBtnColor
    /// skips slots that are still null.
    /// </summary>
    TalsaRiaGongChengBaoTaBuffSelectBtnScript[] scriptArray = new TalsaRiaGongChengBaoTaBuffSelectBtnScript[3];
    /// <summary>
    /// Buff ids from "towerbuff". AddAddBuffBtn reads indices 0, 1 and 2, so it needs at least
    /// three entries by then.
    /// </summary>
    List<int> canelSelectBuffList = new List<int>();

    /// <summary>
    /// Subtracted from a selected buff id before the buff table lookup, e.g. 500003 becomes 3.
    /// </summary>
    public const int baseId = 500000;

    /// <summary>
    /// Returns the index of the first entry with todayStar 0, or the list count when there is none
    /// (stars [3,2,0,0] give 2, stars [3,3] give 2), or DataMgr.invalidValue before any data has
    /// arrived.
    /// </summary>
    int GetFirstToDayStar()
    {
        if (showLevlList == null)
        {
            return DataMgr.invalidValue;
        }

        int index = 0;
        foreach(var v in showLevlList)
        {
            if(v.todayStar == 0)
            {
                return index;
            }
            index++;
        }

        return index;
    }

    /// <summary>
    /// Acts only when the reply has a "guildtower" key; otherwise no state changes. Each array
    /// element is read as [levelId, todayStar, historyStar, time], and elements that are not arrays
    /// are skipped.
    /// </summary>
    void ParseJsonData(JsonData json)
    {
        if (json.ContainsKey("guildtower"))
        {
            showLevlList = new List<towerInfo>();
            JsonData levelList = json ["guildtower"];
            // Holds the levelId of the first entry with todayStar 0, with 0 meaning "not found
            // yet". For ids 101, 102, 103 with todayStar 3, 0, 0 only 102 is tagged; if every
            // level has stars, nothing is tagged and GetTagTowerInfo returns null.
            int nofirstToDayStar = 0;
            for (int i=0; i < levelList.Count; i++) {
                towerInfo info = new towerInfo ();
                JsonData levelInfo = levelList [i];
                if (levelInfo.IsArray) {
                    info.levelId = (int)levelInfo [0];
                    info.todayStar = (int)levelInfo [1];
                    info.historyStar = (int)levelInfo [2];
                    info.time = (int)levelInfo [3];

                    if(info.todayStar == 0 && nofirstToDayStar == 0)
                    {
                        nofirstToDayStar = info.levelId;
                    }

                    if(nofirstToDayStar == info.levelId)
                    {
                        info.isTag = true;
                    }
                    else
                    {
                        info.isTag = false;
                    }

                    showLevlList.Add (info);
                }
            }
            showTime =(int)json ["buytowertype"] ==0 ? false:true;
            buytowersecond = (int)json ["buytowersecond"];
            resetCount = (int)json ["resetcount"];
            totalstar = (int)json ["totalstar"];
            alltotalstar = (int)json ["alltotalstar"];
            maxlevel = (int)json ["maxlevel"];
            // The hero arrays are handed to GuildManager; an empty array resets that side's heroes
            // and a non-empty one refreshes their values.
            GuildManager.GetInstance().qiancengfightlife = json["towerhero"];
            if (GuildManager.GetInstance().qiancengfightlife.Count == 0)
            {
                GuildManager.GetInstance().ResetMyQianCengHeros();
            }
            else
            {
                GuildManager.GetInstance().RefreshMyAllQianCengHerosValue();
            }
            GuildManager.GetInstance().qiancengEnemyfightlife = json["enemyhero"];
            if(GuildManager.GetInstance().qiancengEnemyfightlife.Count == 0)
            {
                GuildManager.GetInstance().ResetMyQianCengEnemyHeros();
            }
            else
            {
                GuildManager.GetInstance().RefreshEneryAllQianCengHerosValue();
            }

            // The selected-buff list is emptied on every parse, so buffs chosen locally are
            // dropped whenever new server data arrives, and totalstar is replaced from the server
            // at the same time.
            GameMgr.QianChengSelectBuff = new List<int>();

            canelSelectBuffList = new List<int>();

            for (int i = 0; i < json["towerbuff"].Count; i++)
            {
                canelSelectBuffList.Add((int)json["towerbuff"][i]);
            }

            if(json["levelstartend"].Count != 0)
            {
                guajiLevelBegin = (int)json["levelstartend"][0];
                guajiLevelEnd = (int)json["levelstartend"][1];
            }

            // The shaodang button is white only when the tagged level's historyStar is 3. It is
            // black in every other case, including when no level is tagged.
            var info1 = GetTagTowerInfo();
            if(info1 != null)
            {
                var info2 = GetTowerInfo(info1.levelId);
                if(info2 == null)
                {
                    Helper.SetButtonBackGropuImageBlackColor(shaodangBtn);
                }
                else
                {
                    if(info2.historyStar == 3)
                    {
                        Helper.SetButtonBackGropuImageWhiteColor(shaodangBtn);
                    }
                    else
                    {
                        Helper.SetButtonBackGropuImageBlackColor(shaodangBtn);
                    }
                }
                
            }
            else
            {
                Helper.SetButtonBackGropuImageBlackColor(shaodangBtn);
            }

            // Every caller that parses therefore redraws here; callers such as ReqDataFromServer
            // redraw a second time afterwards.
            RefreshUI ();
            RefreshRewardIcon();
        }
    }

    void RemoveAllChild()
    {
        for(int i = 0; i < levelIcons.transform.childCount; i++)
        {
            Transform item = levelIcons.transform.GetChild(i);
            if(item != null)
            {
                DestroyImmediate(item.gameObject);
            }
        }
    }

    void RefreshStarCountLabel()
    {
        // Localized format string -2176 filled with the available stars and the total owned.
        starString.text = string.Format(DataMgr.GetString(-2176), totalstar, alltotalstar);
    }

    /// <summary>
    /// Returns early when starString is not assigned. Otherwise it reuses existing icon children by
    /// index, creates icons past the current child count, pads the row to seven icons with
    /// placeholder entries, and highlights the first level with todayStar 0.
    /// </summary>
    void RefreshUI()
    {
        if(starString == null)
        {
            return;
        }
        RefreshBtnColor();

        RefreshStarCountLabel();

        SetTimePanelShow(showTime);

        restBtnString.text = string.Format(DataMgr.GetString(5095), resetCount);

        // The assist count in GameMgr is reset to 0 on every redraw.
        GameMgr.QianChengAssistNum = 0;

        bool hadSetHightLight = false;
        // Declared outside the loop so that afterwards it equals showLevlList.Count and the
        // padding below continues from there; the loop requires showLevlList to be non-null.
        int i = 0;

        GhlevelData levelData = DataMgr.GetGHLevel(maxlevel);
        if(levelData != null)
        {
            levelnameString.text = levelData.name;
        }
        else
        {
            levelnameString.text = string.Empty;
        }

        

        for (; i < showLevlList.Count; i++)
        {
            if (i < levelIcons.transform.childCount )
            {
                Transform t = (Transform)levelIcons.transform.GetChild(i);
                if(t != null)
                {
                    NfQianChengLevelIcon cs = t.GetComponent <NfQianChengLevelIcon>();
                    cs.Refresh(showLevlList [i]);
                    cs.SetHightLight(false);
                }
            }
            else
            {
                NfQianChengLevelIcon.Create(levelIcons, showLevlList[i]);
            }

            // Reused icons have just been unhighlighted; the one highlight is applied in a
            // callback on the next frame, and hadSetHightLight keeps it to the first matching
            // entry.
            if(showLevlList[i].todayStar == 0 && hadSetHightLight == false)
            {
                Transform tr = levelIcons.transform.GetChild(i);
                if(tr != null)
                {
                    Helper.NextFrameExecute(this, delegate{
                        NfQianChengLevelIcon temp = tr.GetComponent <NfQianChengLevelIcon>();
                        temp.SetHightLight(true);
                    });
                }
                
                hadSetHightLight = true;
            }
        }

        

        // Example: 4 real levels ending at id 104 and 4 children give j = 4..6, which creates
        // placeholder icons 105, 106 and 107.
        int showCount = 7;
        if(levelIcons.transform.childCount < showCount && showLevlList != null && showLevlList.Count > 0)
        {
            int tempMaxLevle = showLevlList[showLevlList.Count-1].levelId;
            int offset = 1;

            for (int j = i; j < showCount; j++)
            {
                towerInfo info = new towerInfo();
                info.levelId = tempMaxLevle + offset;
                NfQianChengLevelIcon.Create(levelIcons, info);
                offset+=1;
            }
        }
        else if(i < levelIcons.transform.childCount)
        {
            // Runs when there are more children than entries. The extra children are refreshed as
            // placeholders numbered after the last level: 5 levels ending at 205 with 7 children
            // give 206 and 207.
            int num = 1;
            for (int j = i; j < levelIcons.transform.childCount; j++)
            {
                int tempMaxLevle = showLevlList[showLevlList.Count-1].levelId;
                
                NfQianChengLevelIcon temp = levelIcons.transform.GetChild(j).GetComponent <NfQianChengLevelIcon>();
                towerInfo t = new towerInfo();
                t.levelId = tempMaxLevle + num;
                temp.Refresh(t);
                    
                num += 1;
            }
        }

        RefreshGuajiRewardInfo();
    }

    /// <summary>
    /// The two panels are mutually exclusive: the time panel replaces level selection while a timed
    /// run is shown.
    /// </summary>
    void SetTimePanelShow(bool show)
    {
        selectLevelPanel.SetActive(!show);

        timePanel.SetActive(show);
    }

    /// <summary>
    /// After the first, armed call, this re-fetches the tower state; on success it parses and then
    /// redraws icons, UI and buff colours again.
    /// </summary>
    void ReqDataFromServer()
    {
        if (!needRefresh)
        {
            needRefresh = true;
            return;
        }
        JsonData data = Helper.GetNewJsonWithPlayerId ();
        Message.Send ("towerfightstate", data, (JsonData json) => {
            int error = (int)json ["error"];
            if (error == 0) {
                JsonData data0 = json["tower"];
                ParseJsonData(data0);
                RefreshRewardIcon ();
                RefreshUI();
                RefreshBtnColor();
            } else {
                Dialog.ShowInfo (DataMgr.GetString (error));
            }
        });
    }

    /// <summary>
    /// The window prefab is created only after a successful reply. Error 76 shows message -2024
    /// with a condition value from the data tables, and other errors show their own localized text.
    /// </summary>
    public static void Create()
    {
        JsonData data = Helper.GetNewJsonWithPlayerId ();
        Message.Send ("towerfightstate", data, (JsonData json) => {
            int error = (int)json ["error"];
            if (error == 0) {
                TalsaRiaGongChengBaoTaScript script  = TalsaRiaMgr.CreateWindow<TalsaRiaGongChengBaoTaScript>("UIs/Level/prefabs/GongChengBaoTa");
                JsonData guildTowerData = json["tower"];
                script.ParseJsonData(guildTowerData);
                // This marker component is added only when the daily-open flag points at this UI;
                // OnDestroy clears the flag.
                if (GameMgr.EveryDayOpenUi == OpenUI.guildWantedList) {
                    script.gameObject.AddComponent<TalsaRiaActivityFreshScript>();
                }
            } else if (error ==76)
            {
                Dialog.ShowInfo (DataMgr.GetString(-2024,DataMgr.data_mainCondition.zangbaohaiwan));
            }
            else {
                Dialog.ShowInfo (DataMgr.GetString (error));
            }
        });

    }

    /// <summary>
    /// Builds five hidden drop icons once, wiring press and release to tip handling;
    /// RefreshRewardIcon fills these by index, so it has at most five slots.
    /// </summary>
    void Awake()
    {
        if(RewadGrid.transform.childCount == 0)
        {
            dropIconPrefrabs = TalsaRiaMgr.LoadRes("UIs/Level/prefabs/DropIcon");
            for(int i = 0; i < 5; i++)
            {
                GameObject go = NGUITools.AddChild(RewadGrid.gameObject, dropIconPrefrabs);

                UiSingleEuip cs = go.GetComponent <UiSingleEuip>();
                cs.OnPressEvent += OnPressIcon;
                cs.OnReslaseEvent += OnReslaseIcon;

                go.SetActive(false);
            }
        }
        changeTipsStr.text = DataMgr.GetString(5326);
    }

    void CloseAllRewardItem()
    {
        for(int i = 0; i < RewadGrid.transform.childCount; i++)
        {
            Transform t = RewadGrid.GetChild(i);
            t.gameObject.SetActive(false);
        }
    }

    void OnEnable()
    {
        ReqDataFromServer();
    }

    /// <summary>
    /// No tip is shown for the Coin, Crystal, HeroExp and Dkp types; any other item gets a tip
    /// anchored at the pressed icon.
    /// </summary>
    void OnPressIcon (UiSingleEuip se, int itemid)
    {
        ItemType type = DataMgr.GetItemType (itemid);
        if (type == ItemType.Coin)
        {
            return;
        }
        if (type == ItemType.Crystal)
        {
            return;
        }
        if (type == ItemType.HeroExp) {
            return;
        }
        if (type == ItemType.Dkp)
        {
            return;
        }
        Tip.Create (itemid, Tip.TipType.TuiTu, se.gameObject);
    }

    void OnReslaseIcon (UiSingleEuip se, int itemid)
    {
        Tip.Close ();
    }

    /// <summary>
    /// Start runs after Create's callback has already called ParseJsonData, so canelSelectBuffList
    /// and totalstar are filled before AddAddBuffBtn reads them.
    /// </summary>
    void Start()
    {
        GameMgr.SetAlreadyOpenUi (32);
        EventDelegate.Add (closeBtn.onClick, () => {
            Destroy (this.gameObject);
        });

        EventDelegate.Add (restBtn.onClick, OnTouchRestBtn);
        EventDelegate.Add (shaodangBtn.onClick,OnTouchShaodangBtn);
        EventDelegate.Add (battleBtn.onClick,OnTouchBattleBtn);
        EventDelegate.Add (jieshaoBtn.onClick,OnTouchJieShaoBtn);
        EventDelegate.Add (paiMingBtn.onClick,OnTouchPaiMingBtn);
        EventDelegate.Add (fangqiBtn.onClick,OnTouchFangqiBtn);
        EventDelegate.Add (kuaisuBtn.onClick,OnTouchKuaisuBtn);
        EventDelegate.Add (addBtn.onClick,OnTouchAddBtn);
        AddAddBuffBtn();
        RefreshUI();
        RefreshRewardIcon();

        // Clears the small-battle flag each time this window starts.
        GameMgr.isSmallBattle = false;
    }

    /// <summary>
    /// Shows rewards for the tagged level, or for DataMgr.MaxGhlevelDataId when no level is tagged,
    /// and does nothing while the list is null or empty.
    /// </summary>
    void RefreshRewardIcon()
    {
        if(showLevlList == null ||showLevlList.Count == 0)
        {
            return;
        }

        int refresLevelId = DataMgr.MaxGhlevelDataId;
        towerInfo towerIfo = GetTagTowerInfo();
        if(towerIfo != null)
        {
            refresLevelId = towerIfo.levelId;
        }

        // When the level has table rewards, the first count slots show them (reward indices start
        // at 1). The slots after them may show the level's gamecoin and DKP.
        if(DataMgr.HaveGHLevelReward(refresLevelId) == true )
        {
            CloseAllRewardItem();
            int count = DataMgr.GetGHLevelRewardCount(refresLevelId);
            List<Transform> iconLit = RewadGrid.GetChildList();
            for(int i = 0; i < count; i++)
            {
                GameObject go = iconLit[i].gameObject;

                if(i < count)
                {
                    go.SetActive(true);

                    UiSingleEuip cs = go.GetComponent <UiSingleEuip>();
                    cs.InitDropData (DataMgr.GetGHLevelRewardItem (refresLevelId, i+1), DataMgr.GetGHLevelReward (refresLevelId, i+1), true);
                }
                else
                {
                    go.SetActive(false);
                }
            }

            // Example: count 2 puts items in slots 0 and 1, gamecoin in slot 2 and DKP in slot 3;
            // count 3 adds only gamecoin in slot 3; with count 4 or more no extra slots are
            // filled.
            if(count <= 2)
            {
                if(DataMgr.GetGHLevel(refresLevelId).gamecoin > 0)
                {
                    GameObject go  = iconLit[count].gameObject;

                    go.SetActive(true);

                    UiSingleEuip cs = go.GetComponent <UiSingleEuip>();
                    cs.InitDropData (69998, DataMgr.GetGHLevel(refresLevelId).gamecoin, true);
                }
                if(DataMgr.GetGHLevel(refresLevelId).DKP > 0)
                {
                    GameObject go  = iconLit[count + 1].gameObject;

                    go.SetActive(true);

                    UiSingleEuip cs = go.GetComponent <UiSingleEuip>();
                    cs.InitDropData (-1009, DataMgr.GetGHLevel(refresLevelId).DKP, true);
                }
            }
            else if(count == 3)
            {
                if(DataMgr.GetGHLevel(refresLevelId).gamecoin > 0)
                {
                    GameObject go  = iconLit[count].gameObject;

                    go.SetActive(true);

                    UiSingleEuip cs = go.GetComponent <UiSingleEuip>();
                    cs.InitDropData (69998, DataMgr.GetGHLevel(refresLevelId).gamecoin, true);
                }
            }
        }
        else
        {
            // Without table rewards, slot 0 shows gamecoin and slot 1 shows DKP when they are
            // positive; every other slot is hidden.
            List <Transform> iconLit = RewadGrid.GetChildList();
            for(int i = 0; i < iconLit.Count; i++)
            {
                GameObject go = iconLit[i].gameObject;

                if(i == 0 && DataMgr.GetGHLevel(refresLevelId).gamecoin > 0)
                {
                    go.SetActive(true);

                    UiSingleEuip cs = go.GetComponent <UiSingleEuip>();
                    cs.InitDropData (69998, DataMgr.GetGHLevel(refresLevelId).gamecoin, true);
                }
                else if(i == 1 && DataMgr.GetGHLevel(refresLevelId).DKP > 0)
                {

                    go.SetActive(true);

                    UiSingleEuip cs = go.GetComponent <UiSingleEuip>();
                    cs.InitDropData (-1009, DataMgr.GetGHLevel(refresLevelId).DKP, true);
                }
                else
                {
                    iconLit[i].gameObject.SetActive(false);
                }
            }

        }
    }

    /// <summary>
    /// Joins the names of the selected buffs with a trailing space each, e.g. "A B ", and wraps
    /// them in NGUI colour markup; ids that resolve to no buff are skipped, and an empty result is
    /// returned bare.
    /// </summary>
    string GetBuffName()
    {
        string name = string.Empty;
        foreach(var id in GameMgr.QianChengSelectBuff)
        {
            BuffData da = DataMgr.GetBuff(id - baseId, 1);
            if(da != null )
            {
                name = name + da.Name + " ";
            }
        }

        if(string.IsNullOrEmpty(name))
        {
            return string.Empty;
        }

        
        else
        {
            return "[e09600]" + name + "[-]";
        }
    }

    /// <summary>
    /// An empty name falls back to localized string 5106.
    /// </summary>
    void SetBuffShowString(string name)
    {
        if(string.IsNullOrEmpty(name))
        {
            buffShowString.text = DataMgr.GetString(5106);
        }
        else
        {
            buffShowString.text = name;
        }
    }

    /// <summary>
    /// Judging by the arithmetic, obj false means selecting (the stars are spent) and true means
    /// deselecting (they are refunded). Example: with totalstar 5, selecting a cost-3 buff leaves
    /// 2, and a second cost-3 selection is refused with message 5107 without touching the button
    /// state.
    /// </summary>
    void HandleAddBuff(bool obj, int useStar, int buffid, TalsaRiaGongChengBaoTaBuffSelectBtnScript scirpt)
    {
        if(useStar > totalstar && obj == false)
        {
            Dialog.ShowInfo(DataMgr.GetString(5107));
            return;
        }

        if (obj == false)
        {
            totalstar -= useStar;
        }
        else
        {
            totalstar += useStar;
        }
        scirpt.ChaneBuffState();

        SetBuffShowString(GetBuffName());
        RefreshStarCountLabel();
        RefreshBtnColor();
    }

    /// <summary>
    /// Each created buff button recolours itself against the stars still available.
    /// </summary>
    void RefreshBtnColor()
    {
        foreach (var v in scriptArray)
        {
            if(v != null)
            {
                v.RefreshColor(totalstar);
            }
        }
    }

    /// <summary>
    /// Creates the three buttons only while buffGrid is empty, so repeated calls never duplicate
    /// them, and subscribes HandleAddBuff to each.
    /// </summary>
    void AddAddBuffBtn()
    {
        if (buffGrid.transform.childCount == 0)
        {
            scriptArray[0] = TalsaRiaGongChengBaoTaBuffSelectBtnScript.Create(buffGrid.gameObject, TalsaRiaGongChengBaoTaBuffSelectBtnScript.ChengBaoTaBuffType.low, canelSelectBuffList[0], totalstar);
            scriptArray[0].TouchBuffEvent += HandleAddBuff;

            scriptArray[1] = TalsaRiaGongChengBaoTaBuffSelectBtnScript.Create(buffGrid.gameObject, TalsaRiaGongChengBaoTaBuffSelectBtnScript.ChengBaoTaBuffType.nor, canelSelectBuffList[1], totalstar);
            scriptArray[1].TouchBuffEvent += HandleAddBuff;

            scriptArray[2] = TalsaRiaGongChengBaoTaBuffSelectBtnScript.Create(buffGrid.gameObject, TalsaRiaGongChengBaoTaBuffSelectBtnScript.ChengBaoTaBuffType.hight, canelSelectBuffList[2], totalstar);
            scriptArray[2].TouchBuffEvent += HandleAddBuff;

            buffGrid.repositionNow = true;

        }
        
    }

    /// <summary>
    /// Opens a confirmation dialog. Only when it is confirmed is "towerreset" sent, and a
    /// successful reply is parsed, which also redraws.
    /// </summary>
    void RefreshRestBtnString()
    {
        TalsaRiaShopRefeshScript.Create (TalsaRiaShopRefeshScript.ShowType.RefreshGongHuiQianChengTa).OnClickSureDelegateEvent += (TalsaRiaShopRefeshScript obj) => {
            JsonData data = Helper.GetNewJsonWithPlayerId ();
            Message.Send ("towerreset", data, (JsonData json) => {
                int error = (int)json ["error"];
                if (error == 0) {
                    ParseJsonData (json ["tower"]);
                } else {
                    Dialog.ShowInfo (DataMgr.GetString (error));
                }
            });
        };
    }

    /// <summary>
    /// Before any data has arrived this returns a fresh entry with levelId 0 rather than null; once
    /// data exists, it returns null when no entry is tagged.
    /// </summary>
    towerInfo GetTagTowerInfo()
    {
        if (showLevlList == null)
        {
            return new towerInfo();
        }
        return showLevlList.Find(r => {
            bool tag = true;
            return r.isTag == tag;
        });
    }

    towerInfo GetTowerInfo(int leveId)
    {
        if (showLevlList == null)
        {
            return null;
        }
        foreach (var v in showLevlList)
        {
            if (v.levelId == leveId)
            {
                return v;
            }
        }
        return null;
    }

    /// <summary>
    /// Blocked with message 5328 when maxlevel is past the table's last level or no level is
    /// tagged. Otherwise it stores the level id, fight type and entry scene and clears the
    /// formation list before opening the formation UI.
    /// </summary>
    void OnTouchBattleBtn()
    {
        if(maxlevel > DataMgr.MaxGhlevelDataId)
        {
            Dialog.ShowBox(DataMgr.GetString(5328));
            return;
        }
        towerInfo info = GetTagTowerInfo();
        if(info == null)
        {
            Dialog.ShowBox(DataMgr.GetString(5328));
            return;
        }

        GameMgr.gameData.levelId = info.levelId;
        GameMgr.s_fightType = FightType.QianCengTa;
        UiFormation.s_entryScene = UiFormation.entryScene.GongHuiQianCheng;
        UiFormation.m_formationList.Clear();
        UiFormation.Create();
    }

    /// <summary>
    /// Does nothing unless a range is set and the time panel is shown. Every level id in the range
    /// must exist in the table, since its fields are read directly.
    /// </summary>
    void RefreshGuajiRewardInfo()
    {
        if(guajiLevelBegin == 0)
        {
            return;
        }
        
        if(showTime == false)
        {
            return;
        }

        guajiTimeStr.text = DataMgr.GetString(5109);
        benciguaji.text = DataMgr.GetString(5108);


        int nengl = 0;
        int dkp = 0;

        rewardlist = new Dictionary<int, int>();
        // Sums DKP and gamecoin and merges up to three item drops per level by id: levels 10 and
        // 11 each dropping item 5 twice give rewardlist[5] = 4.
        for (int i = guajiLevelBegin; i <= guajiLevelEnd; i++)
        {
            GhlevelData data = DataMgr.GetGHLevel(i);
            dkp +=data.DKP;
            nengl += data.gamecoin;
            if(data.itemID1 > 0)
            {
                if(rewardlist.ContainsKey(data.itemID1))
                {
                    rewardlist[data.itemID1] += data.dropnum1;
                }
                else
                {
                    rewardlist.Add(data.itemID1, data.dropnum1);
                }
            }
            if(data.itemID2 > 0)
            {
                if(rewardlist.ContainsKey(data.itemID2))
                {
                    rewardlist[data.itemID2] += data.dropnum2;
                }
                else
                {
                    rewardlist.Add(data.itemID2, data.dropnum2); 
                }
            }
            if(data.itemID3 > 0)
            {
                if(rewardlist.ContainsKey(data.itemID3))
                {
                    rewardlist[data.itemID3] += data.dropnum3;
                }
                else
                {
                    rewardlist.Add(data.itemID3, data.dropnum3);
                }
            }
        }

        guajiNengl.text = nengl.ToString();
        guajidkp.text = dkp.ToString();

        // Reuses grid children by index. Asking for a child past the end raises a UnityException
        // with the message "Transform child out of bounds", which is caught and answered by
        // creating a new icon; any other exception is rethrown.
        int index = 0;
        foreach(var v in rewardlist)
        {
            try
            {
                Transform t = guajiRewardGrid.transform.GetChild(index++);
                if(t != null)
                {
                    t.GetComponent <UiSingleEuip>().InitDropData(v.Key, v.Value, true);
                }
                else
                {
                    UiSingleEuip.Create(guajiRewardGrid.gameObject, v.Key, v.Value, true);
                }
                
            }
            catch(UnityException ee)
            {
                if(ee.Message == "Transform child out of bounds")
                {
                    UiSingleEuip.Create(guajiRewardGrid.gameObject, v.Key, v.Value, true);
                }
                else
                {
                    throw ee;
                }
            }   
        }

        guajiRewardGrid.repositionNow = true;
        guajiRewardGrid.Reposition();

        guajiRewardGrid.GetComponentInParent <UIScrollView>().ResetPosition();

        // With seconds left, one repeating one-second timer is started and not stacked. At zero
        // the timer is stopped and a reward popup lists gamecoin, DKP and then the items; closing
        // it calls ProcessTalsaRiaIsGetTaskRewardScript.
        if (buytowersecond != 0)
        {
            if(IsInvoking("ChangeTimeStr") == false)
            {
                InvokeRepeating("ChangeTimeStr",0.1f,1.0f);
            }

        }
        else
        {
            CancelInvoke("ChangeTimeStr");

            List<ItemReward> listTemp = new List<ItemReward>();
            ItemReward r = new ItemReward();
            r.itemid = 69998;
            r.num = nengl;
            listTemp.Add(r);
            ItemReward r1 = new ItemReward();
            r1.itemid = -1009;
            r1.num = dkp;
            listTemp.Add(r1);
            foreach(var vi in rewardlist)
            {
                ItemReward rr = new ItemReward();
                rr.itemid = vi.Key;
                rr.num = vi.Value;
                listTemp.Add(rr);
            }

            TalsaRiaIsGetTaskRewardScript script = TalsaRiaIsGetTaskRewardScript.Create(listTemp, true, true);
            script.title.gameObject.SetActive(false);

            // Removing the handler before adding it keeps a single subscription on the popup.
            script.callback -= ProcessTalsaRiaIsGetTaskRewardScript;
            script.callback += ProcessTalsaRiaIsGetTaskRewardScript;

        }

    }

    /// <summary>
    /// Sends the open-box request without showing rewards, since the popup has already listed them,
    /// then fetches fresh state and finally runs the popup's own continuation.
    /// </summary>
    void ProcessTalsaRiaIsGetTaskRewardScript(TalsaRiaIsGetTaskRewardScript.Parameter p)
    {
        SendCanelGuaji(false);
        ReqDataFromServer();
        p.Invoke();
    }

    /// <summary>
    /// On success, main icons and bags are updated from the reply. Only when NeedShowReward is true
    /// is the reply's tower state parsed and a reward popup shown, and the popup appears only if
    /// some reward is present.
    /// </summary>
    void SendCanelGuaji(bool NeedShowReward)
    {
        //每次领取完,如果是挂机结束,给服务器发送挂机结束的消息
        JsonData data = Helper.GetNewJsonWithPlayerId ();
        Message.Send ("towerfightopenbox", data, (JsonData jsd) => {
            int error = (int)jsd ["error"];
            if (error == 0) 
            {
                TalsaRiaMainIconscripts.UpdateMainIconsDatas (jsd);

                GameMgr.GamePlayer.UpdatePlayerBags (jsd);

                if (NeedShowReward == true)
                {
                    List<ItemReward> itemreward = new List<ItemReward> ();
                    HandleRewardList (ref itemreward, jsd);

                    ParseJsonData (jsd ["tower"]);

                    if (itemreward.Count!=0)
                    {
                        TalsaRiaIsGetTaskRewardScript script = TalsaRiaIsGetTaskRewardScript.Create (itemreward, true, true);
                        script.title.gameObject.SetActive(false);
                        script.callback += ((TalsaRiaIsGetTaskRewardScript.Parameter p) => {
                            p.Invoke ();
                        });
                    }
                }
            } else {
                Dialog.ShowInfo (DataMgr.GetString (error));
            }
        });
    }
    
    /// <summary>
    /// On each tick, a highlighted icon with time left shows the current value and then the
    /// matching list entry is decremented; at zero, the icon shows 0 and a refresh is requested.
    /// The main countdown shows buytowersecond before decrementing it: starting at 2, the ticks
    /// show 2 and then 1, and at 0 the timer fetches data and stops.
    /// </summary>
    void ChangeTimeStr()
    {
        for(int i = 0; i < levelIcons.transform.childCount; i++)
        {
            Transform t = levelIcons.transform.GetChild(i);

            NfQianChengLevelIcon script = t.GetComponent <NfQianChengLevelIcon>();

            if(script != null && script.info.time != 0 && script.IsHightLight() == true)
            {
                towerInfo info = showLevlList[i];
                script.RefreshTime(info.time--);
            }
            else if(script.info.time == 0 && script.IsHightLight() == true)
            {
                towerInfo info = showLevlList[i];
                script.RefreshTime(info.time);
                ReqDataFromServer();
            }
        }
        guajiTime.text = Helper.FormatSecondTimeToString(buytowersecond--);

        if(buytowersecond == 0)
        {
            ReqDataFromServer();
            CancelInvoke("ChangeTimeStr");
        }
    }

    /// <summary>
    /// Sends "towerfightauto"; a success reply is parsed and the UI redrawn.
    /// </summary>
    void OnTouchShaodangBtn()
    {
        JsonData data = Helper.GetNewJsonWithPlayerId ();
        Message.Send("towerfightauto", data,(JsonData json) => {
            int error = (int)json ["error"];
            if (error == 0) {
                ParseJsonData (json ["tower"]);
                RefreshUI ();
            } else {
                Dialog.ShowInfo (DataMgr.GetString (error));
            }
        });
    }

    /// <summary>
    /// Clears the daily-open flag set for this UI and closes any open tip.
    /// </summary>
    void OnDestroy()
    {
        if(GameMgr.EveryDayOpenUi == OpenUI.guildWantedList)
        {
            GameMgr.EveryDayOpenUi = OpenUI.None;
        }
        Tip.Close();
    }

    /// <summary>
    /// With no resets left, a fixed message is shown; otherwise the reset confirmation opens.
    /// </summary>
    void OnTouchRestBtn()
    {
        if(resetCount == 0)
        {
            Dialog.ShowBox("重置次数已用完");
            return ;
        }

        RefreshRestBtnString();
    }

    void OnTouchJieShaoBtn()
    {
        TalsaRiaArenaInfoPanel.Create(TalsaRiaArenaInfoPanel.ButtonTab.qianchengtawanfa);
    }

    void OnTouchPaiMingBtn()
    {
        TalsaRiaQianCengTaPaiMingScript.Create();
    }

    /// <summary>
    /// After confirmation the countdown stops before the open-box request is sent with rewards
    /// shown.
    /// </summary>
    void OnTouchFangqiBtn()
    {
        TalsaRiaShopRefeshScript.Create (TalsaRiaShopRefeshScript.ShowType.FangQiGuaJi).OnClickSureDelegateEvent += (TalsaRiaShopRefeshScript obj) => {
            //每次领取完,如果是挂机结束,给服务器发送挂机结束的消息
            CancelInvoke ("ChangeTimeStr");
            SendCanelGuaji (true);    
        };
    }

    /// <summary>
    /// First step of a two-step purchase: "towerbuyask" returns the crystal cost shown in the
    /// confirmation, and confirming calls SendKuaisuGuajiOk.
    /// </summary>
    void OnTouchKuaisuBtn()
    {
        JsonData data = Helper.GetNewJsonWithPlayerId ();
        Message.Send ("towerbuyask", data, (JsonData jsd) => {
            int error = (int)jsd ["error"];
            if (error == 0) 
            {
                int needCount = (int)jsd["needcrystal"];   

                TalsaRiaShopRefeshScript.Create(TalsaRiaShopRefeshScript.ShowType.KuaiSuDone, needCount.ToString()).OnClickSureDelegateEvent += SendKuaisuGuajiOk;

            } else {
                Dialog.ShowInfo (DataMgr.GetString (error));
            }
        });
    }

    /// <summary>
    /// Gamecoin and guild-coin entries are added only when positive. Every item entry is added to
    /// the list and also added to the bag count, and the main icons are then updated from the same
    /// reply.
    /// </summary>
    void HandleRewardList (ref List<ItemReward> list, JsonData json)
    {
        if (json.ContainsKey ("getgamecoin")) {
            ItemReward item = new ItemReward ();
            item.itemid = 69998;
            item.num = (int)json["getgamecoin"];
            if (item.num > 0)
            {
                list.Add (item);
            }
        }

        if (json.ContainsKey ("getguildcoin")) {
            ItemReward item = new ItemReward ();
            item.itemid = -1009;
            item.num = (int)json["getguildcoin"];
            if (item.num > 0)
            {
                list.Add (item);
            }
        }

        if (json.ContainsKey ("item")) {
            for (int i = 0; i < json["item"].Count; i++) {
                var item = json["item"][i];
                ItemReward it = new ItemReward ();
                it.itemid = (int)item["id"];
                it.num = (int)item["num"];
                list.Add (it);

                GameMgr.GamePlayer.AddBagNum(it.itemid, it.num);

            }
        }

        TalsaRiaMainIconscripts.UpdateMainIconsDatas (json);
    }

    /// <summary>
    /// On success this stops the countdown, updates icons and bags, parses the new state and then
    /// shows the reward popup even when it is empty. Closing the popup triggers another refresh.
    /// </summary>
    void SendKuaisuGuajiOk(TalsaRiaShopRefeshScript obj)
    {
        JsonData data = Helper.GetNewJsonWithPlayerId ();
        Message.Send ("towerbuyok", data, (JsonData jsd) => {
            int error = (int)jsd ["error"];
            if (error == 0)
            {
                CancelInvoke ("ChangeTimeStr");
                TalsaRiaMainIconscripts.UpdateMainIconsDatas (jsd);

                GameMgr.GamePlayer.UpdatePlayerBags (jsd);

                ParseJsonData (jsd ["tower"]);

                List<ItemReward> itemreward = new List<ItemReward> ();
                HandleRewardList (ref itemreward, jsd);
                TalsaRiaIsGetTaskRewardScript script = TalsaRiaIsGetTaskRewardScript.Create (itemreward, true, true);
                script.title.gameObject.SetActive(false);
                script.callback += ((TalsaRiaIsGetTaskRewardScript.Parameter p) => {
                    ReqDataFromServer();
                    p.Invoke ();
                });
            } else {
                Dialog.ShowInfo (DataMgr.GetString (error));
            }
        });
    }

    void OnTouchAddBtn()
    {
    }
}

/*
 * Shows a window of dated events fetched from the server: one button per event on the left, and
 * the selected event's rewards and timers on the right. Create sends "getdateactive", and on
 * success it opens the window and stores the "dateactive" array and the whole reply. Start builds
 * the button list and selects entry 0. TouchBtn records lastselectid, and RefreshRight then
 * rebuilds the right side for that entry's EventType. Reward cells raise touchEvent into
 * HandletouchEvent, which claims the reward through "dateactivedayreward" using the type and id of
 * the entry at lastselectid. Countdowns run through InvokeRepeating, and when the reward time ends
 * RefreshTime reloads the whole list.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using LitJson;

public class LoginActicveWindowsScript : MonoBehaviour
{
    /// <summary>
    /// Static entry point: the window opens only after the server replies with error 0; any other
    /// code shows that code's localized text and creates no window.
    /// </summary>
    public static void Create()
    {
        JsonData json = Helper.GetNewJsonWithPlayerId();
        Message.Send("getdateactive", json, (JsonData json2) =>
        {
            int errorCode = (int)json2["error"];
            if (errorCode == 0)
            {
                // Awake has already run inside CreateWindow, so info and totalInfo are still unset
                // there; Start, which reads info, depends on these two assignments made right
                // after creation.
                LoginActicveWindowsScript loginActicveWindowsScript = TalsaRiaMgr.CreateWindow<LoginActicveWindowsScript>("UIs/task/GiftBag/LoginActicveWindows");
                loginActicveWindowsScript.info = json2["dateactive"];
                loginActicveWindowsScript.totalInfo = json2;
            }
            else {
                Dialog.ShowBox(DataMgr.GetString(errorCode));
            }
        });
    }


    public UILabel title1;
    public UILabel title2;
    public UILabel title3;


    public UIGrid btnGrid;
    public UIScrollView btnScroll;
    public UIGrid detailGrid;
    public UIScrollView detailScroll;
    public UIButton closeBtn;
    public UILabel lastTime;
    public UILabel activeTime;
    public UILabel rewardTime;

    public GameObject back;
    public GameObject time;
    public GameObject third;
    public UILabel useCrytal;
    public UILabel useCrytalTishiStr;
    public UILabel useCrytalCount;
    public UILabel overString;
    public UIButton rewardType4Btn;
    public UISprite iconType4;

    public GameObject comboSkillPanel;

    public ShiChouActicveScript shiChouScript;


    /// <summary>
    /// info is the event array indexed the same way as the left buttons; totalInfo is the full
    /// reply handed to every reward cell; rewardDiJing is the goblinInvestment reward object,
    /// updated in place after each draw.
    /// </summary>
    JsonData info;
    JsonData totalInfo;
    JsonData rewardDiJing;

    /// <summary>
    /// Prefab for the right-hand reward cells, loaded once in Awake and reused for every
    /// RefreshRight.
    /// </summary>
    GameObject rightCellRes;

    /// <summary>
    /// NextTime is the selected entry's end time and EndRewardTime its reward end time;
    /// DateTime.MinValue marks a time that is missing or has fewer than six fields.
    /// </summary>
    DateTime NextTime;
    DateTime EndRewardTime;
    /// <summary>
    /// maxTime and useCrystal come from RefreshRewardType4 and are only read for statistics after a
    /// goblinInvestment draw.
    /// </summary>
    int maxTime;
    int useCrystal;
    static Message.CallbackNew anh;

    /// <summary>
    /// Index into info of the entry on display. TouchBtn ignores a tap equal to it, and
    /// HandletouchEvent reads the claim's type and id from info at this index.
    /// </summary>
    int lastselectid = DataMgr.invalidValue;
    void OnDestroy()
    {
        rightCellRes = null;
    }

    /// <summary>
    /// Values match the integer "type" field of each server entry, which is cast straight to this
    /// enum; a number outside the list reaches the default branch of RefreshRight.
    /// </summary>
    public enum EventType
    {
        SummationLogin = 1,
        singleDayChongZhi = 2,
        ectypeDouble = 3,
        goblinInvestment = 4,
        jiTanTen = 5,
        singleDayUseCrystal = 6,
        gamePlayeLv = 7,
        timeChongZhi = 8,
        xiLian = 9,
        qiangHuaShiPing = 10,
        getChip = 11,
        qiangDan = 12,
        fuDan = 13,
        limitTimeBuy = 14,
        tianTi = 15,
        usePower = 16,
        tianTiPvpRank = 17,
        comboSkill = 18,

        zhandouliRank = 19,
        jyFuBenRank = 20,
        guildActiveRank = 21
    }

    /// <summary>
    /// Called from Awake and again whenever RefreshRewardType4 shows the button; nothing is set if
    /// the button has no child label.
    /// </summary>
    void SetRewardType4BtnUILabel()
    {
        UILabel label = rewardType4Btn.GetComponentInChildren<UILabel>();
        if (label != null)
        {
            label.text = DataMgr.GetString(5405);
        }
    }
    void Awake()
    {
        // Closing destroys the window itself, which also stops any InvokeRepeating timers it
        // started.
        EventDelegate.Add(closeBtn.onClick, () =>
        {
            Destroy(gameObject);
        });

        EventDelegate.Add(rewardType4Btn.onClick, OnTouchRewardType4Btn);
        SetRewardType4BtnUILabel();
        // DestroyImmediate rather than Destroy: deferred destruction would leave the placeholder
        // children in the grids this frame, and the later child lists and GetChild indices must
        // match info indices.
        foreach (Transform child in detailGrid.GetChildList())
        {
            DestroyImmediate(child.gameObject);
        }
        foreach (Transform child in btnGrid.GetChildList())
        {
            DestroyImmediate(child.gameObject);
        }
        rightCellRes = TalsaRiaMgr.LoadRes("UIs/task/GiftBag/LoginActicveSelectCell");
    }

    /// <summary>
    /// Parses a dash-separated "year-month-day-hour-minute-second" string. Empty input or fewer
    /// than six fields gives DateTime.MinValue, which callers treat as "no time". A non-numeric
    /// field makes int.Parse throw.
    /// </summary>
    DateTime SpiltTimeString(string timestr)
    {
        if (string.IsNullOrEmpty(timestr))
        {
            return DateTime.MinValue;
        }
        string[] splitString = timestr.Split('-');
        if (splitString.Length > 5)
        {
            DateTime endTime = new DateTime(int.Parse(splitString[0].ToString()), int.Parse(splitString[1].ToString()), int.Parse(splitString[2].ToString()),
                 int.Parse(splitString[3].ToString()), int.Parse(splitString[4].ToString()), int.Parse(splitString[5].ToString()));
            return endTime;
        }
        return DateTime.MinValue;
    }

    /// <summary>
    /// Rebuilds the right panel for info[index]: it clears old cells, sets titles and the time
    /// range, restarts the countdown timers, hides every sub-panel, and then the switch shows the
    /// one that fits the type.
    /// </summary>
    void RefreshRight(int index, LoginActicveSelectBtnCellScript btnScript)
    {
        JsonData json = info[index];
        EventType type = (EventType)(int)json["type"];

        foreach (Transform child in detailGrid.GetChildList())
        {
            DestroyImmediate(child.gameObject);
        }

        title1.text = (string)json["title"];
        title2.text = (string)json["info"];

        string strStartTime = (string)json["starttime"];
        // starttime and endtime are both formatted directly here, so each entry needs both in the
        // six-field form.
        activeTime.text = string.Format(DataMgr.GetString(5319), FormatDataString(strStartTime), FormatDataString((string)json["endtime"]));

        if (json.ContainsKey("endtime"))
        {
            string endTimestr = (string)json["endtime"];
            NextTime = SpiltTimeString(endTimestr);
        }
        else
        {
            NextTime = DateTime.MinValue;
        }
        // Without "endrewardtime", EndRewardTime keeps the value from the entry shown before.
        if (json.ContainsKey("endrewardtime"))
        {
            string endTimestr = (string)json["endrewardtime"];
            EndRewardTime = SpiltTimeString(endTimestr);
        }
        lastTime.gameObject.SetActive(type == EventType.SummationLogin || type == EventType.jiTanTen);
        rewardTime.gameObject.SetActive((type == EventType.SummationLogin));

        // A positive span means the event has begun; for example, a start one hour ago gives 3600
        // seconds, and a future start gives a negative value.
        DateTime nowTimeStart = SpiltTimeString(strStartTime);
        TimeSpan span = DateTime.Now - nowTimeStart;

        // Cancelled before any restart, so that switching entries never leaves two repeating
        // RefreshTime calls running.
        CancelInvoke("RefreshTime");
        if (type == EventType.SummationLogin || type == EventType.jiTanTen)
        {
            if (span.TotalSeconds >= 0)
            {
                // RefreshTime also calls RefreshLastTime each second, so this one timer drives
                // both labels.
                InvokeRepeating("RefreshTime", 0f, 1.0f);
            }
            else {
                rewardTime.gameObject.SetActive(false);
                lastTime.gameObject.SetActive(false);
            }
        }

        CancelInvoke("RefreshLastTime");
        if (type != EventType.SummationLogin || type != EventType.jiTanTen)
        {  
            // The remaining-time countdown starts only when an end time was parsed and the event
            // has already begun; otherwise its label stays hidden.
            if (NextTime != DateTime.MinValue && span.TotalSeconds >= 0)
            {
                InvokeRepeating("RefreshLastTime", 0f, 1.0f);
            }
            else {
                lastTime.gameObject.SetActive(false);
            }
        }

        // limitTimeBuy drops the countdown and shows the shop refresh text from "shoprefresh"
        // instead.
        if (type == EventType.limitTimeBuy)
        {
            CancelInvoke("RefreshLastTime");
            refreshshowtime((string)json["shoprefresh"]);
        }

        // Every sub-panel is hidden first; each branch below turns on only the one it uses.
        detailScroll.gameObject.SetActive(false);
        title3.transform.parent.gameObject.SetActive(false);
        third.SetActive(false);
        comboSkillPanel.SetActive(false);
        shiChouScript.gameObject.SetActive(false);
        switch (type)
        {
            case EventType.SummationLogin:
            case EventType.singleDayChongZhi:
            case EventType.singleDayUseCrystal:
            case EventType.gamePlayeLv:
            case EventType.timeChongZhi:
            case EventType.xiLian:
            case EventType.qiangHuaShiPing:
            case EventType.getChip:
            case EventType.qiangDan:
            case EventType.fuDan: 
            case EventType.limitTimeBuy://限时抢购
            case EventType.tianTi:
            case EventType.usePower://消耗体力
            case EventType.tianTiPvpRank:
            case EventType.zhandouliRank:
            case EventType.jyFuBenRank:
            case EventType.guildActiveRank:
                detailScroll.gameObject.SetActive(true);
                title3.transform.parent.gameObject.SetActive(false);
                activeTime.text = string.Format(DataMgr.GetString(5319), FormatDataString((string)json["starttime"]), FormatDataString((string)json["endtime"]));
                JsonData dayReward = json["dayreward"];
                // One cell per dayreward element. Each cell keeps the left button so it can
                // refresh that button's marker after a claim.
                for (int i = 0; i < dayReward.Count; ++i)
                {
                    LoginActicveSelectCellScript cell = LoginActicveSelectCellScript.Create(detailGrid.gameObject, rightCellRes, dayReward[i], i, (EventType)(int)json["type"], totalInfo);
                    cell.btnScript = btnScript;
                    cell.touchEvent += HandletouchEvent;
                    UIDragScrollView[] dragScrollViews = cell.GetComponentsInChildren<UIDragScrollView>();
                    foreach (var dragScrollView in dragScrollViews)
                    {
                        // Dragging is turned on only when there are more than two cells; with
                        // exactly two, the list stays still.
                        dragScrollView.enabled = dayReward.Count > 2;
                    }
                }
                // Orders cells by ComparisonCell, then repositions at once because the cells were
                // created this same frame, and scrolls back to the top.
                detailGrid.sorting = UIGrid.Sorting.Custom;
                detailGrid.onCustomSort = ComparisonCell;
                detailGrid.repositionNow = true;
                detailGrid.Reposition();
                detailScroll.ResetPosition();
                break;
            case EventType.goblinInvestment:
                third.SetActive(true);
                activeTime.text = string.Format(DataMgr.GetString(5319), FormatDataString((string)json["starttime"]), FormatDataString((string)json["endtime"]));
                JsonData dayRewardGoblin = json["dayreward"];
                // The reference is kept so that OnTouchRewardType4Btn can write the new stilltimes
                // and needcrystal back into this entry.
                rewardDiJing = dayRewardGoblin;
                RefreshRewardType4(dayRewardGoblin);
                break;
            case EventType.jiTanTen:
                activeTime.text = string.Format(DataMgr.GetString(5319), FormatDataString((string)json["starttime"]), FormatDataString((string)json["endtime"]));
                shiChouScript.gameObject.SetActive(true);
                JsonData dayReward2 = json["dayreward"];
                shiChouScript.Set(dayReward2);
                break;

            // comboSkill reuses one persistent cell instead of creating cells. Removing the
            // handler before adding it keeps a single subscription when this type is selected
            // again.
            case EventType.comboSkill:
                comboSkillPanel.SetActive(true);
                LoginActicveSelectCellScript comboScript = comboSkillPanel.GetComponent<LoginActicveSelectCellScript>();
                comboScript.SetTotalJson(totalInfo);
                comboScript.btnScript = btnScript;
                comboScript.RefreshComboSkillPanel(json["dayreward"]);
                comboScript.touchEvent -= HandletouchEvent;
                comboScript.touchEvent += HandletouchEvent;
                break;
            // Reached by ectypeDouble and by any type number not listed above.
            default:
                if (type == EventType.ectypeDouble)
                {
                    title3.transform.parent.gameObject.SetActive(true);
                    JsonData date = json["date"];
                    // "date" may arrive as a JSON array or as a string holding one, so a string is
                    // parsed first; elements 0 and 1 are then read as integers.
                    if (date.IsString)
                    {
                        date = JsonMapper.ToObject(date.ToString());
                    }
                    int beginTime = (int)date[0];
                    int endTime = (int)date[1];
                    activeTime.text = string.Format(DataMgr.GetString(5327), beginTime, endTime);
                    detailScroll.gameObject.SetActive(false);
                    title3.transform.parent.gameObject.SetActive(true);
                    title3.text = (string)json["dayreward"];

                }

                CancelInvoke("RefreshTime");
                break;
        }
    }

    /// <summary>
    /// Builds the claim request for a tapped cell. "day" comes from data["day"] for SummationLogin
    /// and from data["id"] for the other listed types; zhandouliRank, jyFuBenRank, guildActiveRank
    /// and unlisted types send no "day". Each reward's itemid element holds the item id at position
    /// 0, and palyAni is set when any of them is a Hero or Pet.
    /// </summary>
    void HandletouchEvent(LoginActicveSelectCellScript script, JsonData data, int index, int type_int)
    {
        JsonData json = Helper.GetNewJsonWithPlayerId();
        bool palyAni = false;
        EventType type = (EventType)type_int;
        switch (type)
        {
            case EventType.SummationLogin:
                json["day"] = (int)data["day"];
                JsonData itemid0 = data["reward"]["itemid"];
                for (int i = 0; i < itemid0.Count; i++)
                {
                    ItemType itemtype = DataMgr.GetItemType((int)itemid0[i][0]);
                    if (itemtype == ItemType.Hero || itemtype == ItemType.Pet)
                    {
                        palyAni = true;
                        break;
                    }
                }
                break;
            case EventType.singleDayChongZhi:
            case EventType.gamePlayeLv:
            case EventType.timeChongZhi:
                json["day"] = (int)data["id"];
                JsonData itemid = data["reward"]["itemid"];
                for (int i = 0; i < itemid.Count; i++)
                {
                    ItemType itemtype = DataMgr.GetItemType((int)itemid[i][0]);
                    if (itemtype == ItemType.Hero || itemtype == ItemType.Pet)
                    {
                        palyAni = true;
                        break;
                    }
                }
                break;
            case EventType.singleDayUseCrystal:
            case EventType.xiLian:
            case EventType.qiangHuaShiPing:
            case EventType.getChip:
            case EventType.qiangDan:
            case EventType.fuDan:
            case EventType.limitTimeBuy://限时抢购
            case EventType.tianTi:
            case EventType.usePower:
            case EventType.tianTiPvpRank:
            case EventType.comboSkill:
                json["day"] = (int)data["id"];
                JsonData itemid2 = data["reward"]["itemid"];
                for (int i = 0; i < itemid2.Count; i++)
                {
                    ItemType itemtype = DataMgr.GetItemType((int)itemid2[i][0]);
                    if (itemtype == ItemType.Hero || itemtype == ItemType.Pet)
                    {
                        palyAni = true;
                        break;
                    }
                }
                break;
        }
        // Type and id come from the selected left entry, not from the cell, so lastselectid must
        // still point to the entry whose cells are shown.
        json["type"] = (int)info[lastselectid]["type"];
        json["id"] = (int)info[lastselectid]["id"];
        Message.Send("dateactivedayreward", json, (JsonData json2) =>
        {
            int errorCode = (int)json2["error"];
            if (errorCode == 0)
            {
                // limitTimeBuy can be claimed several times: "times" counts down, and the cell
                // switches to state 2 only at zero; for example, times 1 becomes 0 and the cell is
                // set to state 2.
                if (type == EventType.limitTimeBuy)
                {
                    int count = (int)script.info["times"];
                    count--;
                    if (count <= 0)
                    {
                        script.SetInfoBtnState(2);
                    }
                    script.info["times"] = count;
                    script.RefreshLimitRightCell();
                }
                else {
                    script.SetInfoBtnState(2);
                }


                List<ItemReward> itemRewarDatas = DataMgr.GetRewardDataFromJsonGetVersion(json2);
                // The player's bags are updated from the same reply that supplied the reward list.
                GameMgr.GamePlayer.UpdatePlayerBags(json2);
                if (type == EventType.SummationLogin)
                {
                    Helper.StatisticsScriptList(itemRewarDatas, StatisticsScript.GetMoneyType.leijiDengLu, StatisticsScript.GetCrystalType.newDayActive);
                }
                else if (type == EventType.singleDayChongZhi)
                {
                    Helper.StatisticsScriptList(itemRewarDatas, StatisticsScript.GetMoneyType.leijiDengLu, StatisticsScript.GetCrystalType.leiJiChongZhi);
                }
                foreach (var itemData in itemRewarDatas)
                {
                    ItemType itemType = DataMgr.GetItemType(itemData.itemid);
                    if (itemType == ItemType.Hero || itemType == ItemType.Pet)
                    {
                        // The obtain animation plays only for Hero or Pet items, and only when the
                        // request-side check also found one; quality is passed only when it isn't
                        // invalidValue.
                        if (palyAni)
                        {
                            if (itemData.q != DataMgr.invalidValue)
                            {
                                ObtainHero.Create(itemData.itemid, null, itemData.num, itemData.q);
                            }
                            else
                            {
                                ObtainHero.Create(itemData.itemid, null, itemData.num);
                            }
                        }
                    }
                }
                // The reward popup opens at this window's panel depth. On close, main icons are
                // refreshed, the popup continues through p.Invoke, and the left button's marker is
                // rechecked except for limitTimeBuy.
                TalsaRiaIsGetTaskRewardScript.CreateRewardSetNorTile(itemRewarDatas, title1.text, GetComponent<UIPanel>().depth).callback += delegate (TalsaRiaIsGetTaskRewardScript.Parameter p)
                {
                    TalsaRiaMainIconscripts.UpdateMainIconsDatas(json2);
                    p.Invoke();
                    if (script != null && script.btnScript != null && type != EventType.limitTimeBuy)
                    {
                        script.btnScript.CheckHongDian();//领取完奖励后，根据新一轮的信息显示子菜单上的“新”字
                    }


                };
                detailGrid.repositionNow = true;

            }
            else
            {
                Dialog.ShowBox(DataMgr.GetString(errorCode));
            }
        });
    }

    /// <summary>
    /// Rebuilds one left button per info entry, clearing the old ones with DestroyImmediate so
    /// child order equals info order for SetSelectLeftBtnIndex.
    /// </summary>
    void RefreshBtnList()
    {
        foreach (Transform child in btnGrid.GetChildList())
        {
            DestroyImmediate(child.gameObject);
        }
        for (int i = 0; i < info.Count; ++i)
        {
            LoginActicveSelectBtnCellScript script = LoginActicveSelectBtnCellScript.Create(btnGrid.gameObject, info[i], i);
            script.touchEvent += TouchBtn;
            EventType type = (EventType)(int)info[i]["type"];
            if (type == EventType.SummationLogin || type == EventType.singleDayChongZhi ||
                type == EventType.singleDayChongZhi || type == EventType.gamePlayeLv || type == EventType.timeChongZhi
                || type == EventType.xiLian || type == EventType.qiangHuaShiPing || type == EventType.getChip
                || type == EventType.qiangDan || type == EventType.fuDan || type == EventType.tianTi || type == EventType.usePower
                || type == EventType.tianTiPvpRank || type == EventType.comboSkill)
            {
                // Only these types check the left button marker; every other type hides it.
                script.CheckHongDian();
            }
            else
            {

                if (script.hongDian != null)
                {
                    script.hongDian.SetActive(false);
                }
            }
        }
        btnGrid.repositionNow = true;
        btnGrid.Reposition();
        btnScroll.ResetPosition();
    }

    /// <summary>
    /// Clears the highlight on every left button, then highlights the child at index. This relies
    /// on btnGrid's child order matching info indices.
    /// </summary>
    LoginActicveSelectBtnCellScript SetSelectLeftBtnIndex(int index)
    {
        List<Transform> children = btnGrid.GetChildList();
        foreach (var child in children)
        {
            LoginActicveSelectBtnCellScript script = child.GetComponent<LoginActicveSelectBtnCellScript>();
            script.SetBackState(false);
        }

        Transform selectChild = btnGrid.GetChild(index);
        LoginActicveSelectBtnCellScript btnScript = selectChild.GetComponent<LoginActicveSelectBtnCellScript>();
        btnScript.SetBackState(true);
        return btnScript;
    }
    /// <summary>
    /// info must hold at least one entry, because entry 0 is selected unconditionally.
    /// </summary>
    void Start()
    {
        RefreshBtnList();
        TouchBtn(info[0], 0);
    }


    /// <summary>
    /// Selects an entry by index: a repeat tap on the current entry does nothing, otherwise the
    /// highlight moves and the right side is rebuilt.
    /// </summary>
    void TouchBtn(JsonData json, int index)
    {

        if (index == lastselectid)
        {
            return;
        }

        lastselectid = index;
        LoginActicveSelectBtnCellScript btnScript = SetSelectLeftBtnIndex(index);
        RefreshRight(index, btnScript);
    }

    /// <summary>
    /// Uses fields 1 and 2 for the date format and 3, 4 and 5 for the time format, dropping the
    /// year; fewer than six fields throws an index error.
    /// </summary>
    string FormatDataString(string time)
    {
        //2016-8-17-11-37-41
        string[] splitString = time.Split('-');
        string strTime1 = string.Format(DataMgr.GetString(5318), splitString[1], splitString[2]);
        string strTime2 = string.Format(DataMgr.GetString(5566), splitString[3], splitString[4], splitString[5]);
        return strTime1 + strTime2;
    }

    /// <summary>
    /// Runs every second: it shows the seconds left until NextTime, or a fixed string once that
    /// time has passed, while the timer keeps running.
    /// </summary>
    void RefreshLastTime()
    {
        lastTime.gameObject.SetActive(true);
        TimeSpan span = NextTime - DateTime.Now;
        if (span.TotalSeconds <= 0)
        {
            lastTime.text = string.Format(DataMgr.GetString(5317), DataMgr.GetString(5260));
        }
        else {
            lastTime.text = string.Format(DataMgr.GetString(5317), Helper.FormatSecondTimeToDayString((int)span.TotalSeconds));
        }

    }

    /// <summary>
    /// Once the reward end time passes, it stops itself, fetches the event list again, rebuilds the
    /// buttons and reselects entry 0.
    /// </summary>
    void RefreshTime()
    {
        TimeSpan span = EndRewardTime - DateTime.Now;

        RefreshLastTime();

        if (span.TotalSeconds <= 0)
        {
            rewardTime.text = string.Format(DataMgr.GetString(5325), DataMgr.GetString(5260));

            CancelInvoke("RefreshTime");

            JsonData json = Helper.GetNewJsonWithPlayerId();
            Message.Send("getdateactive", json, (JsonData json2) =>
            {
                int errorCode = (int)json2["error"];
                if (errorCode == 0)
                {
                    info = json2["dateactive"];
                    RefreshBtnList();
                    // Reset before TouchBtn so that the repeat check does not compare against the
                    // selection from before the reload.
                    lastselectid = DataMgr.invalidValue;
                    TouchBtn(info[0], 0);
                }
                else {
                    Dialog.ShowBox(DataMgr.GetString(errorCode));
                }
            });
        }
        else {
            rewardTime.text = string.Format(DataMgr.GetString(5325), Helper.FormatSecondTimeToDayString((int)span.TotalSeconds));
        }
    }

    /// <summary>
    /// Lower sortAssistNum sorts first, and equal values fall back to cell index; only the sign of
    /// the result matters, so 2 and -2 order the same way as 1 and -1.
    /// </summary>
    int ComparisonCell(Transform x, Transform y)
    {
        LoginActicveSelectCellScript ldx = x.gameObject.GetComponent<LoginActicveSelectCellScript>();
        LoginActicveSelectCellScript ldy = y.gameObject.GetComponent<LoginActicveSelectCellScript>();
        if (ldx.sortAssistNum > ldy.sortAssistNum)
        {
            return 2;
        }
        else if (ldx.sortAssistNum < ldy.sortAssistNum)
        {
            return -2;
        }
        else
        {
            if (ldx.index < ldy.index)
            {
                return -1;
            }
            else if (ldx.index > ldy.index)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }
    }


    /// <summary>
    /// Fills the goblinInvestment panel. stilltimes and needcrystal must be present; maxtimes is
    /// optional and otherwise keeps its earlier value; icon may be an int or a string. When
    /// stilltimes is 0, the button and cost labels are hidden and only overString shows.
    /// </summary>
    void RefreshRewardType4(JsonData json)
    {
        JsonData stilltimesJson = json["stilltimes"];
        int stilltimes = (int)stilltimesJson;
        useCrytalCount.text = string.Format(DataMgr.GetString(5404), stilltimes);//剩余抽取次数
        useCrytalTishiStr.text = DataMgr.GetString(5403);//消耗钻石
        JsonData needcrystalJson = json["needcrystal"];
        useCrystal = (int)needcrystalJson;
        useCrytal.text = string.Format(DataMgr.GetString(5402), useCrystal);//消耗钻石
        if (json.ContainsKey("maxtimes"))
        {
            JsonData maxtimesJson = json["maxtimes"];
            maxTime = (int)maxtimesJson;
        }
        if (json.ContainsKey("icon"))
        {
            JsonData iconJson = json["icon"];
            if (iconJson.IsInt)
            {
                iconType4.spriteName = ((int)json["icon"]).ToString();
            } else if (iconJson.IsString)
            {
                iconType4.spriteName = (string)json["icon"];
            }
        }
        rewardType4Btn.gameObject.SetActive(stilltimes != 0);

        if (rewardType4Btn.gameObject.activeSelf)
        {
            SetRewardType4BtnUILabel();
        }

        useCrytal.gameObject.SetActive(stilltimes != 0);
        overString.gameObject.SetActive(stilltimes == 0);
        if (stilltimes == 0)
        {
            overString.text = DataMgr.GetString(5406);//已达到最大抽取次数
        }
        useCrytalCount.transform.parent.gameObject.SetActive(stilltimes != 0);
        useCrytalTishiStr.gameObject.SetActive(stilltimes != 0);
    }

    /// <summary>
    /// The goblinInvestment draw always sends type 4 and day 0, whichever entry is selected.
    /// </summary>
    void OnTouchRewardType4Btn()
    {
        JsonData json = Helper.GetNewJsonWithPlayerId();
        json["type"] = 4;
        json["day"] = 0;
        Message.Send("dateactivedayreward", json, (JsonData json2) =>
        {
            int errorCode = (int)json2["error"];
            if (errorCode == 0)
            {
                rewardDiJing["stilltimes"] = (int)json2["stilltimes"];
                rewardDiJing["needcrystal"] = (int)json2["needcrystal"];
                int getCrystalData = (int)json2["getcrystal"];

                // This must come before RefreshRewardType4 below, which overwrites useCrystal with
                // the next price. The draw count is maxTime minus the new stilltimes; for example,
                // 10 and 6 give 4.
                StatisticsScript.UseCrystalOnce(StatisticsScript.UseCrystalType.GoblinManagerMoney, useCrystal, maxTime - (int)json2["stilltimes"]);
                StatisticsScript.GetCrystal(getCrystalData, StatisticsScript.GetCrystalType.GoblinManagerMoney);

                RefreshRewardType4(json2);//刷新抽取次数
                List<ItemReward> itemreward = DataMgr.GetRewardDataFromJsonGetVersion(json2);
                Helper.CheckRewardItemCallOHero(itemreward);
                TalsaRiaIsGetTaskRewardScript.Create(itemreward, DataMgr.GetString(5407), DataMgr.GetString(5408)).callback += delegate(TalsaRiaIsGetTaskRewardScript.Parameter p)
                {
                    TalsaRiaMainIconscripts.UpdateMainIconsDatas(json2);
                    p.Invoke();
                };
            }
            else
            {
                Dialog.ShowBox(DataMgr.GetString(errorCode));
            }
        });
    }

    /// <summary>
    /// Both guards stop the call once the window has been destroyed, since a destroyed Unity object
    /// compares equal to null. It needs a six-field string.
    /// </summary>
    void refreshshowtime(string nextTime)
    {
        if (this == null)
        {
            return;
        }
        if (!gameObject)
        {
            return;
        }
        lastTime.gameObject.SetActive(true);

        string[] splitString = nextTime.Split('-');

        DateTime endTime = new DateTime(int.Parse(splitString[0].ToString()), int.Parse(splitString[1].ToString()), int.Parse(splitString[2].ToString()),
             int.Parse(splitString[3].ToString()), int.Parse(splitString[4].ToString()), int.Parse(splitString[5].ToString()));
        if (lastTime == null)
        {
            return;
        }

        int min = int.Parse(splitString[3].ToString());

        // Chooses between two formats by comparing today's day of the month with endTime's; both
        // formats receive field 3 of the string.
        if (DateTime.Now.Day != endTime.Day)//是否为隔天刷新
        {
            lastTime.text = string.Format(DataMgr.GetString(5297), min);
        }
        else {
            lastTime.text = string.Format(DataMgr.GetString(58), min);
        }
    }
}

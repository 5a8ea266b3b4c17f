/*
 * Shows the daily guild activity window: the guild coin and total activity values plus a list of
 * task rows built from the server's dkpdailyinfo array. Each OnEnable sends dkpshowinfo, and the
 * reply stores the total activity in GuildManager, keeps the array and redraws through RefreshUi,
 * which sorts the entries and then reuses, adds or removes rows to match. Row events come back
 * here: the go button opens the task's destination, a row tap shows the task text for two seconds,
 * and a claimed reward opens a popup whose callback updates the coin value and requests the list
 * again. While alive the window is registered in GameMgr.GameObjectUIDic; OnDestroy removes it and
 * sets the scene's reward tip from the last list.
 */
using UnityEngine;
using System.Collections;
using LitJson;
using NG;

public class TalsaRiaDKPdailyPanel : MonoBehaviour
{
    public UILabel lblTaskInfo;
    public UILabel lblDKP;
    public UILabel lblHuoLi;
    /// <summary>
    /// 关闭
    /// </summary>
    public UIButton closeBtn;
    /// <summary>
    /// 活跃说明按钮
    /// </summary>
    public UIButton activeShuoMingBtn;
    /// <summary>
    /// 帮贡值说明按钮
    /// </summary>
    public UIButton dkpShuoMingBtn;

    public Transform listGrid;
    /// <summary>
    /// 记录数据表
    /// </summary>
    JsonData taskList;
    /// <summary>
    /// Scene that opened the window; used for in-scene destinations and for the reward tip on
    /// close.
    /// </summary>
    TalsaRiaGongHuiScenceScript scenceScript;

    public static TalsaRiaDKPdailyPanel Create(TalsaRiaGongHuiScenceScript scenceScript)
    {
        TalsaRiaDKPdailyPanel panel = TalsaRiaMgr.CreateWindow<TalsaRiaDKPdailyPanel>("UIs/gonghui/DKPdaily");
        panel.scenceScript = scenceScript;
        return panel;
    }
    void ReqInfoFromServer()
    {
        JsonData json = Helper.GetNewJsonWithPlayerId();
        Message.Send("dkpshowinfo", json,
                    (JsonData json1) =>
                    {
                        int error = (int)json1["error"];
                        if (error == 0)
                        {
                            // The total is stored before RefreshUi so the activity label shows the
                            // new value.
                            GuildManager.GetInstance().guildTotalValue = (int)json1["guildtotalpoint"];
                            taskList = json1["dkpdailyinfo"];
                            RefreshUi();
                        }
                        else
                        {
                            Dialog.ShowBox(DataMgr.GetString(error));
                        }
                    });
    }
    void OnEnable()
    {
        // Runs on every activation, including the first, so the list is requested again each time
        // the window is shown; the RefreshUi call in Start may therefore find taskList still null.
        ReqInfoFromServer();
    }
    enum iconAniType
    {
        DKP, HuoLi
    }
    /// <summary>
    /// Writes value straight into the chosen label and plays its animation; DKP selects lblDKP and
    /// any other type lblHuoLi.
    /// </summary>
    void AniAddValue(iconAniType type, int value)
    {
        if (type == iconAniType.DKP)
        {
            lblDKP.text = value.ToString();
            Helper.PlayLblAni(lblDKP.gameObject);
        }
        else
        {
            lblHuoLi.text = value.ToString();
            Helper.PlayLblAni(lblHuoLi.gameObject);
        }
    }
    /// <summary>
    /// 选择排序
    /// </summary>
    void SelectSortList(JsonData data)
    {
        if (data == null || data.IsArray == false)
        {
            return;
        }
        // Ascending selection sort on entry index 3: each pass finds the smallest remaining key
        // and swaps it into place. Example keys 3,1,2: i=0 finds 1 and gives 1,3,2; i=1 finds 2
        // and gives 1,2,3. Only a strictly smaller key replaces myMin, so a later equal key never
        // causes a swap.
        for (int i = 0; i < data.Count; i++)
        {
            JsonData myMin = data[i];
            int minIndex = i;
            for (int j =i + 1; j < data.Count; j++)
            {
                if ((int)myMin[3] > (int)data[j][3])
                {
                    myMin = data[j];
                    minIndex = j;
                }
            }
            if (minIndex != i)
            {
                // The swap happens inside the JsonData array, so taskList itself is reordered.
                data[minIndex] = data[i];
                data[i] = myMin;
            }
        }
    }
    public void RefreshUi()
    {
        // Both totals come from GuildManager, so they are shown even before any task list has
        // arrived.
        lblDKP.text = GuildManager.GetInstance().guildCoin.ToString();
        lblHuoLi.text = GuildManager.GetInstance().guildTotalValue.ToString();
        if (taskList == null)
        {
            return;
        }
        SelectSortList(taskList);
        // An empty grid gets one new row per entry, each with the three handlers attached.
        if (listGrid.childCount == 0)
        {
            for (int i = 0; i < taskList.Count; i++)
            {
                JsonData json = taskList[i];
                DkpdailyData info = DataMgr.ghDkpTaskInfo[(int)json[0]];
                TalsaRiaDKPdailyCellScript cell = TalsaRiaDKPdailyCellScript.Create(listGrid.gameObject, info, (int)json[1], (ButtonState)(int)json[2]);
                cell.OnTouchCellEvent += new System.Action<int>(HandleOnTouchCellEvent);
                cell.OnTouchGoBtnEvent += new System.Action<int>(HandleOnTouchGoBtnEvent);
                cell.OnTouchRewardBtnEvent += new System.Action<int, int>(HandleOnTouchRewardBtnEvent);
            }
        }
        else
        {
            // Otherwise rows are reused in order: row i is refreshed with entry i, missing rows
            // are created, and rows past the entry count are destroyed. Example: 5 rows and 3
            // entries refresh rows 0 to 2 and destroy rows 3 and 4.
            int i = 0;
            for (; i < taskList.Count; i++)
            {
                JsonData json = taskList[i];
                DkpdailyData dailyInfo = DataMgr.ghDkpTaskInfo[(int)json[0]];
                if (i < listGrid.childCount)
                {
                    //有就刷新
                    TalsaRiaDKPdailyCellScript cell = listGrid.GetChild(i).gameObject.GetComponent<TalsaRiaDKPdailyCellScript>();
                    cell.RefreshInfo(dailyInfo, (int)json[1], (ButtonState)(int)json[2]);
                }
                else
                {
                    // Newly created rows need the three handlers; reused rows got them when they
                    // were created.
                    TalsaRiaDKPdailyCellScript cell = TalsaRiaDKPdailyCellScript.Create(listGrid.gameObject, dailyInfo, (int)json[1], (ButtonState)(int)json[2]);
                    cell.OnTouchCellEvent += new System.Action<int>(HandleOnTouchCellEvent);
                    cell.OnTouchGoBtnEvent += new System.Action<int>(HandleOnTouchGoBtnEvent);
                    cell.OnTouchRewardBtnEvent += new System.Action<int, int>(HandleOnTouchRewardBtnEvent);
                    //没有就增加
                }
            }
            if (i < listGrid.childCount)
            {
                // Destroy is deferred, so childCount does not shrink during this loop and every
                // surplus row is reached.
                for (int j = i; j < listGrid.childCount; j++)
                {
                    Destroy(listGrid.GetChild(j).gameObject);
                }
            }
        }
        // Lays out the rows now and flags another layout pass, then moves the scroll view back to
        // its start.
        listGrid.GetComponent<UIGrid>().Reposition();
        listGrid.GetComponent<UIGrid>().repositionNow = true;
        listGrid.parent.GetComponent<UIScrollView>().ResetPosition();
    }

    void HandleOnTouchGoBtnEvent(int obj)
    {
        DkpdailyData go = DataMgr.ghDkpTaskInfo[obj];
        switch ((OpenUI)go.go)
        {
            // Guild war loads another scene after freeing unused assets and collecting garbage;
            // this case returns early, so the window is not hidden and EveryDayOpenUi is not set.
            case OpenUI.guildWar:
                Resources.UnloadUnusedAssets();
                System.GC.Collect();
                Application.LoadLevelAsync("gonghuizhanScence");
                UI3DButton.Clear();
                return;
            case OpenUI.guildDonate:
                GameMgr.EveryDayOpenUi = (OpenUI)go.go;
#region 捐献
                // The donate window is built from the guildpresent reply and gets a
                // TalsaRiaActivityFreshScript added.
                JsonData json = Helper.GetNewJsonWithPlayerId();
                Message.Send("guildpresent", json,
                           (JsonData json1) =>
                           {
                               int error = (int)json1["error"];
                               if (error == 0)
                               {
                                   TalsaRiaGongHuiDonateScript gongHuiDonate = TalsaRiaGongHuiDonateScript.Create(json1);
                                   gongHuiDonate.gameObject.AddComponent<TalsaRiaActivityFreshScript>();
                               }
                               else
                               {
                                   Dialog.ShowBox(DataMgr.GetString(error));
                               }
                           });
#endregion
                break;
            case OpenUI.guildPower:
                Application.LoadLevelAsync("zhucheng");
                UI3DButton.Clear();
                break;
            case OpenUI.guildMercenary:
                scenceScript.EnterGongHuiMercenary();
                break;
            case OpenUI.guildSignin:
                scenceScript.EnterGongHuiSign();
                break;
            case OpenUI.guildWantedList:
                Main.autoEnterLongZhu = true;
                Application.LoadLevelAsync("zhucheng");
                UI3DButton.Clear();
                break;
            case OpenUI.guildSmallWar:
                scenceScript.EnterGongHuiZhiHuiGuan();
                break;
        }
        // Records the destination and hides the window rather than destroying it, so OnDestroy
        // does not run and the registration stays.
        GameMgr.EveryDayOpenUi = (OpenUI)go.go;
        gameObject.SetActive(false);
    }




    void HandleOnTouchRewardBtnEvent(int Id, int guildDkp)
    {
        DkpdailyData detailInfo = DataMgr.ghDkpTaskInfo[Id];
        System.Collections.Generic.List<ItemReward> lists = new System.Collections.Generic.List<ItemReward>();
        ItemReward reward = new ItemReward();
        // The popup lists a single entry with the fixed item id -1009 and the task's reward count.
        reward.itemid = -1009;
        reward.num = detailInfo.count;
        lists.Add(reward);
        TalsaRiaIsGetTaskRewardScript getReward = TalsaRiaIsGetTaskRewardScript.CreateDpkReward(lists, this, false);
        getReward.title.text = detailInfo.name;
        // When the popup invokes this callback, a non-null parameter is invoked first; then guild
        // coin takes the server value, the DKP label shows the reward count with its animation,
        // and the list is requested again so the claimed row updates.
        getReward.callback += (TalsaRiaIsGetTaskRewardScript.Parameter p) =>
        {
            if (p != null)
            {
                p.Invoke();
            }
            GuildManager.GetInstance().guildCoin = guildDkp;
            AniAddValue(iconAniType.DKP, detailInfo.count);
            ReqInfoFromServer();
        };
    }

    void HandleOnTouchCellEvent(int obj)
    {
        DkpdailyData info = DataMgr.ghDkpTaskInfo[obj];
        ShowInfo(info.Info);
        
    }
    void Start()
    {
        // Registers the window under guildEveryDayActivity; OnDestroy removes the entry.
        GameMgr.GameObjectUIDic.Add(OpenUI.guildEveryDayActivity, this.gameObject);
        EventDelegate.Add(closeBtn.onClick, () =>
        {
            // Closing destroys the window, so OnDestroy runs and updates the scene's reward tip.
            Destroy(gameObject);
        });
        EventDelegate.Add(activeShuoMingBtn.onClick, () =>
        {
            TalsaRiaGongHuiSomeStateScript.Create(DataMgr.GetString(-2280), DataMgr.GetString(-2281));
        });
        EventDelegate.Add(dkpShuoMingBtn.onClick, () =>
        {
            TalsaRiaGongHuiSomeStateScript.Create(TalsaRiaGongHuiSomeStateScript.StateType.gonghuiCoinState);
        });
        // Draws the totals at once; the list follows when the OnEnable request answers.
        RefreshUi();
    }
    void OnDestroy()
    {
        if (GameMgr.GameObjectUIDic.ContainsKey(OpenUI.guildEveryDayActivity))
        {
            GameMgr.GameObjectUIDic.Remove(OpenUI.guildEveryDayActivity);
            // EveryDayOpenUi is cleared on close unless the last destination recorded was
            // guildPower.
            if (GameMgr.EveryDayOpenUi != OpenUI.guildPower)
            {
                GameMgr.EveryDayOpenUi = OpenUI.None;
            }
        }
        // With a list present the reward tip is hidden, then shown again if any entry has state 1;
        // with no list received the tip is left as it is.
        if (taskList != null)
        {
            if (scenceScript != null && scenceScript.gongHuiDkpRewardTips != null)
            {
                scenceScript.gongHuiDkpRewardTips.SetActive(false);
            }
            for (int i = 0; i < taskList.Count; i++)
            {
                if ((int)taskList[i][2] == 1)
                {
                    if (scenceScript != null && scenceScript.gongHuiDkpRewardTips != null)
                    {
                        scenceScript.gongHuiDkpRewardTips.SetActive(true);
                    }
                    break;
                }
            }
        }
    }

    void ShowInfo(string info)
    {
        lblTaskInfo.gameObject.SetActive(true);
        lblTaskInfo.text = info;
        // Stopping by name before starting restarts the two second timer, so an earlier tip's
        // timer never hides a newer text early.
        string s = "HideTip";
        StopCoroutine(s);
        StartCoroutine(s);
    }

    IEnumerator HideTip()
    {
        yield return new WaitForSeconds(2);
        lblTaskInfo.gameObject.SetActive(false);
    }
}

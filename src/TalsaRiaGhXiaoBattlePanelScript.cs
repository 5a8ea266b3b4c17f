/*
 * Shows the guild small-battle panel, with the player's side in the left grid, the enemy side in
 * the right grid, and sign-up, reward and result buttons. Create fetches "smallguildshow" and
 * opens the window only on success or error 323, storing the reply in info. Start then runs
 * RefreshAll, which parses info into the two member lists and the shared GuildManager state, then
 * redraws the labels and both grids. Sign-up, cancel and re-activation each fetch a fresh reply
 * and rerun parts of this same parse-then-refresh chain. GameMgr.isSmallBattle is set while the
 * panel exists and cleared in OnDestroy.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;
using System;

public class TalsaRiaGhXiaoBattlePanelScript : MonoBehaviour
{
    /// <summary>
    /// Own-side members parsed from the latest reply; drives the left grid and the count shown in
    /// the title.
    /// </summary>
    List<ShowGhXiaoBattleMemberInfo> showMemberList = new List<ShowGhXiaoBattleMemberInfo>();
    /// <summary>
    /// Enemy members; drives the right grid, and a right-grid cell's index into this list picks
    /// which enemy HandleTouchEvent inspects.
    /// </summary>
    List<ShowGhXiaoBattleMemberInfo> tagShowMemberList = new List<ShowGhXiaoBattleMemberInfo>();
    /// <summary>
    /// Raw enemy array kept alongside tagShowMemberList, so the same index can pass the unparsed
    /// entry to the single-info panel.
    /// </summary>
    JsonData tagMemListJsd;
    public UILabel title;

    public UILabel timeStrLbl;
    public UILabel baoMingAssistLbl;

    public UIButton rewardDetailBtn;
    public UIScrollView baoMingScroll;
    public UIGrid baoMingGrid;
    public UIScrollView tagBaoMingScroll;
    public UIGrid tagBaoMingGrid;

    public UIButton resultBtn;
    public UIButton closeBtn;
    public UIButton baomingBtn;
    /// <summary>
    /// Window hidden in Start while this panel is open; CloseEvent shows it again, and
    /// CloseSelfAndParent destroys it.
    /// </summary>
    GameObject parent;
    /// <summary>
    /// Latest server reply; RefreshAll parses it.
    /// </summary>
    JsonData info;
    /// <summary>
    /// Stays false until the first OnEnable, which is skipped, so only later re-activations refetch
    /// data.
    /// </summary>
    bool needRefresh = false;
    
    public GameObject selfIconAndName;
    public UISprite selfGuildLv;
    public UISprite guildIcon;
    public UILabel guildName;
    public UILabel battleWinNum;

    public GameObject tagIconAndName;
    public UISprite tagGuildLv;
    public UISprite tagguildIcon;
    public UILabel tagguildName;
    public UILabel tagBattleWinNum;
    public UILabel stateingStr;

    GameObject singlePrefab;

    /// <summary>
    /// True when the player's UID is in the own-side list; this hides the sign-up button and blocks
    /// its send.
    /// </summary>
    bool isSelfInList = false;

    /// <summary>
    /// Countdown in seconds, loaded from openfighttime and decremented once per second by
    /// AutoRefreshTime.
    /// </summary>
    int time;

    /// <summary>
    /// Sets parent and info right after creating the window, so both are in place when Start runs
    /// RefreshAll. Any other error only shows its message, and no window is made.
    /// </summary>
    public static void Create(GameObject parent)
    {
        JsonData jsd = Helper.GetNewJsonWithPlayerId();
        Message.Send("smallguildshow", jsd, (e) =>
        {
            int error = (int)e["error"];
            if (error == 0 || error == 323)//323是到比赛时间
            {
                TalsaRiaGhXiaoBattlePanelScript panel = TalsaRiaMgr.CreateWindow<TalsaRiaGhXiaoBattlePanelScript>("UIs/gonghui/gongHuiBattle/GhXiaoBattlePanel");
                panel.parent = parent;
                panel.info = e;

                if (e.ContainsKey("smallfighttimes"))//跨服战开赛
                {
                    GuildManager.GetInstance().smallfighttimes = (int)e["smallfighttimes"];
                }
            }
            else
            {
                Dialog.ShowBox(DataMgr.GetString(error));
            }
        });
    }

    /// <summary>
    /// Destroys the panel and shows again the parent window that Start hid.
    /// </summary>
    void CloseEvent()
    {
        Destroy(this.gameObject);
        if (parent != null)
        {
            parent.SetActive(true);
        }
    }

    //发送取消报名
    void PostCanelMessage2Server()
    {
        JsonData jsd = Helper.GetNewJsonWithPlayerId();
        // On success the reply is parsed directly and each view is refreshed, but info is not
        // replaced, unlike the sign-up path.
        Message.Send("smallguildcancle", jsd, (e) =>
        {
            int error = (int)e["error"];

            if (error == 0)
            {
                //取消报名成功取新数据
                ParseJsonInfo(e);
                RefreshBaoMingString();
                RefreshPeopleNum();
                RefreshCell();
                RefreshRightCell();
            }
            else
            {
                Dialog.ShowBox(DataMgr.GetString(error));
            }
        });
    }

    //发送报名
    void PostAddMessage2Server()
    {
        JsonData jsd = Helper.GetNewJsonWithPlayerId();

        Message.Send("smallguildadd", jsd, (e) =>
        {
            int error = (int)e["error"];

            // Error 323 is treated like success here, as in Create.
            if (error == 0 || error == 323)
            {
                // The count compared here comes from the list as it was before this reply is
                // parsed.
                if (showMemberList.Count >= GuildManager.GetInstance().maxSmallBattleNum)//已经到最大人数了改变状态
                {
                    GuildManager.GetInstance().smallFightState = GuildManager.SmallFightStateEnum.search;
                }

                //报名成功
                info = e; RefreshAll();
                RefreshPeopleNum();
                RefreshBaoMingString();
                baomingBtn.gameObject.SetActive(false);
            }
            else if (error == 319)//小战场战斗结束
            {
                GuildManager.GetInstance().smallFightState = GuildManager.SmallFightStateEnum.battle;
                if (e.ContainsKey("smallfighttimes"))
                {
                    GuildManager.GetInstance().smallfighttimes = (int)e["smallfighttimes"];
                }
                Dialog.ShowBox(DataMgr.GetString(error));
                info = e;
                RefreshAll();
                RefreshPeopleNum();
                RefreshBaoMingString();
            }
            else
            {
                Dialog.ShowBox(DataMgr.GetString(error));
            }
        });
    }

    /// <summary>
    /// Destroys both windows first, then hands control to the guild screen's small-battle handler.
    /// </summary>
    void DelayCallBattle()
    {
        CloseSelfAndParent();
        TalsaRiaGongHuiSomethingScript.inst.OnTouchGonghuiSmallBattleBtn();
    }

    void CloseSelfAndParent()
    {
        Destroy(parent);
        Destroy(this.gameObject);
    }

    /// <summary>
    /// A sign-up request is sent only when the player is not already listed.
    /// </summary>
    void OnTouchBaoMingBtn()
    {
        if (isSelfInList)
        {

        }
        else
        {
            PostAddMessage2Server();
        }
    }

    void OnTouchResultBtn()
    {
        ReqFightResultFromServer();
    }

    void OnTouchRewardDetailBtn()
    { 
        TalsaRiaGhXiaoBattleRewadPanelScript.Create();
    }

    //刷新报名按钮上文字
    void RefreshBaoMingString()
    {
        // Order matters. In battle or result the button is hidden early. Otherwise the label is
        // set, and visibility then ends as !isSelfInList, so a listed player sees no button.
        if (GameMgr.isSmallBattle)
        {
            if (GuildManager.GetInstance().smallFightState == GuildManager.SmallFightStateEnum.battle ||
                GuildManager.GetInstance().smallFightState == GuildManager.SmallFightStateEnum.result)
            {
                baomingBtn.gameObject.SetActive(false);
                return;
            }
        }

        baomingBtn.gameObject.SetActive(true);
        // State value 0 darkens the button background, but the button is still active.
        if ((int)GuildManager.GetInstance().smallFightState == 0)
        {
            Helper.SetButtonBackGropuImageBlackColor(baomingBtn);
        }

        baomingBtn.GetComponentInChildren<UILabel>().text = isSelfInList ? DataMgr.GetString(5455) :
            string.Format(DataMgr.GetString(5454), GameMgr.GamePlayer.smalltimes);
        baomingBtn.gameObject.SetActive(!isSelfInList);//隐藏或者打开报名按钮
    }

    /// <summary>
    /// In battle or result both labels are hidden. Otherwise the title fills its format with the
    /// own-side count and maxSmallBattleNum; for example, 3 members and a maximum of 10 give 3 and
    /// 10.
    /// </summary>
    void RefreshPeopleNum()
    {
        if (GameMgr.isSmallBattle)
        {
            if (GuildManager.GetInstance().smallFightState == GuildManager.SmallFightStateEnum.battle ||
                GuildManager.GetInstance().smallFightState == GuildManager.SmallFightStateEnum.result)
            {
                title.gameObject.SetActive(false);
                this.baoMingAssistLbl.gameObject.SetActive(false);
                return;
            }
        }

        this.baoMingAssistLbl.gameObject.SetActive(true);
        title.gameObject.SetActive(true);
        title.text = string.Format(DataMgr.GetString(5452), showMemberList.Count, GuildManager.GetInstance().maxSmallBattleNum);
    }


    void RefreshStateStr()
    {
        // The result button appears only in the result state. A state not named in the switch
        // leaves stateingStr unchanged.
        resultBtn.gameObject.SetActive(GuildManager.GetInstance().smallFightState == GuildManager.SmallFightStateEnum.result);

        switch (GuildManager.GetInstance().smallFightState)
        {
            case GuildManager.SmallFightStateEnum.matching:
                {
                    stateingStr.text = DataMgr.GetString(5469);
                    break;
                }
            case GuildManager.SmallFightStateEnum.search:
                {
                    stateingStr.text = DataMgr.GetString(5470);
                    break;
                }
            case GuildManager.SmallFightStateEnum.battle:
                {
                    stateingStr.text = DataMgr.GetString(5471);
                    break;
                }
            case GuildManager.SmallFightStateEnum.result:
                {
                    stateingStr.text = DataMgr.GetString(5472);
                    break;
                }
        }
    }

    /// <summary>
    /// Score labels are hidden during matching. When they are shown, each keeps its old text if the
    /// reply lacks ownscore or enemyscore.
    /// </summary>
    void InitString()
    {
        RefreshPeopleNum();
        rewardDetailBtn.GetComponentInChildren<UILabel>().text = DataMgr.GetString(5453);
        RefreshBaoMingString();

        // The enemy guild level sprite is shown only when enemies are listed.
        tagGuildLv.gameObject.SetActive(!(tagShowMemberList.Count == 0));

        battleWinNum.gameObject.SetActive(GuildManager.GetInstance().smallFightState != GuildManager.SmallFightStateEnum.matching);
        tagBattleWinNum.gameObject.SetActive(GuildManager.GetInstance().smallFightState != GuildManager.SmallFightStateEnum.matching);
        if (battleWinNum.gameObject.activeSelf)
        {
            if (info.ContainsKey("ownscore"))
                battleWinNum.text = ((int)info["ownscore"]).ToString();
        }
        if (tagBattleWinNum.gameObject.activeSelf)
        {
            if (info.ContainsKey("enemyscore"))
                tagBattleWinNum.text = ((int)info["enemyscore"]).ToString();
        }

        RefreshStateStr();
        //自己公会的信息
        guildIcon.spriteName = GuildManager.GetInstance().guildIconId.ToString();
        guildName.text = GuildManager.GetInstance().guildName;

        // The countdown starts only in the battle state, when time is positive and no timer is
        // already repeating, so repeated refreshes do not stack timers.
        if ((GameMgr.isSmallBattle && GuildManager.GetInstance().smallFightState == GuildManager.SmallFightStateEnum.battle))
        {
            timeStrLbl.gameObject.SetActive(true);
            if (!IsInvoking("AutoRefreshTime") && time > 0)
            {
                InvokeRepeating("AutoRefreshTime", 0f, 1f);
            }
        }
        else
        {
            timeStrLbl.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// The value is decremented before display, so with time 3 the label reads 2, 1 and 0 over
    /// three ticks, and the fourth tick stops the timer. Toggling the GameObject off and on fires
    /// OnEnable, which refetches the panel data once the countdown ends.
    /// </summary>
    void AutoRefreshTime()
    {
        if (time <= 0)
        {
            CancelInvoke("AutoRefreshTime");
            this.gameObject.SetActive(false);
            this.gameObject.SetActive(true);
            return;
        }
        time--;

        timeStrLbl.text = string.Format(DataMgr.GetString(5479), Helper.FormatSecondTimeToZhongWenString(time));
    }

    /// <summary>
    /// Writes the fight state and counts into GuildManager, and sets GameMgr.isSmallBattle in the
    /// battle state. Matching or state 0 reads guildplayer and clears the enemy list; other states
    /// read ownfightmember. A non-array or empty own list returns before the enemy part is reached.
    /// </summary>
    void ParseJsonInfo(JsonData jsd)
    {
        JsonData arrayjsd = null;

        if (jsd.ContainsKey("smallfightstate"))
        {
            GuildManager.GetInstance().smallFightState = (GuildManager.SmallFightStateEnum)((int)jsd["smallfightstate"]);
        }
        else
        {
            Log.d("TalsaRiaGhXiaoBattlePanelScript No Find smallfightstate!Current GuildManager.GetInstance().smallFightState = " + GuildManager.GetInstance().smallFightState + " info = " + info.ToString());
        }

        if (jsd.ContainsKey("smallfighttimes"))
        {
            GuildManager.GetInstance().smallfighttimes = (int)jsd["smallfighttimes"];
        }

        if (GuildManager.GetInstance().smallFightState == GuildManager.SmallFightStateEnum.battle)
        {
            GameMgr.isSmallBattle = true;
        }

        if (GuildManager.GetInstance().smallFightState == GuildManager.SmallFightStateEnum.matching ||
            (int)GuildManager.GetInstance().smallFightState == 0)
        {
            arrayjsd = jsd["guildplayer"];
            tagShowMemberList.Clear();
        }
        else
        {
            arrayjsd = jsd["ownfightmember"];
        }

        showMemberList.Clear();

        if (!arrayjsd.IsArray) return;
        if (arrayjsd.Count <= 0) {
            isSelfInList = false;
            return;
        }

        // isSelfInList is reset before the loop and set by any UID match.
        isSelfInList = false;
        for (int i = 0; i < arrayjsd.Count; i++)
        {
            ShowGhXiaoBattleMemberInfo info = new ShowGhXiaoBattleMemberInfo();
            info.Parse(arrayjsd[i]);
            showMemberList.Add(info);
            if (GameMgr.GamePlayer.UID == info.uid)
            {
                isSelfInList = true;
            }
        }

        tagShowMemberList.Clear();
        tagMemListJsd = null;
        // The enemy icon, name, ownfightlife and countdown are read only when enemyfightmember is
        // present and non-empty.
        if (!jsd.ContainsKey("enemyfightmember")) { return; }

        tagMemListJsd = jsd["enemyfightmember"];
        if (tagMemListJsd.Count <= 0) return;
        for (int i = 0; i < tagMemListJsd.Count; i++)
        {
            ShowGhXiaoBattleMemberInfo info = new ShowGhXiaoBattleMemberInfo();
            info.Parse(tagMemListJsd[i]);
            tagShowMemberList.Add(info); 
        }

        tagGuildLv.gameObject.SetActive(true);
        //公会的icon
        tagguildIcon.spriteName = ((int)jsd["enemyguildicon"]).ToString();
        tagguildName.text = (string)jsd["enemyguildname"];

        GuildManager.GetInstance().ownfightlife = jsd["ownfightlife"];

        time = (int)jsd["openfighttime"];
    }

    /// <summary>
    /// Reuses existing grid children before adding or destroying any. For example, 3 children and 5
    /// members update 3 cells and add 2, while 5 children and 2 members update 2 and destroy the
    /// last 3. DestroyImmediate removes them before the grid repositions.
    /// </summary>
    void RefreshCell()
    {
        // Repositions the grid and moves the scroll view back to its start after each rebuild.
        Action refreshAction = () =>
        {
            baoMingGrid.Reposition();
            baoMingGrid.repositionNow = true;
            baoMingScroll.ResetPosition();
        };

        // With an empty list, every child is removed and the layout is reset.
        if (showMemberList.Count == 0)
        {
            List<Transform> childList = baoMingGrid.GetChildList();
            foreach (var t in childList)
            {
                DestroyImmediate(t.gameObject);
            }
            refreshAction();
            return;
        }


        List<Transform> childIconList = baoMingGrid.GetChildList();

        int i = 0;
        for (; i < childIconList.Count; i++)//已经存在的cell刷新
        {
            if (i >= showMemberList.Count) break;

            var cell = childIconList[i].GetComponent<TalsaRiaArenaRankCell>();
            cell.SetGHXiaoBattleCellInfo(showMemberList[i], i, false);
        }
        if (i < showMemberList.Count)//还有其他的Cell
        {
            for (; i < showMemberList.Count; i++)
            {
                GameObject cell = NGUITools.AddChild(baoMingGrid.gameObject, singlePrefab);
                cell.GetComponentInChildren<TalsaRiaArenaRankCell>().SetGHXiaoBattleCellInfo(showMemberList[i], i, false);
            }
        }
        else if (i > childIconList.Count)//i多了销毁
        {
            for (; i < childIconList.Count; i++)
            {
                DestroyImmediate(childIconList[i].gameObject);
            }
        }
        else if (i < childIconList.Count)
        {
            for (; i < childIconList.Count; i++)
            {
                DestroyImmediate(childIconList[i].gameObject);
            }
        }

        refreshAction();
    }

    /// <summary>
    /// Uses the same reuse scheme as RefreshCell for the enemy grid, with cells flagged true. Only
    /// cells created here subscribe HandleTouchEvent, so a click is wired once per cell even when
    /// the cell is later reused.
    /// </summary>
    void RefreshRightCell()
    {
        Action refreshAction = () =>
        {
            tagBaoMingGrid.Reposition();
            tagBaoMingGrid.repositionNow = true;
            tagBaoMingScroll.ResetPosition();
        };

        if (tagShowMemberList.Count == 0)
        {
            List<Transform> childList = tagBaoMingGrid.GetChildList();
            foreach (var t in childList)
            {
                DestroyImmediate(t.gameObject);
            }
            refreshAction();
            return;
        }

        List<Transform> childIconList = tagBaoMingGrid.GetChildList();

        int i = 0;
        for (; i < childIconList.Count; i++)//已经存在的cell刷新
        {
            var cell = childIconList[i].GetComponent<TalsaRiaArenaRankCell>();
            if (i >= tagShowMemberList.Count) break;

            cell.SetGHXiaoBattleCellInfo(tagShowMemberList[i], i , true);
        }

        if (i < tagShowMemberList.Count)//还有其他的Cell
        {
            for (; i < tagShowMemberList.Count; i++)
            {
                GameObject cell = NGUITools.AddChild(tagBaoMingGrid.gameObject, singlePrefab);
                cell.GetComponentInChildren<TalsaRiaArenaRankCell>().SetGHXiaoBattleCellInfo(tagShowMemberList[i], i, true);
                cell.GetComponentInChildren<TalsaRiaArenaRankCell>().TouchEvent += HandleTouchEvent;
            }
        }
        else if (i < childIconList.Count)//i多了销毁
        {
            for (; i < childIconList.Count; i++)
            {
                DestroyImmediate(childIconList[i].gameObject);
            }
        }
        refreshAction();
    }

    /// <summary>
    /// Ignored in the result state. When smallfighttimes is 0, message 5475 is shown instead.
    /// Otherwise the chosen enemy's fight record is fetched and passed, with the cell's index, to
    /// ReqChakanZhangXingBtn.
    /// </summary>
    void HandleTouchEvent(TalsaRiaArenaRankCell obj)
    {
        if (GuildManager.GetInstance().smallFightState == GuildManager.SmallFightStateEnum.result) { return; }
        if (GuildManager.GetInstance().smallfighttimes == 0)
        {
            Dialog.ShowBox(5475);
            return;
        }

        int uid = 0;

        JsonData jsd = Helper.GetNewJsonWithPlayerId();

        uid = tagShowMemberList[obj.index].uid;

        jsd["otheruid"] = uid;

        Message.Send("smallfightrecord", jsd, (json) =>
        {
            ReqChakanZhangXingBtn(obj.index, json);
        });
    }

    /// <summary>
    /// Second request, for the enemy's player data. On success it builds a Player from the list
    /// entry plus that reply, then opens the single-info panel with the record reply and the raw
    /// enemy entry at the same index.
    /// </summary>
    void ReqChakanZhangXingBtn(int index, JsonData data)
    {
        Player m_player = null;

        JsonData jsd = new JsonData();
        jsd["uid"] = GameMgr.GamePlayer.UID;
        jsd["otheruid"] = tagShowMemberList[index].uid;
        jsd["type"] = 6;

        Message.SendAsyn("showplayerinfor", jsd, (jsonData) =>
        {
            int error = (int)jsonData["error"];

            if (error == 0)
            {
                m_player = new Player();
                m_player.NAME = tagShowMemberList[index].name;
                m_player.LV = tagShowMemberList[index].Lv;
                m_player.HEADID = tagShowMemberList[index].headIconId;
                m_player.InitPlayerData(jsonData);

                UiFormation.s_entryScene = UiFormation.entryScene.SmallGongZhan;
                TalsaRiaSingleInfoUIPanel info = TalsaRiaSingleInfoUIPanel.Create(m_player, TalsaRiaSingleInfoUIPanel.showUIType.showBattle_Enemy, data, tagMemListJsd[index]);
                info.GetComponent<UIPanel>().depth = 3;
                info.CloseLeftAndRightBtn();
            }
            else
            {
                Dialog.ShowBox(DataMgr.GetString(error));
            }
        });
    }

    /// <summary>
    /// Clears the small-battle flag that Start set, so it does not outlive the panel.
    /// </summary>
    void OnDestroy()
    {
        singlePrefab = null;
        GameMgr.isSmallBattle = false;
    }

    /// <summary>
    /// The first enable, during creation, is skipped because Start loads the data; later ones, such
    /// as AutoRefreshTime's toggle, refetch. Here error 323 is not accepted. On success all cells
    /// are destroyed before RefreshAll, so both grids are rebuilt from scratch.
    /// </summary>
    void OnEnable()
    {
        if (needRefresh == false)
        {
            needRefresh = true;
            return;
        }

        //创建单独的信息显示面板时候会隐藏自己, 删除这个对面
        GameObject go = GameObject.Find("GongHuiZhanSingleInfoPanel(Clone)");
        if (go != null)
        {
            Destroy(go);
        }

        JsonData jsd = Helper.GetNewJsonWithPlayerId();

        Message.Send("smallguildshow", jsd, (e) =>
        {
            int error = (int)e["error"];

            if (error == 0)
            {
                info = e;
                ClearAllUICells();
                RefreshAll();
            }
            else
            {
                Dialog.ShowBox(DataMgr.GetString(error));
            }
        });
    }

    /// <summary>
    /// Parsing must come first, because the label and grid refreshes read the lists and the
    /// GuildManager state it writes.
    /// </summary>
    void RefreshAll()
    {
        ParseJsonInfo(info);
        InitString();
        RefreshCell();
        RefreshRightCell();
    }

    /// <summary>
    /// Empties both grids at once, so the next refresh creates every cell anew.
    /// </summary>
    public void ClearAllUICells()
    {
        List<Transform> childList = baoMingGrid.GetChildList();
        foreach (var t in childList)
        {
            DestroyImmediate(t.gameObject);
        }
        List<Transform> baomingList = tagBaoMingGrid.GetChildList();
        foreach (var t in baomingList)
        {
            DestroyImmediate(t.gameObject);
        }
    }

    /// <summary>
    /// Sets the fight type and the small-battle flag before the result panel is built from
    /// fightresult and the full reply.
    /// </summary>
    private void ReqFightResultFromServer()
    {
        JsonData jsd = Helper.GetNewJsonWithPlayerId();

        Message.Send("smallfightreward", jsd, (json) =>
        {
            int error = (int)json["error"];

            if (error == 0)
            {
                GameMgr.s_fightType = FightType.GonghuiZhan;
                GameMgr.isSmallBattle = true;
                UIFightResult.CreteGongHuiSmallBattlePanel((int)json["fightresult"], json);
            }
            else
            {
                Dialog.ShowInfo(DataMgr.GetString(error));
            }
        });
    }

    /// <summary>
    /// Hides the parent window and loads the cell prefab once. It then draws from the info set by
    /// Create before wiring the button handlers.
    /// </summary>
    void Start()
    {
        resultBtn.gameObject.SetActive(false);
        if (singlePrefab == null)
        {
            singlePrefab = TalsaRiaMgr.LoadRes("UIs/gonghui/gongHuiBattle/GhXiaoBattleCell");
        }

        if (parent != null)
        {
            parent.SetActive(false);
        }

        RefreshAll();

        EventDelegate.Add(closeBtn.onClick, new EventDelegate.Callback(CloseEvent));
        EventDelegate.Add(rewardDetailBtn.onClick, new EventDelegate.Callback(OnTouchRewardDetailBtn));
        EventDelegate.Add(baomingBtn.onClick, new EventDelegate.Callback(OnTouchBaoMingBtn));
        EventDelegate.Add(resultBtn.onClick, new EventDelegate.Callback(OnTouchResultBtn));

        GameMgr.isSmallBattle = true;
    }
}

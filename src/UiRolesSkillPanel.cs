/*
 * Drives a hero's skill-upgrade screen. It lays out one child panel per skill under a grid, tracks
 * the shared skill-point pool with one-second countdown timers, and batches level-ups locally
 * before sending them to the server. Child panels report each spent point through events, and the
 * handler records the target level in posList. PosInfoToServer sends the batch when the pool runs
 * dry, when the panel refreshes for a hero, or when the panel is destroyed. Server replies update
 * the player data and re-run RefreshInfo and RefreshSkill, which restart the countdowns. The
 * initial skill-point request in Awake is sent only while Inst is null.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;
using System;
public class UiRolesSkillPanel : MonoBehaviour
{
    public GameObject headInfo;
    public UiSkillGrid m_UiSkillGridScript;
    public GameObject buyPanel;
    public UIButton buyBtn;
    public UILabel lblaLastTime;
    public GameObject pointString;
    public UILabel lblaPoint;//技能点
    public UILabel lblFullString;
    public UILabel lblTimeString;
    //技能弹出技能信息框
    public GameObject skilldesInfo;
    public UILabel skilldesInfoName;
    public UILabel skilldesInfoContext;

    /// <summary>
    /// Every child panel created by Init or RefreshSkill is kept here so CheckAll can reach it and
    /// Clear can destroy it; RefreshPanel removes trimmed children from it.
    /// </summary>
    List<GameObject> m_UiSingleSkillPanelList = new List<GameObject>();
    private Hero m_hero = null;
    static public UiRolesSkillPanel Inst = null;
    /// <summary>
    /// Pending level-ups not yet sent: skill id mapped to the level it should reach. RefreshPanel
    /// replaces it with a fresh dictionary after flushing.
    /// </summary>
    Dictionary<int, int> posList = new Dictionary<int, int>();


    /// <summary>
    /// Start builds the panel from m_hero, so the hero is assigned right after loading, and the
    /// money total for the pending batch starts at zero.
    /// </summary>
    static public GameObject Create(Hero hero)
    {
        UiRolesSkillPanel obj = TalsaRiaMgr.LoadControl("UIs/ShowRoles/Prefabs/RolesSkillPanel").GetComponent<UiRolesSkillPanel>();

        obj.m_hero = hero;
        obj.all_Money = 0;
        return obj.gameObject;
    }

    public void RefreshPanel()
    {
        RefreshPanel(m_hero);
    }

    /// <summary>
    /// Reuses existing grid children by position and creates a child only when the grid has fewer
    /// children than skills, so repeated refreshes don't duplicate panels. It returns the number of
    /// skills shown, and the caller destroys any children beyond that count.
    /// </summary>
    int RefreshSkill(Hero hero)
    {
        int index = 0;
        bool scroll = false;
        // Drag-to-scroll is enabled only with more than three skills, and it is set only on newly
        // created children, so reused children keep their earlier setting.
        if (hero.skills.Values.Count > 3)
        {
            scroll = true;
        }
        foreach (SkillInfo item in hero.skills.Values)
        {
            Transform child = null;
            if (index < m_UiSkillGridScript.transform.childCount)
            {
                child = m_UiSkillGridScript.transform.GetChild(index);
            }

            if (child == null)
            {
                GameObject prefab = Resources.Load("UIs/ShowRoles/Prefabs/SingleSkillPanel") as GameObject;
                GameObject go = NGUITools.AddChild(m_UiSkillGridScript.gameObject, prefab);
                child = go.transform;
                UIDragScrollView[] childs = go.GetComponentsInChildren<UIDragScrollView>();
                foreach (UIDragScrollView item2 in childs)
                {
                    item2.enabled = scroll;
                }
                UiSingleSkillPanel newPanel = go.GetComponent<UiSingleSkillPanel>();
                newPanel.UseSkillPointSuccessEvent += HandleUseSkillPointSuccessEvent;
                newPanel.onTouchInfoEvent += HandleonTouchInfoEvent;
                newPanel.onReleaseInfoEvent += HandleonReleaseInfoEvent;
                m_UiSingleSkillPanelList.Add(go);
            }
            // The index is incremented before Init, so panels receive 1-based positions and the
            // first skill gets 1.
            index++;
            UiSingleSkillPanel panel = child.GetComponent<UiSingleSkillPanel>();
            panel.Init(hero, item, index);
            panel.RefreshUi(item);
        }
        // GetComponentInParent also checks this GameObject first, so this finds this panel and
        // flushes any pending level-ups after the rebuild.
        UiRolesSkillPanel pan = GetComponentInParent<UiRolesSkillPanel>();
        if (pan != null)
        {
            pan.PosInfoToServer(null, true);
        }
        return index;
    }

    public void RefreshPanel(Hero hero)
    {
        if (headInfo == null)
        {
            return;
        }
        // The skill-point header is shown only once the player level reaches the configured
        // showSkillpointLv value.
        if (GameMgr.GamePlayer.LV < (int)DataMgr.Config["showSkillpointLv"])
        {
            headInfo.SetActive(false);
        }
        else
        {
            headInfo.SetActive(true);
        }
        // Pending level-ups are flushed while m_hero still holds the previous hero, because the
        // request's type is taken from m_hero before it and posList are replaced below.
        PosInfoToServer(null, true);
        m_hero = hero;
        posList = new Dictionary<int, int>();
        // An empty grid means a first build, so Init creates the panels and the trimming below is
        // skipped.
        if (m_UiSkillGridScript.transform.childCount == 0)
        {
            Init(m_hero);
            return;
        }
        int count = RefreshSkill(hero);
        if (count < m_UiSkillGridScript.transform.childCount)
        {
            // DestroyImmediate removes the child at once, so childCount drops on each pass and the
            // loop ends. For example, 5 children and 3 skills destroys the child at index 3 twice.
            while (count < m_UiSkillGridScript.transform.childCount)
            {
                GameObject extra = m_UiSkillGridScript.transform.GetChild(count).gameObject;
                m_UiSingleSkillPanelList.Remove(extra);
                DestroyImmediate(extra);
            }
        }
        m_UiSkillGridScript.GetComponentInParent<UIGrid>().Reposition();
    }
    void Awake()
    {

        // The pool request is sent only while no panel is registered in Inst. The reply fills
        // SkillPointPool and redraws, and it starts the one-second restore countdown only when the
        // pool is neither empty nor full, since RefreshInfo handles those two states.
        if (UiRolesSkillPanel.Inst == null)
        {
            JsonData json = Helper.GetNewJsonWithPlayerId();
            Message.Send("getskillpointinfo", json, (JsonData j) => {
                int error = (int)j["error"];
            if (error == 0)
            {
                SkillPointPool.GetInstance().init((int)j["skillpoint"], (int)j["needskillsecond"]);
                RefreshPanel(m_hero);
                RefreshInfo();
                    //获取数据后从新刷新技能界面



                    if (!SkillPointPool.GetInstance().Empty() && !SkillPointPool.GetInstance().Full())
                {
                        //进入界面是体力不是满的时候恢复
                        InvokeRepeating("RefreshRestoreTime", 0, 1);
                    }
            }
            else
            {
                Dialog.ShowBox(DataMgr.GetString(error));
            }
                return;

            });
        }
        Inst = this;
        skilldesInfo.SetActive(false);
    }

    /// <summary>
    /// Running total of the money reported by child panels for the pending batch, passed to
    /// statistics after a successful send.
    /// </summary>
    int all_Money = 0;
    /// <summary>
    /// Skill id of the most recent level-up; PosInfoToServer sends nothing while it is 0.
    /// </summary>
    int lastAddSkillId = 0;

    /// <summary>
    /// Builds a skilllvup request from posList with one [skillId, level] pair for each pending
    /// skill except the last-added one. That skill's pair is appended afterwards, so it is always
    /// the final entry. The type is 2 for a Pet and 1 otherwise.
    /// </summary>
    public void PosInfoToServer(Action callBack, bool NeedRefresh)
    {
        if (posList.Count == 0)
        {
            return;
        }
        JsonData send = new JsonData();
        send["uid"] = GameMgr.GamePlayer.UID;
        send["type"] = m_hero is Pet ? 2 : 1;
        int heroID = m_hero is Pet ? (m_hero as Pet).GUID : m_hero.ID;
        JsonData skillList = new JsonData();
        foreach (var item in posList)
        {
            JsonData tmp = new JsonData();
            if (lastAddSkillId != item.Key)
            {
                tmp.Add(item.Key);
                tmp.Add(item.Value);
                skillList.Add(tmp);
            }
            string key = item.Key + "";
            // The id sent is overwritten with the first four digits of each key, so the last key
            // iterated decides it; key 10231 gives 1023.
            heroID = int.Parse(key.Substring(0, 4));
        }
        send["id"] = heroID;

        if (lastAddSkillId == 0)
        {
            return;
        }
        JsonData lastSkill = new JsonData();
        lastSkill.Add(lastAddSkillId);
        lastSkill.Add(posList[lastAddSkillId]);
        skillList.Add(lastSkill);
        send["skillidinfo"] = skillList;
        // The callback clears this captured dictionary rather than posList, because RefreshPanel
        // may have swapped in a new posList before the reply arrives.
        Dictionary<int, int> sentList = posList;
        Message.Send("skilllvup", send, (JsonData json) => {

            int error = (int)json["error"];
            if (error == 0)
            {
                TalsaRiaMainIconscripts.UpdateMainIconsDatas(json);
                GameMgr.GamePlayer.ParseJsonDataToSkill(json, (int)send["id"], (int)send["type"] == 1 ? true : false);
                sentList.Clear();
                if (callBack != null)
                {
                    callBack();
                }
                StatisticsScript.UseMoney(all_Money, StatisticsScript.UseMoneyType.SkillUp);

                // Seconds until the pool is full: whole restore periods for the points still
                // missing beyond the one in progress, plus the server's seconds for that one. With
                // maxPoint 10, point 7, restoreTime 300 and needskillsecond 120, this gives
                // 2*300+120 = 720.
                int second = (SkillPointPool.maxPoint - 1 - SkillPointPool.GetInstance().point) * SkillPointPool.GetInstance().restoreTime;
                second += (int)json["needskillsecond"];

                LocalNotify.NotificationMessage(LocalNotify.NotifyType.SkillPointFull,
                DataMgr.GetString(-2057),
                second);

                if (NewUiRoleMsgWindow.inst != null)
                {
                    m_hero.CalcAtti();
                    NewUiRoleMsgWindow.inst.heroAttriPanel.UpdateAttri(m_hero);
                }

                if (NeedRefresh)
                {
                    RefreshInfo();
                    RefreshSkill(m_hero);
                }

            }
            else
            {
                // On error the reply is still parsed into the player's skills, so the screen is
                // redrawn from the server's values before the error box appears.
                TalsaRiaMainIconscripts.UpdateMainIconsDatas(json);
                GameMgr.GamePlayer.ParseJsonDataToSkill(json, (int)send["id"], (int)send["type"] == 1 ? true : false);
                if (NeedRefresh)
                {
                    RefreshInfo();
                    RefreshSkill(m_hero);
                }
                Dialog.ShowBox(DataMgr.GetString(error));
            }
            sentList.Clear();
            // OnDestroy passes false here, so no timer or redraw is started on a panel being torn
            // down.
            if (NeedRefresh)
            {
                if (!IsInvoking("RefreshRestoreTime"))
                {
                    InvokeRepeating("RefreshRestoreTime", 0, 1);
                }
            }
            return;
        });
    }

    /// <summary>
    /// Marks the pool for re-initialisation and clears Inst so the next panel's Awake requests
    /// point info again, then flushes pending level-ups without redrawing.
    /// </summary>
    void OnDestroy()
    {
        SkillPointPool.GetInstance().isInit = false;
        UiRolesSkillPanel.Inst = null;//界面销毁时还原单例

        PosInfoToServer(null, false);
    }

    void Start()
    {
        if (m_hero == null)
        {
            UnityEngine.Debug.Log("m_hero = null");
        }
        buyPanel.SetActive(true);
        EventDelegate.Add(buyBtn.onClick, HandleBuyBtn);
        buyPanel.SetActive(false);
        // The header stays hidden until RefreshPanel decides from the player level whether to show
        // it.
        headInfo.SetActive(false);
        RefreshPanel(m_hero);
    }

    /// <summary>
    /// Opens the shop in skill-point mode and records the crystal spend when the purchase is
    /// confirmed.
    /// </summary>
    void HandleBuyBtn()
    {
        TalsaRiaShopRefeshScript.Create(TalsaRiaShopRefeshScript.ShowType.RefeshSkillPoint).OnClickSureDelegateEvent += (obj) =>
        {
            StatisticsScript.UseCrystalOnce(StatisticsScript.UseCrystalType.BuySkillPoint, obj.useNum);
        };
    }
    public void StartHandle()
    {

    }

    public void EndClear()
    {
        Clear();
    }

    /// <summary>
    /// Creates at most three skill panels; further skills get a panel only from RefreshSkill. Each
    /// handler is removed before it is added, so every event is subscribed once.
    /// </summary>
    public void Init(Hero hero)
    {
        if (hero == null)
        {
            return;
        }
        GameObject prefab = Resources.Load("UIs/ShowRoles/Prefabs/SingleSkillPanel") as GameObject;
        int i = 0;
        foreach (SkillInfo skill in hero.skills.Values)
        {
            i++;
            if (i <= 3)
            {
                GameObject go = NGUITools.AddChild(m_UiSkillGridScript.gameObject, prefab);
                UiSingleSkillPanel panel = go.GetComponent<UiSingleSkillPanel>();
                panel.Init(hero, skill, i);
                panel.UseSkillPointSuccessEvent -= HandleUseSkillPointSuccessEvent;
                panel.UseSkillPointSuccessEvent += HandleUseSkillPointSuccessEvent;
                panel.onTouchInfoEvent -= HandleonTouchInfoEvent;
                panel.onTouchInfoEvent += HandleonTouchInfoEvent;
                panel.onReleaseInfoEvent -= HandleonReleaseInfoEvent;
                panel.onReleaseInfoEvent += HandleonReleaseInfoEvent;
                m_UiSingleSkillPanelList.Add(go);
            }
        }
        m_UiSkillGridScript.GetComponentInParent<UIGrid>().Reposition();
    }

    void HandleonReleaseInfoEvent(int obj)
    {
        skilldesInfo.SetActive(false);
    }

    /// <summary>
    /// The description is a JSON array whose element 0 holds [base, perLevel] pairs and whose
    /// element 1 is a format string. Each placeholder value is base + perLevel * lv, so [10, 5] at
    /// level 3 gives 25. Any parse, cast or format failure is caught and logged with the skill id.
    /// </summary>
    void HandleonTouchInfoEvent(UiSingleSkillPanel panel, int skillId, int lv)
    {
        try
        {
            SkillData skillData = DataMgr.GetSkill(skillId, lv);
            string desc = skillData.Desc;
            JsonData[] desces = JsonMapper.ToObject<JsonData[]>(desc);

            JsonData desc1 = JsonMapper.ToObject(desces[0].ToString());
            string descStr2 = (string)desces[1];

            object[] values = new object[desc1.Count];

            for (int i = 0; i < desc1.Count; i++)
            {
                values[i] = (float)(double)desc1[i][0] + (float)(double)desc1[i][1] * lv;
            }


            string info = string.Format(descStr2, values);

            skilldesInfoName.text = skillData.Name;
            skilldesInfoContext.text = info;
            skilldesInfo.SetActive(true);
            Vector2 size = new GUIStyle
            {
                font = skilldesInfoContext.trueTypeFont,
                fontSize = skilldesInfoContext.fontSize
            }.CalcSize(new GUIContent(skilldesInfoContext.text));
            // Line count is estimated from the single-line text width: 500 px of text in a 200 px
            // label gives ceil(2.5) = 3 lines, times the line height. The background gets 110 on
            // top of that height.
            float raw = Mathf.Ceil(size.x / skilldesInfoContext.width);
            skilldesInfoContext.height = (int)(raw * size.y);
            UISprite bg = skilldesInfo.GetComponent<UISprite>();
            bg.SetDimensions(bg.width, skilldesInfoContext.height + 110);
            skilldesInfo.transform.position = new Vector3(skilldesInfo.transform.position.x, panel.transform.position.y + 0.15f, 0);
        }
        catch (System.Exception)
        {
            Log.e("skill desc error id=" + skillId);
        }
    }

    /// <summary>
    /// The first spend on a skill stores the level it reaches, and later spends increment it, for
    /// example 5 then 6. Once the pool is empty the batch is sent at once.
    /// </summary>
    void HandleUseSkillPointSuccessEvent(int skillId, int skillUp2Lv, int money)
    {
        lastAddSkillId = skillId;
        if (posList.ContainsKey(skillId))
        {
            posList[skillId]++;
            all_Money += money;
        }
        else
        {
            posList.Add(skillId, skillUp2Lv);
            all_Money += money;
        }

        if (SkillPointPool.GetInstance().Empty())
        {
            PosInfoToServer(null, true);
        }

        // The restore countdown and its labels are stopped here, and RefreshInfo then decides
        // again which of them to show.
        CancelInvoke("RefreshRestoreTime");

        lblTimeString.gameObject.SetActive(false);
        lblFullString.gameObject.SetActive(false);
        RefreshInfo();
        NewUiRoleMsgWindow.RefresgFightValueTips();
    }

    void CanelInvokeRefreshInfo()
    {
        CancelInvoke("RefreshInfo");
    }

    void InvokeRefreshInfo()
    {
        InvokeRepeating("RefreshInfo", 0, SkillPointPool.GetInstance().restoreTime);
    }

    /// <summary>
    /// Runs each second while the pool is empty and shows the time until the next point:
    /// restoreTime minus seconds since useTime, so 300 - 120 = 180. Once the time passes, or the
    /// pool is no longer empty, it stops itself and redraws; in the non-empty case it also starts
    /// the restore countdown.
    /// </summary>
    void RefreshLastTime()
    {
        if (SkillPointPool.GetInstance().Empty())
        {
            TimeSpan ts = DateTime.Now - SkillPointPool.GetInstance().useTime;
            int lestTime = (int)(SkillPointPool.GetInstance().restoreTime - ts.TotalSeconds);
            lblaLastTime.text = Helper.ParseTime2Str(lestTime);
            if (lestTime < 0)
            {
                CancelInvoke("RefreshLastTime");
                RefreshInfo();
            }
        }
        else
        {
            CancelInvoke("RefreshLastTime");
            RefreshInfo();
            if (!IsInvoking("RefreshRestoreTime"))
            {
                InvokeRepeating("RefreshRestoreTime", 0, 1);
            }
        }
    }

    void CheckAll()
    {
        foreach (GameObject go in m_UiSingleSkillPanelList)
        {
            UiSingleSkillPanel us = go.GetComponent<UiSingleSkillPanel>();
            if (us != null)
            {
                us.CheckAll();
            }
        }
    }

    /// <summary>
    /// Restarts the scale tween on the point label and schedules StopPointAnimaiton after one tween
    /// duration, which resets the scale to 1.
    /// </summary>
    void PlayPointAnimation()
    {
        TweenScale ts = lblaPoint.GetComponent<TweenScale>();
        if (ts != null)
        {
            ts.ResetToBeginning();
            ts.PlayForward();
            Invoke("StopPointAnimaiton", ts.duration);
        }
    }

    void StopPointAnimaiton()
    {
        TweenScale ts = lblaPoint.GetComponent<TweenScale>();
        if (ts != null)
        {
            ts.enabled = false;
            lblaPoint.transform.localScale = Vector3.one;
        }
    }

    /// <summary>
    /// Runs from timers and server callbacks that may fire after destruction; Unity's overloaded
    /// null checks on this and gameObject stop it from touching destroyed objects.
    /// </summary>
    void RefreshInfo()
    {
        if (this == null)
        {
            return;
        }
        if (!this.gameObject)
        {
            return;
        }

        CheckAll();
        // A full pool shows the full label and stops both the RefreshInfo repeat and the restore
        // countdown. An empty pool shows the buy panel and starts the once-per-second
        // RefreshLastTime countdown. Otherwise the point count is shown.
        if (SkillPointPool.GetInstance().Full())
        {
            lblTimeString.gameObject.SetActive(false);
            lblFullString.gameObject.SetActive(true);
            CanelInvokeRefreshInfo();
            lblaPoint.gameObject.SetActive(true);
            lblaPoint.text = string.Format(DataMgr.GetString(-2045), SkillPointPool.GetInstance().point, SkillPointPool.maxPoint);
            CancelInvoke("RefreshRestoreTime");

        }
        else
        {
            buyPanel.SetActive(false);
            if (SkillPointPool.GetInstance().Empty())
            {
                buyPanel.SetActive(true);
                pointString.SetActive(false);
                InvokeRepeating("RefreshLastTime", 0, 1);
            }
            else
            {
                pointString.SetActive(true);
                lblaPoint.text = string.Format(DataMgr.GetString(-2045), SkillPointPool.GetInstance().point, SkillPointPool.maxPoint);
                lblaPoint.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Shows the time left in the current restore period each second. A negative value means a
    /// point was restored, so the display is redrawn, and the timer stops only at maxPoint.
    /// </summary>
    void RefreshRestoreTime()
    {
        TimeSpan ts = DateTime.Now - SkillPointPool.GetInstance().useTime;
        int lestTime = (int)(SkillPointPool.GetInstance().restoreTime - ts.TotalSeconds);
        if (lestTime < 0)
        {
            if (SkillPointPool.GetInstance().point == SkillPointPool.maxPoint)
            {
                CancelInvoke("RefreshRestoreTime");
            }
            RefreshInfo();
        }
        else
        {
            lblTimeString.gameObject.SetActive(true);
            lblTimeString.text = Helper.ParseTime2Str(lestTime);
        }
    }
    /// <summary>
    /// Destroys panels from the end of the list and nulls each slot, then empties the list.
    /// </summary>
    public void Clear()
    {
        if (m_UiSingleSkillPanelList != null)
        {
            for (int i = m_UiSingleSkillPanelList.Count - 1; i >= 0; i--)
            {
                Destroy(m_UiSingleSkillPanelList[i]);
                m_UiSingleSkillPanelList[i] = null;
            }
            m_UiSingleSkillPanelList.Clear();
        }
    }
}

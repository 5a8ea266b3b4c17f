/*
 * Runs the hero or pet advancement panel. resetData reads the requirement row for the next level
 * and fills the current and next cards and the material grid. It also records in IsCanStrength
 * whether advancing is possible or which check fails. The start button then sends heroqup, opens
 * coin exchange, or shows the message for the failing code. On success, qualityUpRes deducts the
 * materials locally, stores the new level and schedules doJinjieFinish, which plays the result and
 * refreshes the panel. PreStartHandle and OnDestroy run a pending finish early.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LitJson;

public class UiRolesJinjiePanel : MonoBehaviour
{
    public UiJinjieChildPanel m_leftChildPanel;
    public UiJinjieChildPanel m_centerChildPanel;
    public UiJinjieNeedGrid m_jinjieNeedGrid;
    public GameObject uilablemax;
    public Color mColor;
    public GameObject jianTouGameObj;
    public GameObject m_startButton;
    public GameObject m_startButton_1;
    public UILabel m_coin;
    /// <summary>
    /// Codes used: 0 ready, 66 level too low, 22 coins short, 62 souls short, 23 items short, 24
    /// top level. Codes other than 0 and 22 double as string ids for the popup.
    /// </summary>
    private int IsCanStrength = 0;     //开始进阶的返回值为0 ，测试可以进阶的返回值为 没有进阶
    public GameObject m_startAnim;
    public UILabel uilabellv;
    public UILabel nameLabel;
    private Hero m_hero;
    private UiFormation.gridMgr m_gm;
    private JsonData m_strengthenid;
    private GameObject m_centerChildPanelObj;
    private NewUiRoleMsgWindow m_UiRoleMessageWindowScript;
    private TalsaRiaFlashStrengthScript _nfuiflashstrengthscript;
    public GameObject boxCollider;
    public static GameObject Create()
    {
        return TalsaRiaMgr.LoadControl("UIs/ShowRoles/Prefabs/RolesJinjiePanel");
    }

    private int useMoney;
    public void PreStartHandle(Hero hero, UiFormation.gridMgr gm)
    {
        // A finish still pending from the last advancement is cancelled and run now, so it plays
        // for its own hero before m_hero is replaced.
        if (needCallfinishFuc && m_hero != null)
        {
            this.CancelInvoke("doJinjieFinish");
            doJinjieFinish();
        }
        m_hero = hero;
        m_gm = gm;
    }

    void Awake()
    {
        EventDelegate.Add(m_startButton_1.GetComponent<UIButton>().onClick, OnStartButton);
        EventDelegate.Add(m_startButton.GetComponent<UIButton>().onClick, OnStartButton);

        // The role message window is looked up first under the hero screen path, then by name
        // alone. Its flash-strength script later shows the gains.
        GameObject tmpObject = GameObject.Find("NewShowRoles(Clone)/RoleMessageWindow");//从英雄界面进入 找分解界面
        if (tmpObject == null)
        {
            tmpObject = GameObject.Find("RoleMessageWindow");//从关卡中的英雄详情进入找英雄详情界面
        }
        m_UiRoleMessageWindowScript = tmpObject.GetComponent<NewUiRoleMsgWindow>();
        _nfuiflashstrengthscript = m_UiRoleMessageWindowScript._flashStrengthScript;
        m_centerChildPanelObj = m_centerChildPanel.gameObject;
    }

    private bool initUI = false;
    void Start()
    {
        initUI = true;
        boxCollider.SetActive(false);
        uilabellv.gameObject.SetActive(false);
        m_startAnim.SetActive(false);
        RefreshUI();
    }

    void OnEnable()
    {
        // OnEnable also fires before the first Start, so the refresh waits until Start has set up
        // the widgets.
        if (initUI)
        {
            RefreshUI();
        }
    }

    void OnDestroy()
    {
        if (needCallfinishFuc)
        {
            this.CancelInvoke("doJinjieFinish");
            doJinjieFinish();
        }
    }
    public void RefreshBtnAndMoneyShow()
    {
        RefreshMoney();
        RefreshBtn();
    }
    void RefreshBtn()
    {
        // Any nonzero code swaps in the alternate button. At 24, the arrow and that button are
        // hidden as well, so no start button remains.
        if (IsCanStrength != 0)
        {
            m_startButton_1.SetActive(true);
            m_startButton.SetActive(false);
        }
        else
        {
            m_startButton_1.SetActive(false);
            m_startButton.SetActive(true);
        }
        if (IsCanStrength == 24)
        {
            jianTouGameObj.SetActive(false);
            m_startButton_1.gameObject.SetActive(false);
        }
    }
    void RefreshMoney()
    {
        if (useMoney > GameMgr.GamePlayer.COIN)
        {
            m_coin.text = string.Format(DataMgr.warningGlobalStrFormat, useMoney);
        }
        else
        {
            m_coin.text = string.Format("[ffffff]{0}[-]", useMoney);
        }
    }
    void RefreshUI()
    {
        resetData();
        RefreshBtn();
    }

    void resetData()
    {
        m_centerChildPanelObj.SetActive(true);
        if (m_hero != null)
        {
            m_leftChildPanel.Init(m_hero, m_gm, false);
            m_centerChildPanel.Init(m_hero, m_gm, true);
        }
        nameLabel.text = m_hero.NAME;
        int type = m_gm.isPet == true ? 2 : 1;
        // Requirements come from the next level's row, with type 2 for pets and 1 for heroes. A
        // null row means there is no next level, and the panel is marked as maxed.
        int strengthid = m_hero.STRENGTHENID + 1;
        m_strengthenid = DataMgr.getQualityUpgradeJDByTQ(type,strengthid);

        if (m_strengthenid != null)
        {
            IsCanStrength = 0;
            JsonData itemNeed = JsonMapper.ToObject(m_strengthenid["item"].ToString());
            useMoney = (int)m_strengthenid["gamecoin"];
            setCoin(useMoney);
            m_jinjieNeedGrid.Clear();
            m_jinjieNeedGrid.Init(m_gm, m_strengthenid);
            //test lv
            if (m_hero.LV < (int)m_strengthenid["lv"])
            {
                IsCanStrength = 66;
                uilabellv.gameObject.SetActive(true);
                uilabellv.text = string.Format(DataMgr.GetString(-3), (int)m_strengthenid["lv"]);
                return;
            }
            //test coin
            if (GameMgr.GamePlayer.COIN < (int)m_strengthenid["gamecoin"])
            {
                IsCanStrength = 22;
                return;
            }
            //test souls
            if (GameMgr.GamePlayer.GetNumByBags(m_gm.roleId + 30000) < (int)m_strengthenid["souls"])
            {
                IsCanStrength = 62;
            }
            //test prop
            if (itemNeed.IsArray)
            {
                for (int i = 0; i < itemNeed.Count; ++i)
                {
                    if (GameMgr.GamePlayer.GetNumByBags((int)itemNeed[i][0]) < (int)itemNeed[i][1])
                    {
                        IsCanStrength = 23;
                    }
                }
            }
            string tmp = m_strengthenid["item"].ToString();
            // An item field of "0" marks the top level and overrides earlier codes. It is reached
            // only when neither the level check nor the coin check returned first.
            if (tmp.Equals("0"))
            {
                //set max
                IsCanStrength = 24;
                m_centerChildPanelObj.SetActive(false);
            }
        }
        else
        {
            IsCanStrength = 24;
            m_centerChildPanelObj.SetActive(false);
        }
    }
    public void EndClear()
    {
        m_jinjieNeedGrid.Clear();
        EventDelegate.Remove(m_startButton.GetComponent<UIButton>().onClick, OnStartButton);
    }
    void OnStartButton()
    {
        JsonData send = new JsonData();
        send["uid"] = GameMgr.GamePlayer.UID;
        send["type"] = m_gm.isPet == true ? 2 : 1;
        // Pets are sent by uidOrFlag and heroes by roleId, with the same type values as resetData.
        send["id"] = m_gm.isPet == true ? m_gm.uidOrFlag : m_gm.roleId;
        if (IsCanStrength == 0)
        {
            // The full-screen collider blocks input while the request is pending. The response
            // handlers hide it, and the coroutine also hides it after 3 seconds.
            boxCollider.SetActive(true);
            StartCoroutine(DelayDisableCollider());
            Message.Send("heroqup", send, qualityUpRes, MsgFailed);
        }

        else if (IsCanStrength == 22)
        {
            TalsaRiaShopRefeshScript shsc = TalsaRiaShopRefeshScript.Create(TalsaRiaShopRefeshScript.ShowType.ExchangeCoin);
            // After the coin exchange is confirmed, the panel runs its checks again.
            shsc.OnClickSureDelegateEvent += (TalsaRiaShopRefeshScript obj) =>
            {
                RefreshUI();
            };
        }

        else
        {
            Dialog.ShowBox(DataMgr.GetString(IsCanStrength));
        }
    }

    IEnumerator DelayDisableCollider()
    {
        yield return new WaitForSeconds(3f);

        boxCollider.SetActive(false);
    }

    void MsgFailed(int err)
    {
        // On failure, the collider is hidden and err is used as a string id for the message.
        boxCollider.SetActive(false);

        Dialog.ShowBox(DataMgr.GetString(err));
    }

    void animSetActiveFalse()
    {
        m_startAnim.SetActive(false);
        resetData();
    }
    private bool needCallfinishFuc;
    void doJinjieFinish()
    {
        // Hands the message window animSetActiveFalse, which hides the animation and rereads
        // requirements, along with ReNewData. It re-enables the start button and does a full
        // refresh one second later.
        _nfuiflashstrengthscript.gameObject.SetActive(true);
        m_UiRoleMessageWindowScript.JinjieShow(animSetActiveFalse, _nfuiflashstrengthscript.ReNewData, m_hero);
        
        m_startButton.gameObject.GetComponent<BoxCollider>().enabled = true;
        boxCollider.SetActive(false);
        Invoke("RefreshUI", 1f);
        needCallfinishFuc = false;
    }
    void qualityUpRes(JsonData jsd)
    {
        int result = (int)jsd["error"];
        if (result == 0)
        {
            // The start button's collider stays off until doJinjieFinish turns it back on, which
            // blocks a second request during the animation.
            m_startButton.gameObject.GetComponent<BoxCollider>().enabled = false;//进阶按钮禁用
            m_startAnim.SetActive(true);
            m_startButton_1.SetActive(true);
            m_startButton.SetActive(false);
            int coin;
            if (m_strengthenid != null)
                coin = (int)m_strengthenid["gamecoin"];
            else
                coin = 0;
            StatisticsScript.UseMoney(coin, StatisticsScript.UseMoneyType.RoleUp);
            TalsaRiaMainIconscripts.UpdateMainIconsDatas(jsd);
            if (m_strengthenid != null)
            {
                string tmp = m_strengthenid["item"].ToString();
                JsonData itemNeed = JsonMapper.ToObject(tmp);

                if (itemNeed.IsArray)
                {
                    for (int i = 0; i < itemNeed.Count; ++i)
                    {
                        int probid = (int)itemNeed[i][0];
                        int probnum = (int)itemNeed[i][1];
                        // Used items are deducted from the local bag, and an entry is removed at
                        // zero or below. Items missing from the bag are skipped and not logged.
                        // Souls use the same 30000 offset as in resetData.
                        if (GameMgr.GamePlayer.Bag_props.ContainsKey(probid))
                        {
                            Props probs = GameMgr.GamePlayer.Bag_props[probid];
                            probs.NUM -= probnum;

                            if (probs.NUM <= 0)
                            {
                                GameMgr.GamePlayer.Bag_props.Remove(probid);
                            }


                            StatisticsScript.UseItem(DataMgr.GetItemName(probs.ID), probnum);
                        }
                    }
                }
                if (GameMgr.GamePlayer.Bag_souls.ContainsKey(m_gm.roleId + 30000))
                {
                    GameMgr.GamePlayer.Bag_souls[m_gm.roleId + 30000].NUM -= (int)m_strengthenid["souls"];
                }

            }
            // The new level comes from the server's q field. The flag lets PreStartHandle or
            // OnDestroy run the finish early if the hero changes or the panel closes within 1.63
            // seconds.
            m_hero.STRENGTHENID = (int)jsd["q"];
            needCallfinishFuc = true;
            Invoke("doJinjieFinish", 1.63f);

            if (GameMgr.EveryDayOpenUi != 0)
                GameMgr.IsHaveEveryDayActivity = true;
        }
        else
        {
            Dialog.ShowBox(DataMgr.GetString(result));
        }

    }

    void setCoin(int num)
    {
        m_coin.text = num.ToString();
        // A cost above the player's coins uses the warning format; otherwise it is wrapped in
        // white NGUI color markup.
        if (num > GameMgr.GamePlayer.COIN)
        {
            m_coin.text = string.Format(DataMgr.warningGlobalStrFormat, num);
        }
        else
        {
            m_coin.text = string.Format("[ffffff]{0}[-]",num);
        }
    }
}

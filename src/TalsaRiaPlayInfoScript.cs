/*
 * Drives the main-screen player panel: name, level, VIP, head, combat power, exp bar and the
 * feature and gift buttons. Awake stores the instance in the static inst and OnDestroy clears it,
 * so the static refresh methods do nothing while no panel exists. OnEnable refills the player info
 * and the gift grid each time the panel is shown. Start wires the button handlers once and sets
 * the first visibility of the gift and pay-gated buttons. RefreshLvTiShi is the level path: it
 * gates buttons by configured unlock levels, updates the forecast teaser, then writes the level
 * label and the exp slider.
 */
using UnityEngine;

public class TalsaRiaPlayInfoScript : MonoBehaviour
{
    public UILabel pLv;
    public UILabel totalFightValue;
    public UILabel pVip;
    public UISlider pSlider;
    public UISprite playerHead;
    public UILabel uilabelName;
    public UIButton playerBtn;
    public UIButton checkinBtn;
    public GameObject checkinTips;
    public UIButton firendBtn;//好友
    public UIButton chatBtn;//聊天
    public UIButton galleryBtn;
    public UIButton rankBtn;//排行榜
    public UIGrid liBaoGrid;

    //lv礼包
    public UIButton lvLiBaoBtn;
    public UILabel lvLiBaoLabel;
    public GameObject lvLiBaoEff;

    public UIButton dayLiBaoBtn;
    public UILabel dayLiBaoLabel;
    public GameObject dayLiBaoEff;

    public GameObject huodongObj; //活动button
    public UIButton monthCardBtn; // 月卡
    public UIButton feedbackBtn;  // 意见反馈
    public UIButton sevenDayBtn;
    public UIButton firstDayBtn;
    public UIButton zuhejiBtn;
    public UIButton activeBtn; // 活动入口
    public UIButton quickBtn; // 一键扫荡入口
    public GameObject oldrolebuygift;
    public GameObject oldrolegift;

    public GameObject monthCardEff;
    public GameObject jijingEff;
    public GameObject sevenDayEff;
    public GameObject firstChongZhiEff;
    public GameObject hongdongEff;
    public GameObject quickEff;//一键扫荡
    /*　限时英雄入口 */
    public GameObject xianshiHeroBtn;
    public GameObject xianshiHeroBtnEff;
    public GameObject xianshiHeroBtnRedPoint;

    public GameObject forecastBtn;
    public UILabel forecastStr;
    public UILabel forecastTipStr;
    public GameObject forecastEff;
    /// <summary>
    /// The static helpers check this for null before touching any field.
    /// </summary>
    public static TalsaRiaPlayInfoScript inst;
    public UIButton clearnLocalSaveZhiYin;//清理玩家本地引导枚举数据
    /// <summary>
    /// Parent of quickBtn, resolved lazily in OnEnable; SetActiveBtnsShow toggles this whole
    /// container.
    /// </summary>
    GameObject activeObj;
    void OnEnable()
    {
        // This must be resolved before InitPlayerInfo, whose RefreshLvTiShi call reaches
        // SetActiveBtnsShow; if activeObj were null there, the container would simply be skipped.
        if(null==activeObj)
        {
            activeObj=quickBtn.transform.parent.gameObject;
        }
        InitPlayerInfo();
        RefreshGrid();
    }
    public void setCheckTipsTips(bool show)
    {
        checkinTips.SetActive(show);
    }
    public void CheckShowCheckTips()
    {
        // The tip is shown while the player has not checked in.
        checkinTips.SetActive(!GameMgr.GamePlayer.isCheckin);
    }
    void Awake()
    {
        inst = this;
    }
    /// <summary>
    /// 刷新显示战力
    /// </summary>
	public void RefreshTotalFightValue()
    {
        if (GameMgr.isInGame && GameMgr.SendAllFigthValue == false)
        {
            GameMgr.GamePlayer.GetTotalHeroAndPetFightValueReCalc();
            GameMgr.GamePlayer.SendFigtValue2Sever(GameMgr.GamePlayer.GetSendParamAllHeroAndPetFightJson());
            GameMgr.SendAllFigthValue = true;
        }
        if (totalFightValue != null)
        {
            totalFightValue.text = GameMgr.GamePlayer.GetTotalHeroAndPetFightValue().ToString();
        }
    }
    /// <summary>
    /// Start runs once, after the first OnEnable. Handlers are added only here, so re-enabling the
    /// panel does not register duplicate click delegates.
    /// </summary>
    void Start()
    {
        EventDelegate.Add(playerBtn.onClick, clickShowPlayerMsg);
        EventDelegate.Add(checkinBtn.onClick, HandleCheckinBtnClick);
        EventDelegate.Add(firendBtn.onClick, HandleFirendBtnClick);
        EventDelegate.Add(chatBtn.onClick, HandleChatBtnClick);
        EventDelegate.Add(galleryBtn.onClick, HandleGalleryBtnBtnClick);
        EventDelegate.Add(rankBtn.onClick, HandleRankBtnClick);
        EventDelegate.Add(lvLiBaoBtn.onClick, LvLiBaoBtnBtnBtnClick);
        EventDelegate.Add(dayLiBaoBtn.onClick, DayLiBaoBtnBtnBtnClick);
        EventDelegate.Add(monthCardBtn.onClick, OnTouchMonthCardBtn);
        EventDelegate.Add(feedbackBtn.onClick, OnTouchfeedbackBtn);
        EventDelegate.Add(sevenDayBtn.onClick, OnTouchSevenDayBtn);
        EventDelegate.Add(firstDayBtn.onClick, OnTouchFirstDayBtn);
        EventDelegate.Add(zuhejiBtn.onClick, OnTouchzuhejiBtn);
        EventDelegate.Add(activeBtn.onClick, OnTouchActiveBtn);
        EventDelegate.Add(quickBtn.onClick, OnTouchQuickBtn);
        if (clearnLocalSaveZhiYin != null)
        {
            EventDelegate.Add(clearnLocalSaveZhiYin.onClick, OnTouchClearnLocalSaveZhiYin);
        }
        if (clearnLocalSaveZhiYin != null)
        {
            // The clear-guide button is hooked up but hidden from the start.
            clearnLocalSaveZhiYin.gameObject.SetActive(false);
        }
        liBaoGrid.gameObject.SetActive(true);
        //lv免费礼包，有礼包才显示
        lvLiBaoBtn.gameObject.SetActive(LiBao.libaoList.Count > 0);

        //每日礼包
        dayLiBaoBtn.gameObject.SetActive(DayLiBaoWin.libao.day != -1);
        
        CheckDayLibBao();
        CheckLvLibBao();
        RefreshTotalFightValue();
        // The month card, feedback and quick-sweep buttons all follow the same pay flag from the
        // main condition data.
        monthCardBtn.gameObject.SetActive(DataMgr.data_mainCondition.pay);
        feedbackBtn.gameObject.SetActive(DataMgr.data_mainCondition.pay);
        quickBtn.gameObject.SetActive(DataMgr.data_mainCondition.pay);
    }
    public void EnableFirstPay(bool enab)
    {
        // Either a false pay flag or a false argument hides the button.
        firstDayBtn.gameObject.SetActive(DataMgr.data_mainCondition.pay && enab);
    }
    void OnDestroy()
    {
        inst = null;
    }
    /// <summary>
    /// 刷新预言枚举显示
    /// </summary>
    public void RefreshLvTiShi()
    {
        RefreshLvTiShi(GameMgr.GamePlayer.LV);
    }
    /// <summary>
    /// A null info hides the whole forecast button. Empty text or the literal string "null" blanks
    /// the label but leaves the button as it is. Otherwise the info text is shown.
    /// </summary>
    void RefreshforecastStr(ForecastData info)
    {
        if (info == null)
        {
            if (forecastBtn != null)
            {
                forecastBtn.SetActive(false);
            }
            return;
        }
        if ((string.IsNullOrEmpty(info.info)) || (info.info == "null"))
        {
            if (forecastStr != null)
                forecastStr.text = string.Empty;
            return;
        }
        else
        {
            if (forecastStr != null)
                forecastStr.text = info.info;
        }
    }
    /// <summary>
    /// 刷新预言枚举显示
    /// </summary>
    public void RefreshLvTiShi(int lv)
    {
        // The effect is reset first and only switched back on when a forecast animation has not
        // been seen yet.
        if (forecastEff != null)
        {
            forecastEff.SetActive(false);
        }

        // Example: with openActiveUiLv 10, lv 9 hides the activity container, gallery, rank and
        // check-in buttons, and lv 10 shows them.
        bool show = lv >= (int)DataMgr.data_mainCondition.openActiveUiLv;
        SetActiveBtnsShow(show);
        bool show2 = lv >= (int)DataMgr.data_mainCondition.openChatAntFirendLv;
        RefreshChatAndFirend(show2);

        // The comparison is strict, so at lv equal to forecastshow the button stays hidden.
        if (lv > (int)DataMgr.Config["forecastshow"]) //开启竞技场显示预言枚举
        {
            if (forecastBtn != null)
            {
                forecastBtn.SetActive(true);
            }
            // Reads the previously displayed level before pLv is overwritten at the end of this
            // method; a 0 falls back to lv.
            int preLv = int.Parse(pLv.text);
            if (preLv == 0)
                preLv = lv;

            // The lookup uses the stored player LV, not the lv argument.
            ForecastData info = DataMgr.GetForecastDataInfoByLv(GameMgr.GamePlayer.LV);
            if (info != null)
            {
                if (forecastTipStr != null)
                    forecastTipStr.text = DataMgr.GetString(5524);
                RefreshforecastStr(info);
                // The key is the forecast's name, and 0 is also the default when nothing was
                // saved.
                int ForecastState = LocalData.GetInt(info.name, 0);
                // Example: state 0 at lv 20 with info.lv 18 plays the effect. State 1, or lv below
                // info.lv, shows the next level's forecast instead.
                if ((ForecastState == 0) && (lv >= info.lv))
                { //0表示玩家没有看过改玩法的开启的预言枚举显示动画,直接执行动画
                    if (forecastEff != null)
                        forecastEff.SetActive(true);
                }
                else
                { //如果看过动画但是等级没有达到以前，显示下一个等级状态的
                    // If LV+1 has no data, RefreshforecastStr hides the button, but the tip label
                    // below is still set.
                    ForecastData outfor = DataMgr.GetForecastDataInfoByLv(GameMgr.GamePlayer.LV + 1);
                    RefreshforecastStr(outfor);
                    string tip = DataMgr.GetString(5533);
                    if (forecastTipStr != null)
                        forecastTipStr.text = tip;
                }
            }
            else
            {
                if (forecastBtn != null)
                {
                    forecastBtn.SetActive(false);
                }
            }
        }
        else
        {
            if (forecastBtn != null)
            {
                forecastBtn.SetActive(false);
            }
        }

        if (pLv != null)
        {
            pLv.text = lv.ToString();
        }
        // A max of 0 or less becomes 1, so the division cannot be by zero. The float cast keeps
        // the fraction: EXP 50 with max 200 gives 0.25 rather than integer 0.
        int expMax = DataMgr.GetPlayGrade(lv);
        int exp = expMax > 0 ? expMax : 1;
        if (pSlider != null)
        {
            pSlider.value = (float) GameMgr.GamePlayer.EXP / exp;
        }
    }
    /// <summary>
    /// Called from OnEnable and from the level-up window's OnDestroy; everything is read from
    /// GameMgr.GamePlayer.
    /// </summary>
    public void InitPlayerInfo()
    {
        uilabelName.text = GameMgr.GamePlayer.NAME;
        int lv = GameMgr.GamePlayer.LV;
        RefreshLvTiShi(lv);
        pVip.text = GameMgr.GamePlayer.VIP.ToString();
        playerHead.spriteName = GameMgr.GamePlayer.HEADID.ToString() + "";
    }

    void HandleCheckinBtnClick()
    {
        TalsaRiaCheckinPanelScript.CreateWindows();
    }

    void clickShowPlayerMsg()
    {
        UiPlayerMsg.Create();
    }

    void HandleFirendBtnClick()
    {
        TalsaRiaGongHuiFriendScript.Create();
    }

    void HandleChatBtnClick()
    {
        Chat.Create();
    }
    void HandleGalleryBtnBtnClick()
    {
        Gallery.Create();
    }

    public void HandleRankBtnClick()
    {
        TalsaRiaArenaRankDialog.Create();
    }

    /// <summary>
    /// UiPlayerMsg.RefreshHeadIcon forwards here after updating its own icon, so both windows stay
    /// in step.
    /// </summary>
    public static void RefreshHeadIcon()
    {
        if (inst != null)
        {
            inst.playerHead.spriteName = GameMgr.GamePlayer.HEADID.ToString();
        }
    }
    /// <summary>
    /// UiPlayerMsg.RefreshPlayerName forwards here the same way.
    /// </summary>
    public static void RefreshUiPlayerName()
    {
        if (inst != null)
        {
            inst.uilabelName.text = GameMgr.GamePlayer.NAME;
        }
    }
    void LvLiBaoBtnBtnBtnClick()
    {
        LiBao.Create();
    }

    void DayLiBaoBtnBtnBtnClick()
    {
        DayLiBaoWin.Create();
    }
    /// <summary>
    /// 检查等级奖励充值世界区服服务器通知处
    /// </summary>
    public static void CheckLvLibBao()
    {
        if (null == TalsaRiaPlayInfoScript.inst)
            return;
        if (LiBao.libaoList.Count > 0)
        {
            if (!inst.lvLiBaoBtn.gameObject.activeSelf)
                TalsaRiaPlayInfoScript.inst.lvLiBaoBtn.gameObject.SetActive(true);
            // This stays -1 if no entry is above the player level, and is then passed as is to the
            // label format.
            int willOpenLv = -1;//将会开启的等级领取
            bool canOpen = false;//是否有可开启的等级标志
            bool allHavaOpen = true; //等级礼包是否全部领取完
            foreach (LiBao.LiBaoData item in LiBao.libaoList)
            {
                if (item.state != 2)
                {
                    allHavaOpen = false;
                }
                if (item.CanGet)
                {
                    canOpen = true;
                }
                // This takes the first match in list order, which is the lowest level only if the
                // list is ordered by lv.
                if (willOpenLv == -1)
                {
                    if (item.lv > GameMgr.GamePlayer.LV)
                    {
                        willOpenLv = item.lv;
                    }
                }

            }
            if (allHavaOpen)
            {
                // Clearing the list makes every later check, including the level-up window's
                // OnClose, see no gifts.
                LiBao.libaoList.Clear();
                TalsaRiaPlayInfoScript.inst.lvLiBaoBtn.gameObject.SetActive(false);
            }
            else if (canOpen)
            {
                inst.lvLiBaoLabel.text = DataMgr.GetString(5069);
                inst.lvLiBaoEff.SetActive(true);
            }
            else
            {
                inst.lvLiBaoLabel.text = DataMgr.GetString(5067, willOpenLv);
                inst.lvLiBaoEff.SetActive(false);
            }

        }
        else
        {
            if (TalsaRiaPlayInfoScript.inst.lvLiBaoBtn.gameObject.activeSelf)
                TalsaRiaPlayInfoScript.inst.lvLiBaoBtn.gameObject.SetActive(false);
        }
        // The reposition is requested on every path, so shown or hidden buttons close their gaps.
        TalsaRiaPlayInfoScript.inst.liBaoGrid.repositionNow = true;
    }

    /// <summary>
    /// Each old-role gift object is toggled only when it differs from the player flag, and the grid
    /// is repositioned only if one of them changed.
    /// </summary>
    public void RefreshGrid()
    {
        bool isChange = false;
        if (GameMgr.GamePlayer.oldrolebuygift != oldrolebuygift.activeSelf)
        {
            isChange = true;
            oldrolebuygift.SetActive(GameMgr.GamePlayer.oldrolebuygift);
        }
        if (GameMgr.GamePlayer.oldrolegift != oldrolegift.activeSelf)
        {
            isChange = true;
            oldrolegift.SetActive(GameMgr.GamePlayer.oldrolegift);
        }
        if (isChange)
        {
            // The reposition runs 0.1 s later through Helper.DelayExecute with this component as
            // host; repositionNow is also set for the grid's next update.
            Helper.DelayExecute(this, 0.1f, () =>
            {
                liBaoGrid.Reposition();
                liBaoGrid.repositionNow = true;
            });
        }
    }
    /// <summary>
    /// 检查每日礼包充值世界区服服务器通知处
    /// </summary>
    public static void CheckDayLibBao()
    {
        if (null == TalsaRiaPlayInfoScript.inst)
            return;
        if (DayLiBaoWin.libao.day != -1)
        {
            if (!inst.dayLiBaoBtn.gameObject.activeSelf)
                inst.dayLiBaoBtn.gameObject.SetActive(true);
            // Clearing the effect first means only day 0 leaves it on. Values below -1 keep the
            // button shown with the label unchanged.
            inst.dayLiBaoEff.SetActive(false);
            if (DayLiBaoWin.libao.day == 0)
            {
                inst.dayLiBaoLabel.text = DataMgr.GetString(5069);
                inst.dayLiBaoEff.SetActive(true);
            }
            else if (DayLiBaoWin.libao.day > 1)
            {
                inst.dayLiBaoLabel.text = DataMgr.GetString(5066, DayLiBaoWin.libao.day);
            }
            else if (DayLiBaoWin.libao.day == 1)
            {
                inst.dayLiBaoLabel.text = DataMgr.GetString(5065);
            }
        }
        else
        {
            if (TalsaRiaPlayInfoScript.inst.dayLiBaoBtn.gameObject.activeSelf)
                TalsaRiaPlayInfoScript.inst.dayLiBaoBtn.gameObject.SetActive(false);
        }

        TalsaRiaPlayInfoScript.inst.liBaoGrid.repositionNow = true;
    }
    void OnTouchMonthCardBtn()
    {
        MonthCardPanelScript.Create();
    }
    void OnTouchfeedbackBtn()
    {
        FeedbackScript.Create();
    }
    void OnTouchSevenDayBtn()
    {
        SvenDayPanelScript.Create();
    }

    void OnTouchFirstDayBtn()
    {
        FirstTopUpScript.Create();
    }

    void OnTouchzuhejiBtn()
    {
    }
    void OnTouchActiveBtn()
    {
        LoginActicveWindowsScript.Create();
    }
    void OnTouchQuickBtn()
    {
        //扫荡点击事件
        VipInfoWin.Create(true);
    }

    void OnTouchClearnLocalSaveZhiYin()
    {
        // Lua is reinitialised before all stored guide data is cleared.
        LuaMgr.InitLua();
        Helper.ClearAllZhiYinData();
    }
    /// <summary>
    /// The null checks let any of these references be unassigned. Hiding also calls
    /// Initialization.inst.OnClickUp when that instance exists; showing never calls it.
    /// </summary>
    void SetActiveBtnsShow(bool show)
    {
        if (null != activeObj)
        {
            activeObj.SetActive(show);
        }
        if (huodongObj != null)
        {
            huodongObj.SetActive(show);
        }
        if (galleryBtn != null)
        {
            galleryBtn.gameObject.SetActive(show);
        }
        if (rankBtn != null)
        {
            rankBtn.gameObject.SetActive(show);
        }
        if (checkinBtn != null)
        {
            checkinBtn.gameObject.SetActive(show);
        }
        if (Initialization.inst != null)
        {
            if (!show)
            {
                Initialization.inst.OnClickUp();
            }
        }
    }
    /// <summary>
    /// RefreshLvTiShi drives this with the openChatAntFirendLv gate.
    /// </summary>
    void RefreshChatAndFirend(bool show)
    {
        if (firendBtn != null)
        {
            firendBtn.gameObject.SetActive(show);
        }
        if (chatBtn != null)
        {
            chatBtn.gameObject.SetActive(show);
        }
    }
}

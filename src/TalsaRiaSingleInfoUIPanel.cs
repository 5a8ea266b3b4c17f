/*
 * Shows one guild-war participant in a Unity panel: portrait, level, name, title, total attack, a
 * hero formation, life markers, and a side section that depends on the display mode. GetShowType
 * picks the mode from the guild fight state and whether the player is self or ally. Create stores
 * the player and two JSON payloads before Start runs. Start wires the buttons and calls
 * RefreshInfo, which fills the title, buttons, player card and formation in that order.
 * RefreshInfo can be called again with new data; the formation object is then reused. During a
 * cooldown, the challenge handler counts down by writing into countInfo itself.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using System.IO;
using LitJson;

public class TalsaRiaSingleInfoUIPanel : MonoBehaviour
{
    public UIButton leftBtn;
    public UIButton rightBtn;
    public UIButton changeBtn;
    public UIButton challengeBtn;
    public UILabel titleStr;
    public UILabel battleTitleStr;
    public UILabel battleRewardStr;

    //个人Icon
    public UISprite pIcon;
    //个人等级
    public UILabel pLevel;
    public UILabel pName;
    public UISprite pTitle;
    public UILabel pFightValue;
    public UILabel pLevelInfo;

    /// <summary>
    /// Display modes. The first three are used while the guild war is in its ready state, and the
    /// two showBattle_ values are used in every other state. The mode drives the title, button
    /// visibility, layout side, side-panel content and challenge behaviour.
    /// </summary>
    public enum showUIType
    {
        showSelf,
        showAlly,
        showEnemy,
        showBattle_Ally,
        showBattle_Enemy,
    }

    public UIButton close;
    public UILabel lblTiShiString;

    //正行
    public GameObject zhengXing;

    //听风者的信息
    public GameObject selfInfo;

    public GameObject tagInfo;

    //加成值武将
    public UILabel addPowerNum;
    public UILabel addDafNum;
    public UILabel addAttNum;

    //加成的信息加成次数
    public UILabel addPowerCount;
    public UILabel addDafCount;
    public UILabel addAttCount;

    //加成使用的次数剩余
    public UILabel prepareInfoString;

    public GameObject battleInfo;
    public GameObject battleSelfInfo;

    //生命值的个数
    public UILabel UiLiveCountStr;

    public GameObject battleEnemyInfo;
    public UILabel battleTopStr;
    public UILabel battleBomStr;
    public UILabel battleFirstAttackName;
    public UILabel battleSecondAttackName;
    public UILabel battleFirstAttackSorce;
    public UILabel battleSecondAttackSorce;

    public UILabel rewardMoney;
    public UILabel rewardPower;
    public UILabel rewardDkp;
    //没人获得
    public UILabel wurenString;


    public UIGrid ScrollInfo;


    //最大的生命值
    public GameObject UI_Powers;

    //点击叉号关闭调用
    public event System.Action OnCloseDelegateEvent;
    /// <summary>
    /// Raised by the left button with this panel as argument, so a subscriber can swap in another
    /// player and call RefreshInfo on the same instance.
    /// </summary>
    public event System.Action<TalsaRiaSingleInfoUIPanel> OnFrontDelegateEvent;
    /// <summary>
    /// Raised by the right button, mirroring OnFrontDelegateEvent.
    /// </summary>
    public event System.Action<TalsaRiaSingleInfoUIPanel> OnBackDelegateEvent;

    /// <summary>
    /// Player whose card, formation and remaining heroes are shown; it is also the opponent passed
    /// to the formation screen when challenging.
    /// </summary>
    Player tagPlayer;

    /// <summary>
    /// Current mode; every Init method branches on it, so it must be set before RefreshInfo draws
    /// anything.
    /// </summary>
    showUIType showType;

    //    "ownsupport":88,   0：无鼓舞  其他 鼓舞值
    //"ishavecd":1,         0：无cd    1 :有cd
    //"isfighting":0,       0：无战斗  1：战斗中  
    //"havecdsecond":60     service 需要再用一次请求来替换第四个参数值
    JsonData countInfo;
    /// <summary>
    /// Per-player bonus data; InitLeftInfo reads its "addblood", "adddef" and "addattack" keys in
    /// the self and ally modes.
    /// </summary>
    JsonData showInfo;
    /// <summary>
    /// Anchor for the cooldown countdown. UpdataTime moves it forward only by whole seconds, so
    /// fractions carry over to the next tick.
    /// </summary>
    DateTime lastTime;
    /// <summary>
    /// 创建正行脚本
    /// </summary>
    TalsaRiaHerosFormationScript script;

    /// <summary>
    /// Life marker objects taken from UI_Powers' children in transform order; filled once by
    /// InitPowers and then only toggled.
    /// </summary>
    List<GameObject> powersList = new List<GameObject>();


    /// <summary>
    /// Instantiates the panel prefab and stores the data on it. Start runs later, so these fields
    /// are already set when the first RefreshInfo draws them.
    /// </summary>
    public static TalsaRiaSingleInfoUIPanel Create(Player p, showUIType showType, JsonData countInfo, JsonData showInfo)
    {
        TalsaRiaSingleInfoUIPanel script = TalsaRiaMgr.CreateWindow<TalsaRiaSingleInfoUIPanel>("UIs/gonghui/gongHuiBattle/SingleInfoUi/GongHuiZhanSingleInfoPanel");
        script.tagPlayer = p;
        script.showType = showType;
        script.showInfo = showInfo;
        script.countInfo = countInfo;
        return script;
    }

    /// <summary>
    /// 获取战斗数据的数据
    /// </summary>
    /// <param name="uid"></param>
    /// <param name="isAlly"></param>
    /// <returns></returns>
    public static showUIType GetShowType(int uid, bool isAlly)
    {
        // In the ready state the uid decides whether the card is the local player's own. In any
        // other state the uid is ignored and only isAlly counts, so the local player gets
        // showBattle_Ally when passed as an ally.
        if (GuildManager.GetInstance().guildfightstate == GuildManager.guildfightstateEnum.ready)
        {
            if (GameMgr.GamePlayer.UID == uid)
            {
                return showUIType.showSelf;
            }
            else
            {
                if (isAlly)
                {
                    return showUIType.showAlly;
                }
                else
                {
                    return showUIType.showEnemy;
                }
            }
        }
        else
        {
            if (isAlly)
            {
                return showUIType.showBattle_Ally;
            }
            else
            {
                return showUIType.showBattle_Enemy;
            }
        }
    }

    void InitPowers()
    {
        // Markers are collected once; a non-empty list means they are already known.
        if (powersList.Count != 0)
        {
            return;
        }
        //小公会战并且正在小公会战的情况，不显示剩余次数；
        if ((GameMgr.isSmallBattle && GuildManager.GetInstance().smallFightState == GuildManager.SmallFightStateEnum.battle))
        {
            this.UI_Powers.gameObject.SetActive(false);
            return;
        }

        for (int i = 0; i < this.UI_Powers.transform.childCount; i ++)
        {
            powersList.Add(this.UI_Powers.transform.GetChild(i).gameObject);
        }
    }

    /// <summary>
    /// Shows the last live markers counted from the end of the child list. For example, with 10
    /// children and live 3, indices 9, 8 and 7 are shown and 0 to 6 are hidden.
    /// </summary>
    void SetPower(int live)
    {
        // Clamped to 0..10 so the count matches the marker row; for example, 14 shows all 10.
        if (live > 10)
        {
            live = 10;
        }
        if (live < 0)
        {
            live = 0;
        }

        if (powersList.Count == 0)
        {
            InitPowers();
        }
        // i walks backward through the list while j counts up from 1, so a marker is visible when
        // its position from the end is at or below live.
        for (int i = powersList.Count - 1, j = 1; i >= 0; i--, j++)
        {
            powersList[i].SetActive(j <= live);
        }
    }

    /// <summary>
    /// Mirrors the layout for enemy (isLeft true) or own-side views. Only x is changed and each
    /// element keeps its y. The formation is rotated 180 degrees about Y on the own side so the
    /// heroes face the other way.
    /// </summary>
    void SetAttackInfoAndBtnAndZhengXingPos(bool isLeft)
    {
        if (isLeft)
        {
            challengeBtn.transform.localPosition = new Vector3(300, challengeBtn.transform.localPosition.y, 0);
            pFightValue.parent.transform.localPosition = new Vector3(70, pFightValue.parent.transform.localPosition.y, 0);
            zhengXing.transform.localPosition = new Vector3(471, zhengXing.transform.localPosition.y, 0);
            zhengXing.transform.localRotation = new Quaternion() { eulerAngles = new Vector3(0, 0, 0) };
        }
        else
        {
            challengeBtn.transform.localPosition = new Vector3(85, challengeBtn.transform.localPosition.y, 0);
            pFightValue.parent.transform.localPosition = new Vector3(300, pFightValue.parent.transform.localPosition.y, 0);
            zhengXing.transform.localPosition = new Vector3(-110, zhengXing.transform.localPosition.y, 0);
            zhengXing.transform.localRotation = new Quaternion() { eulerAngles = new Vector3(0, -180, 0) };
        }
    }

    void InitBtnAndAttackInfoAndZhenXingPos()
    {
        // Sets which of the two buttons is shown, their labels and tint, the hint label and the
        // layout side for the current mode.
        switch (showType)
        {
            case showUIType.showAlly:
                changeBtn.gameObject.SetActive(true);
                challengeBtn.gameObject.SetActive(false);
                SetAttackInfoAndBtnAndZhengXingPos(false);
                //显示UI的准备信息进攻页面的操作
                if ((int)countInfo["ownsupport"] == DataMgr.GetGuildWarGuWuCount())
                {
                    Helper.SetButtonBackGropuImageColor(changeBtn, Color.black);
                }
                else
                {
                    Helper.SetButtonBackGropuImageColor(changeBtn, Color.white);
                }
                lblTiShiString.gameObject.SetActive(false);
                break;
            case showUIType.showSelf:
                changeBtn.gameObject.SetActive(false);
                challengeBtn.gameObject.SetActive(true);
                challengeBtn.GetComponentInChildren<UILabel>().text = DataMgr.GetString(-2242);
                SetAttackInfoAndBtnAndZhengXingPos(false);
                lblTiShiString.gameObject.SetActive(false);
                break;
            case showUIType.showEnemy:
                changeBtn.gameObject.SetActive(false);
                challengeBtn.gameObject.SetActive(false);
                //显示UI的准备信息进攻页面的设置
                SetAttackInfoAndBtnAndZhengXingPos(true);
                lblTiShiString.gameObject.SetActive(false);
                break;
            // Enemy during battle: the challenge button stays visible, and this block only chooses
            // its label and tint. The button stays clickable when tinted black, so
            // OnHandleChallengeBtn checks each condition again on tap.
            case showUIType.showBattle_Enemy:
                changeBtn.gameObject.SetActive(false);
                challengeBtn.gameObject.SetActive(true);
                //根据该用户武将剩余个数来确定是否可以被攻击
                int userBattledHeroLive = Helper.GetBattledHerosLive(tagPlayer);
                //自己是有否是攻击方？
                bool isInAttackList = TalsaRiaGongHuiZhanScenceScript.SelfInAttackList();
                //自己是否已经全部死亡？
                bool isSelfAllDead = TalsaRiaGongHuiZhanScenceScript.SelfIsAllDead();

                // Remaining attempts come from smallfighttimes in a running small battle and from
                // ownfightstate otherwise. The value is formatted into the button label.
                int battleTimeCount = 0;
                //小公会战
                if (GameMgr.isSmallBattle && GuildManager.GetInstance().smallFightState == GuildManager.SmallFightStateEnum.battle)
                {
                    battleTimeCount = GuildManager.GetInstance().smallfighttimes;
                }
                else//非公会战
                {
                    battleTimeCount = GuildManager.GetInstance().ownfightstate;
                }

                // The hint label is shown only while the target reports isfighting == 1.
                bool isButtleing = (int)countInfo["isfighting"] == 1 ? true : false;
                lblTiShiString.text = DataMgr.GetString(154);
                lblTiShiString.gameObject.SetActive(isButtleing);
                // In any small battle only the attempt count decides the tint; hero lives,
                // attack-list membership, own death and the fighting flag are not considered here.
                if (GameMgr.isSmallBattle)
                {
                    if (battleTimeCount == 0)
                    {
                        challengeBtn.GetComponentInChildren<UILabel>().text = DataMgr.GetString(-2254);
                        Helper.SetButtonBackGropuImageColor(challengeBtn, Color.black);
                    }
                    else
                    {
                        challengeBtn.GetComponentInChildren<UILabel>().text = string.Format(DataMgr.GetString(-2268), battleTimeCount);
                        Helper.SetButtonBackGropuImageColor(challengeBtn, Color.white);
                    }
                }
                else if (userBattledHeroLive == 0 || (!isInAttackList) || isSelfAllDead || battleTimeCount == 0 || isButtleing)
                {
                    challengeBtn.GetComponentInChildren<UILabel>().text = DataMgr.GetString(-2254);
                    Helper.SetButtonBackGropuImageColor(challengeBtn, Color.black);
                }
                else
                {
                    challengeBtn.GetComponentInChildren<UILabel>().text = string.Format(DataMgr.GetString(-2268), battleTimeCount);
                    Helper.SetButtonBackGropuImageColor(challengeBtn, Color.white);
                }

                SetAttackInfoAndBtnAndZhengXingPos(true);
                break;
            case showUIType.showBattle_Ally:
                changeBtn.gameObject.SetActive(false);
                challengeBtn.gameObject.SetActive(false);
                lblTiShiString.gameObject.SetActive(false);
                SetAttackInfoAndBtnAndZhengXingPos(false);
                break;
            default:
                break;
        }
    }

    void InitTitle()
    {
        // The self, ally and battle-ally modes share one title string, and the two enemy modes
        // share another.
        switch (showType)
        {
            case showUIType.showAlly:
                this.titleStr.text = DataMgr.GetString(-2235);
                break;
            case showUIType.showSelf:
                this.titleStr.text = DataMgr.GetString(-2235);
                break;
            case showUIType.showEnemy:
                this.titleStr.text = DataMgr.GetString(-2234);
                break;
            case showUIType.showBattle_Ally:
                this.titleStr.text = DataMgr.GetString(-2235);
                break;
            case showUIType.showBattle_Enemy:
                this.titleStr.text = DataMgr.GetString(-2234);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Replaces the stored data and redraws everything. InitBtnAndAttackInfoAndZhenXingPos and
    /// InitLeftInfo read countInfo and showInfo, so both payloads must hold the keys that the given
    /// mode uses.
    /// </summary>
    public void RefreshInfo(Player p, showUIType showType, JsonData countInfo, JsonData showInfo)
    {
        this.tagPlayer = p;
        this.showType = showType;
        this.showInfo = showInfo;
        this.countInfo = countInfo;
        InitTitle();
        InitBtnAndAttackInfoAndZhenXingPos();
        InitPlayerInfo();
        InitZhengXingData();
    }

    /// <summary>
    /// Redraws with the stored data, for example after another panel has changed countInfo.
    /// </summary>
    public void RefreshInfo()
    {
        RefreshInfo(tagPlayer, showType, countInfo, showInfo);
    }

    // Use this for initialization
    void Start()
    {
        // The close event is raised before the panel is destroyed. Destroy takes effect at the end
        // of the frame, so the CancelInvoke after it still stops a running countdown.
        EventDelegate.Add(close.onClick, () =>
        {
            if (OnCloseDelegateEvent != null)
            {
                OnCloseDelegateEvent();
            }
            GameObject.Destroy(this.gameObject);
            this.CancelInvoke("UpdataTime");
        });
        EventDelegate.Add(challengeBtn.onClick, () => {
            OnHandleChallengeBtn();
        });
        EventDelegate.Add(leftBtn.onClick, () =>
        {
            OnHandleLeftBtn();
        });
        EventDelegate.Add(rightBtn.onClick, () =>
        {
            OnHandleRightBtn();
        });
        EventDelegate.Add(changeBtn.onClick, () =>
        {
            OnHandleChangeBtn();
        }
        );
        // The first draw happens here, after Create has set the fields.
        RefreshInfo(tagPlayer, showType, countInfo, showInfo);
    }

    void OnHandleChangeBtn()
    {
        // At the maximum support count a message is shown instead of opening the support panel;
        // the panel receives both payloads and this object.
        if ((int)this.countInfo["ownsupport"] == DataMgr.GetGuildWarGuWuCount())
        {
            Dialog.ShowBox(DataMgr.GetString(149));
            return;
        }
        TalsaRiaEncourageFightPanelScript.Create(gameObject, showInfo, countInfo);
    }

    void OnHandleLeftBtn()
    {
        if (OnFrontDelegateEvent != null)
        {
            OnFrontDelegateEvent(this);
        }
    }

    void OnHandleRightBtn()
    {
        if (OnBackDelegateEvent != null)
        {
            OnBackDelegateEvent(this);
        }
    }

    /// <summary>
    /// The method waits until at least one whole second has passed, then subtracts the whole
    /// seconds and moves the clock on by them, keeping the fraction for the next tick. For example,
    /// havecd 60 with 1.4 s elapsed stores 59 and carries 0.4 s. At zero
    /// or below it clears ishavecd and stops, so the next tap passes the cooldown check.
    /// </summary>
    void UpdataTime()
    {
        TimeSpan count = DateTime.Now - lastTime;
        // Ticks shorter than one whole second leave both the clock and the counter untouched.
        if ((int)count.TotalSeconds < 1) return;
        lastTime = lastTime.AddSeconds((int)count.TotalSeconds);
        int havecd = (int)countInfo["havecdsecond"];
        countInfo["havecdsecond"] = havecd - (int)count.TotalSeconds;
        // The check uses the fractional elapsed time. For example, havecd 2 with 1.4 s elapsed
        // stores 1 and keeps ticking, while havecd 1 with 1.4 s elapsed stores 0 and stops.
        if (havecd - count.TotalSeconds <= 0)
        {
            countInfo["ishavecd"] = 0;
            CancelInvoke("UpdataTime");
        }
    }

    //挑战
    void OnHandleChallengeBtn()
    {
        // Only the battle-enemy and self modes do anything on a challenge tap; every other mode
        // ignores it.
        switch (showType)
        {
            // The checks run in a fixed order and the first failure shows its message and returns:
            // target has no heroes, own heroes all dead, not in the attack list (small battle
            // only), no attempts left, target fighting, cooldown running.
            case showUIType.showBattle_Enemy:
                //根据该用户武将剩余个数来确定是否可以被攻击
                int userBattledHeroLive = Helper.GetBattledHerosLive(tagPlayer);
                if (userBattledHeroLive == 0)
                {
                    Dialog.ShowBox(DataMgr.GetString(-2253));
                    return;
                }
                else
                {
                    if (TalsaRiaGongHuiZhanScenceScript.SelfIsAllDead())
                    {
                        Dialog.ShowBox(DataMgr.GetString(-2253));
                        return;
                    }
                }

                //如果是小公会战并且小公会战是进行中的状态
                if ((GameMgr.isSmallBattle))
                {
                    if (!TalsaRiaGongHuiZhanScenceScript.SelfInAttackList())
                    {
                        Dialog.ShowBox(DataMgr.GetString(175));
                        return;
                    }
                }


                //小公会战的的时候要用一个不一样的判断；
                if (GameMgr.isSmallBattle && GuildManager.GetInstance().smallFightState == GuildManager.SmallFightStateEnum.battle)
                {
                    if (GuildManager.GetInstance().smallfighttimes == 0)
                    {
                        Dialog.ShowBox(DataMgr.GetString(155));
                        return;
                    }
                }
                else
                {
                    if (GuildManager.GetInstance().ownfightstate == 0)
                    {
                        Dialog.ShowBox(DataMgr.GetString(155));
                        return;
                    }
                }

                //正在作战中，武将站不能操作
                bool isfighting = (int)countInfo["isfighting"] == 1 ? true : false;
                // A target that is already fighting is skipped without any message, unlike the
                // other checks.
                if (isfighting)
                {
                    return;
                }

                //CD中，不能开始新的战斗
                bool isCDing = (int)countInfo["ishavecd"] != 0 ? true : false;
                // The countdown is started only if it is not already running, so repeated taps do
                // not stack timers. The message shows the seconds currently stored in
                // havecdsecond.
                if (isCDing)
                {
                    if (!IsInvoking("UpdataTime"))
                    {
                        lastTime = DateTime.Now;
                        InvokeRepeating("UpdataTime", 0, 1.0f);
                    }
                    //战斗CD时间
                    int useTime = (int)countInfo["havecdsecond"];
                    //转换为时间格式
                    string cdString = Helper.FormatSecondTimeToZhongWenStringWithSecond(useTime);
                    Dialog.ShowBox(string.Format(DataMgr.GetString(-2263), cdString));
                    return;
                }

                GameMgr.gameData.levelId = 10003;
                //如果是小公会战
                if (GameMgr.isSmallBattle && GuildManager.GetInstance().smallFightState == GuildManager.SmallFightStateEnum.battle)
                {
                    UiFormation.s_entryScene = UiFormation.entryScene.SmallGongZhan;
                    UiFormation.SetFormation(GameMgr.GamePlayer);
                } else
                {
                    UiFormation.s_entryScene = UiFormation.entryScene.GongHuiZhan;
                    UiFormation.SetFormation(GuildManager.GetInstance().GetGongHuiZhanLayout());
                }
                var modelObj = UiFormation.Create();
                UiFormation script = modelObj.GetComponent<UiFormation>();
                // The formation screen gets this panel's object and the target player as the
                // opponent.
                script.m_arenaObj = gameObject;
                script.m_enemyPlayer = this.tagPlayer;
                break;
            // For one's own card the button opens the defence formation editor. Saving forwards
            // the hero id to the scene script so the scene's own role display can refresh.
            case showUIType.showSelf:
                UiFormation.s_entryScene = UiFormation.entryScene.GongHuiZhanBuZhen_Defend;
                UiFormation.SetFormation(this.tagPlayer);
                GameObject modelObj2 = UiFormation.Create();//打开布阵
                UiFormation script2 = modelObj2.GetComponent<UiFormation>();
                script2.SaveCallBackEvent += (heroId) => { TalsaRiaGongHuiZhanScenceScript.RefreshSelfRoleInfo(heroId); };
                break;
            default:
                break;
        }
    }
    //绘制用户头像等信息
    void InitPlayerInfo()
    {
        // Head, level and name are written as the string forms of the player's numeric or text
        // fields. For sprites, the value is the sprite name.
        this.pIcon.spriteName = tagPlayer.HEADID.ToString();
        this.pLevel.text = tagPlayer.LV.ToString();
        this.pName.text = tagPlayer.NAME.ToString();
        // A title equal to DataMgr.invalidValue hides the title sprite instead of naming it.
        if (tagPlayer.TITLE != DataMgr.invalidValue)
        {
            this.pTitle.spriteName = tagPlayer.TITLE.ToString();
        }
        else
        {
            this.pTitle.gameObject.SetActive(false);
        }
        this.pFightValue.text = tagPlayer.TOTALATK.ToString();

        InitLeftInfo();
    }

    /// <summary>
    /// Fills the side section. The self and ally modes show bonus values, the plain enemy mode
    /// shows a fixed text, and the battle modes show the attack list with either attacker scores or
    /// rewards.
    /// </summary>
    void InitLeftInfo()
    {
        //作战值，加成值，心情次数
        int maxLive = 10;
        switch (showType)
        {
            case showUIType.showAlly:
                this.battleInfo.SetActive(false);
                this.tagInfo.SetActive(false);
                this.selfInfo.SetActive(true);
                // Here the divided value goes to DataMgr.GetString as its argument array, while
                // the count labels below pass it to string.Format.
                this.addPowerNum.text = string.Format(DataMgr.GetString(-2273, new object[] { (int)showInfo["addblood"] / maxLive }));
                this.addDafNum.text = string.Format(DataMgr.GetString(-2273, new object[] { (int)showInfo["adddef"] / maxLive }));
                this.addAttNum.text = string.Format(DataMgr.GetString(-2273, new object[] { (int)showInfo["addattack"] / maxLive }));

                this.addPowerCount.text = string.Format(DataMgr.GetString(-2239), (int)showInfo["addblood"] / maxLive);
                this.addDafCount.text = string.Format(DataMgr.GetString(-2239), (int)showInfo["adddef"] / maxLive);
                this.addAttCount.text = string.Format(DataMgr.GetString(-2239), (int)showInfo["addattack"] / maxLive);
                this.prepareInfoString.text = DataMgr.GetString(-2244);
                break;
            case showUIType.showSelf:
                this.battleInfo.SetActive(false);
                this.tagInfo.SetActive(false);
                this.selfInfo.SetActive(true);
                this.addPowerNum.text = string.Format(DataMgr.GetString(-2273, new object[] { (int)showInfo["addblood"] / maxLive }));
                this.addDafNum.text = string.Format(DataMgr.GetString(-2273, new object[] { (int)showInfo["adddef"] / maxLive }));
                this.addAttNum.text = string.Format(DataMgr.GetString(-2273, new object[] { (int)showInfo["addattack"] / maxLive }));

                this.addPowerCount.text = string.Format(DataMgr.GetString(-2239), (int)showInfo["addblood"] / maxLive);
                this.addDafCount.text = string.Format(DataMgr.GetString(-2239), (int)showInfo["adddef"] / maxLive);
                this.addAttCount.text = string.Format(DataMgr.GetString(-2239), (int)showInfo["addattack"] / maxLive);
                this.prepareInfoString.text = DataMgr.GetString(-2245);
                break;
            case showUIType.showEnemy:
                this.battleInfo.SetActive(false);
                this.tagInfo.SetActive(true);
                this.pLevelInfo.text = DataMgr.GetString(-2246);
                this.selfInfo.SetActive(false);
                break;
            case showUIType.showBattle_Ally:
                this.tagInfo.SetActive(false);
                this.selfInfo.SetActive(false);
                this.battleInfo.SetActive(true);
                this.battleSelfInfo.SetActive(true);
                this.battleEnemyInfo.SetActive(false);
                InitBattleLeftTitleString();
                InitBattleInfo(true);
                break;
            case showUIType.showBattle_Enemy:
                this.tagInfo.SetActive(false);
                this.selfInfo.SetActive(false);
                this.battleInfo.SetActive(true);
                this.battleSelfInfo.SetActive(false);
                this.battleEnemyInfo.SetActive(true);
                InitBattleLeftTitleString();
                InitBattleInfo(false);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// The battle-ally mode gets one pair of header strings and the battle-enemy mode the other.
    /// The empty-list text is set in both.
    /// </summary>
    void InitBattleLeftTitleString()
    {
        this.wurenString.text = DataMgr.GetString(-2251);
        //积分进攻
        if (showType == showUIType.showBattle_Ally)
        {
            this.battleTopStr.text = DataMgr.GetString(-2248);
            this.battleBomStr.text = DataMgr.GetString(-2247);

        }
        else//积分防守
        {
            this.battleTopStr.text = DataMgr.GetString(-2249);
            this.battleBomStr.text = DataMgr.GetString(-2250);
        }
    }

    void InitAttactList()
    {
        // Old rows are destroyed first so a refresh does not stack a second list.
        Helper.DestroyImmediateChildren(ScrollInfo.transform);
        // Each entry of "otherbeattackinfo" is an array holding a name, a support flag and a
        // number, in that order. An empty array shows the empty-list label.
        JsonData info = countInfo["otherbeattackinfo"];
        if (info != null && info.Count == 0)
        {
            wurenString.gameObject.SetActive(true);
        }
        else
        {
            wurenString.gameObject.SetActive(false);
        }
        for (int i = 0; i < info.Count; i++)
        {
            string name = (string)info[i][0];
            int isSupport = (int)info[i][1];
            int num = (int)info[i][2];
            //生成排行榜项
            TalsaRiaAttackInfoCell cell = TalsaRiaAttackInfoCell.Create(name, isSupport, num);
            // The grid is repositioned and the parent scroll view reset after each added row.
            ScrollInfo.AddChild(cell.transform);
            ScrollInfo.repositionNow = true;
            ScrollInfo.Reposition();
            UIScrollView scroll = ScrollInfo.GetComponentInParent<UIScrollView>();
            if (scroll != null)
            {
                scroll.ResetPosition();
            }
        }
    }

    /// <summary>
    /// isInitSelfInfo is true for the ally view, which shows the top two attackers and own
    /// remaining heroes. False is for the enemy view, which shows the coin, exp and guild coin
    /// rewards from "rewardid".
    /// </summary>
    void InitBattleInfo(bool isInitSelfInfo)
    {
        //生成排行榜
        InitAttactList();
        if (isInitSelfInfo)
        {
            battleFirstAttackSorce.text = ((int)(countInfo["otherattackscore1"])).ToString();
            battleFirstAttackName.text = (string)countInfo["otherattackname1"];
            // An empty attacker name is replaced by a placeholder string, and that row's score
            // container is hidden.
            if (battleFirstAttackName.text == string.Empty)
            {
                battleFirstAttackName.text = DataMgr.GetString(-2177);
                battleFirstAttackSorce.transform.parent.gameObject.SetActive(false);
            }

            battleSecondAttackSorce.text = ((int)(countInfo["otherattackscore2"])).ToString();
            battleSecondAttackName.text = (string)countInfo["otherattackname2"];
            if (battleSecondAttackName.text == string.Empty)
            {
                battleSecondAttackName.text = DataMgr.GetString(-2177);
                battleSecondAttackSorce.transform.parent.gameObject.SetActive(false);
            }

            this.UiLiveCountStr.text = string.Format(DataMgr.GetString(-2252), Helper.GetBattledHerosLive(tagPlayer));
        }
        else//战报中，根据自己进攻还是防守显示加成和奖励
        {
            JsonData rewardJd = countInfo["rewardid"];
            rewardMoney.text = ((int)rewardJd["gamecoin"]).ToString();
            rewardPower.text = ((int)rewardJd["addexp"]).ToString();
            rewardDkp.text = ((int)rewardJd["guildcoin"]).ToString();
        }
    }

    void InitZhengXingData()
    {
        // The formation faces right for the self and ally modes and left for both enemy modes.
        // This matches the layout side chosen in SetAttackInfoAndBtnAndZhengXingPos.
        bool isRight = false;
        if (showType != showUIType.showBattle_Enemy && showType != showUIType.showEnemy)
        {
            isRight = true;
        }
        int arc = Helper.GetBattledHerosLive(tagPlayer);
        // The life marker count equals the target's remaining battled heroes, clamped in SetPower.
        SetPower(arc);
        // Sets the global fight type before building the formation.
        GameMgr.s_fightType = FightType.GonghuiZhan;
        List<Hero> battledHeros = Helper.GetBattledHeros(tagPlayer);
        //如果阵型未创建则创建 否则重用
        if (script == null)
        {
            script = TalsaRiaHerosFormationScript.CreateGongHuiZhan(battledHeros, zhengXing, isRight);
        } else
        {
            script.InitHerosData(battledHeros);
        }
    }

    /// <summary>
    /// Hides both navigation buttons so OnFrontDelegateEvent and OnBackDelegateEvent can no longer
    /// be raised from this panel.
    /// </summary>
    public void CloseLeftAndRightBtn()
    {
        leftBtn.gameObject.SetActive(false);
        rightBtn.gameObject.SetActive(false);
    }
}

/*
 * Runs the ladder PVP window. Create checks a level gate, asks the "worldplayer" endpoint for the
 * player's own entry, and only then builds and fills the panel. Pressing match sends the request
 * again with type 2 and refills the self block. It also disables the match button and starts three
 * LadderPVPIconScript slots rolling for different lengths; the button comes back when the slot
 * with the longest time reports done. A one-second InvokeRepeating tick counts down stamina
 * recovery locally and raises worldpower, while holding a trigger shows a details panel that
 * refreshes every second. The static ins and needRefHero fields link server replies and later
 * re-enables back to the live panel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using UnityEngine;
using LitJson;

/// <summary>
/// Ladder PVP main panel; one instance is created by Create and tracked in ins.
/// </summary>
public class LadderPVPPanelScript : MonoBehaviour
{
    public UIButton piPeiBtn;
    public UIButton closeBtn;
    public UIButton paiHangBtn;
    public UIButton shopBtn;
    public UIButton defBtn;
    public UIButton guizheBtn;
    public UIButton histroyBtn;
    public UIButton shuomingBtn;
    public UILabel myName;
    public UILabel myRank;
    public UILabel myLv;
    public UILabel myScore;
    public UISprite myHeadIcon;
    public UILabel useCrystal;
    public UILabel myAttactValue;
    public UISprite crystalIcon;
    public UISprite moneyIcon;
    public UILabel rongyuNum;
    public UILabel needTime;
    public GameObject limitTimeObj;
    public UISprite worldRewardRedPoint;

    //三人的操作标签
    public LadderPVPIconScript Boss1;
    public LadderPVPIconScript Boss2;
    public LadderPVPIconScript Boss3;

    /// <summary>
    /// Roll durations for the three slots. Awake takes the largest as bossMaxTime, and only the
    /// slot reporting that exact time re-enables the match button.
    /// </summary>
    public float boss1Time = 3f;
    public float boss2Time = 5f;
    public float boss3Time = 7f;
    public float changeIconInterval = 0.1f;

    public UILabel CanAddLabel;
    public UILabel CanAddLabelTiShi;

    /// <summary>
    /// Largest of the three roll times, e.g. 3, 5 and 7 give 7; truncated to whole seconds, it is
    /// also the length of the score countdown in OpenForecastString.
    /// </summary>
    private float bossMaxTime;
    private int selfRank;

    public UILabel tiliLabel;
    public UIButton addTiLiBtn;
    public UIEventTrigger showTiLiPanelEevent;

   
    public GameObject showTiLiPanel;
    public UILabel[] panelTitleStr;
    public UILabel[] panelNumStr;

    /// <summary>
    /// Seconds until the next stamina point, seeded from the server's nexttimes and decremented
    /// locally by RefreshTotalRecoverTime.
    /// </summary>
    private int recoverTime;
    /// <summary>
    /// Seconds until stamina is full, seeded from fulltime; the recovery tick stops once it reaches
    /// 0.
    /// </summary>
    private int totalRecoverTime;

    /// <summary>
    /// Handle of the cooldown countdown started when the server answers with error 5591; ClosePanel
    /// stops it.
    /// </summary>
    private Coroutine timeCoroutine;

    /// <summary>
    /// Set to the newest panel once Create's request succeeds; ReqInfoFromServer uses it to start
    /// the cooldown on an open panel.
    /// </summary>
    public static LadderPVPPanelScript ins;

	/// <summary>
	/// If forecast entry 33 exists and its level is above the player's, shows the formatted gate
	/// message and stops. Otherwise the window is built only inside the success callback of the
	/// self-info request, so no panel exists when that request fails.
	/// </summary>
	public static void Create()
	{
        ForecastData forecastData = DataMgr.GetForecastDataInfoById(33);
        if (null != forecastData)
        {
            int unipSet = forecastData.lv;
            if (unipSet > GameMgr.GamePlayer.LV)
            {
                string tip_unip = string.Format(DataMgr.GetString(-2024), unipSet);
                Dialog.ShowBox(tip_unip);
                return;
            }
        }
		ReqInfoFromServer(true,jsd => 
        {
            LadderPVPPanelScript x = TalsaRiaMgr.CreateWindow<LadderPVPPanelScript>("UIs/ZhanChang/Prefabs/LadderPVP");
            x.InitSelfInfo(jsd);
            ins = x;
            // Makes later re-enables of this panel reroll opponents in OnEnable; the first enable
            // is skipped through isNewCreate.
            needRefHero = true;
        });
	}
    /// <summary>
    /// Fills the four stamina-panel captions from string ids 5705–5708. A missing array, or one
    /// with fewer than four labels, leaves every caption untouched.
    /// </summary>
    private void InitPanelTitleStr()
    {
        if (panelTitleStr == null)
        {
            return;
        }
        if (panelTitleStr.Length < 4)
        {
            return;
        } 
        panelTitleStr[0].text = DataMgr.GetString(5705);
        panelTitleStr[1].text = DataMgr.GetString(5706);
        panelTitleStr[2].text = DataMgr.GetString(5707);
        panelTitleStr[3].text = DataMgr.GetString(5708);
    }

    private Coroutine runTimeCo;
    private Coroutine StartTime(int benginTime)
    {
        return StartCoroutine(RunTime(benginTime));
    }

    /// <summary>
    /// Cooldown countdown: disables the match button, shows limitTimeObj and rewrites needTime once
    /// per second. For example, a start of 3 shows 3, 2, 1 and ends after three seconds, then
    /// re-enables the button and clears timeCoroutine. A start of 0 ends at once.
    /// </summary>
    private IEnumerator RunTime(int benginTime)
    {
        int cout = benginTime;
        SetPiPeiBtnEnable(false); 

        limitTimeObj.SetActive(true);
        while (true)
        {
            if (cout==0)
            {
                break;
            }
            if (gameObject==null)
            {
                break;
            } 
            needTime.text = string.Format(DataMgr.GetString(5591),cout);
            yield return new WaitForSeconds(1f);
            cout--;
        }
        if (gameObject != null)
        {
            limitTimeObj.SetActive(false);
            SetPiPeiBtnEnable(true);
            timeCoroutine = null;
        }
    }

	/// <summary>
	/// Sends "worldplayer" with type 1 for the self-only request and type 2 for matching. Only
	/// error 0 reaches callBack. Error 5591 reads needsecond and starts the cooldown on ins if a
	/// panel exists; any other code is shown as its string in a dialog.
	/// </summary>
	private static void ReqInfoFromServer(bool isOnlySelf,Action<JsonData> callBack)
	{
        JsonData jd = Helper.GetNewJsonWithPlayerId();
        jd["type"] = isOnlySelf ? 1 : 2;
        Message.Send("worldplayer", jd, (jsd) => 
        {
            var error = (int)jsd["error"];
            if (0 == error)
            {
                callBack(jsd);
            }
            else if (5591 == error)
            {
                int needSecond = (int)jsd["needsecond"];
                if (ins != null)
                {
                    ins.timeCoroutine = ins.StartTime(needSecond);
                }
            }
            else
            {
                Dialog.ShowBox(DataMgr.GetString(error));
            }
        });	
	}

    /// <summary>
    /// Stops each coroutine handle the panel holds (the three slot rolls, the cooldown and the
    /// score countdown) and clears it before destroying the object.
    /// </summary>
    private void ClosePanel()
    {
        if (null != Boss1.ChangeIconObj)
        {
            StopCoroutine(Boss1.ChangeIconObj);
            Boss1.ChangeIconObj = null;
        }

        if (null != Boss2.ChangeIconObj)
        {
            StopCoroutine(Boss2.ChangeIconObj);
            Boss2.ChangeIconObj = null;
        }

        if (null != Boss3.ChangeIconObj)
        {
            StopCoroutine(Boss3.ChangeIconObj);
            Boss3.ChangeIconObj = null;
        }

        if (null != timeCoroutine)
        {
            StopCoroutine(timeCoroutine);
            timeCoroutine = null;
        }

        if (null != runTimeCo)
        {
            StopCoroutine(runTimeCo);
            runTimeCo = null;
        }

        Destroy(gameObject);
    }

    #region  控件点击回调
    private void OnTouchCloseBtn()
    {
        ClosePanel();
    }

    /// <summary>
    /// Matching request. The reply's worldplayer list may arrive as a JSON string and is then
    /// parsed; opponents come from indices 0–2, while InitSelfInfo reads the player from the last
    /// entry. The button is disabled and the score countdown starts before the three rolls begin,
    /// and AnimOverEvent turns the button back on.
    /// </summary>
    private void OnTouchPiPeiBtn()
    {
        ReqInfoFromServer(false, info =>
        {
            if (!info.ContainsKey("worldplayer"))
                return;

            JsonData worldPlayers = info["worldplayer"];
            if (worldPlayers.IsString)
                worldPlayers = JsonMapper.ToObject(worldPlayers.ToString());
            
            InitSelfInfo(info);
            SetPiPeiBtnEnable(false);
            OpenForecastString();

            Boss1.RunRandAnim(boss1Time, worldPlayers[0], changeIconInterval);
            Boss2.RunRandAnim(boss2Time, worldPlayers[1], changeIconInterval);
            Boss3.RunRandAnim(boss3Time, worldPlayers[2], changeIconInterval);
        });
    }


    /// <summary>
    /// Fills the self block from the last worldplayer entry, e.g. a four-entry list uses index 3.
    /// It also stores worldpower and both recovery timers, and starts the one-second recovery tick
    /// only when fulltime is positive and the tick is not already running, so repeated calls do not
    /// stack it. If worldplayer is absent it returns before touching anything.
    /// </summary>
    private void InitSelfInfo(JsonData info)
    {
        if (!info.ContainsKey("worldplayer"))
            return;

        JsonData worldPlayers = info["worldplayer"];
        if (worldPlayers.IsString)
            worldPlayers = JsonMapper.ToObject(worldPlayers.ToString());

        JsonData selfInfo = worldPlayers[worldPlayers.Count - 1];
        myName.text = (string)selfInfo["name"];
        selfRank = (int)selfInfo["rank"];
        myRank.text = string.Format(DataMgr.GetString(5582), selfRank);
        myLv.text = string.Format(DataMgr.GetString(-2029), (int)selfInfo["lv"]);
        int allpvpscre = (int)selfInfo["allpvpscore"];
        myScore.text =  string.Format(DataMgr.GetString(5583), allpvpscre);
        myHeadIcon.spriteName = ((int)selfInfo["headid"]).ToString();
        
        RefreshCoin();

        //猎豆体力信息显示
        GameMgr.GamePlayer.worldpower = (int)info["worldpower"];

        recoverTime = (int)info["nexttimes"];
        totalRecoverTime = (int)info["fulltime"];
        if ((totalRecoverTime > 0) && !IsInvoking("RefreshTotalRecoverTime"))
        {
            InvokeRepeating("RefreshTotalRecoverTime", 1f, 1f);
        }
    }

    /// <summary>
    /// Shows the held count of item 69975. It is called after self info, when the reward window
    /// closes and when the shop closes.
    /// </summary>
    private void RefreshCoin()
    { 
       rongyuNum.text = GameMgr.GamePlayer.GetItemNum(69975).ToString();
    }

    #endregion

    #region unity callback
	// Use this for initialization
	void Awake () {
        // bossMaxTime has to be set before any roll finishes, because AnimOverEvent compares
        // against it.
        bossMaxTime = Math.Max(boss1Time, boss2Time);
        bossMaxTime = Math.Max(bossMaxTime, boss3Time);

        // All three slots share one finish handler and one touch handler, which tell them apart
        // only by the time or ids passed in.
        Boss1.animOverEvent = AnimOverEvent;
        Boss2.animOverEvent = AnimOverEvent;
        Boss3.animOverEvent = AnimOverEvent;
		
        Boss1.touchEvent = HandleTouchOtherHeroBtn;
        Boss2.touchEvent = HandleTouchOtherHeroBtn;
        Boss3.touchEvent = HandleTouchOtherHeroBtn;

        EventDelegate.Add(closeBtn.onClick,     ()=> OnTouchCloseBtn());
        EventDelegate.Add(piPeiBtn.onClick,     ()=> OnTouchPiPeiBtn());
        EventDelegate.Add(defBtn.onClick,       ()=> OnTouchdefBtn());
        EventDelegate.Add(paiHangBtn.onClick,   ()=> OnTouchpaiHangBtn());
        EventDelegate.Add(histroyBtn.onClick,   ()=> OnTouchHistroyBtn());
        EventDelegate.Add(guizheBtn.onClick,    ()=> OnTouchGuizheBtn());
        EventDelegate.Add(shuomingBtn.onClick,  ()=> OnTouchshuomingBtn());
        EventDelegate.Add(shopBtn.onClick,      ()=> OnTouchshopBtn());
        EventDelegate.Add(addTiLiBtn.onClick, OnTouchaddTiLiBtn);
        // The stamina details panel is visible only while the trigger is held down: press shows it
        // and release hides it.
        EventDelegate.Add(showTiLiPanelEevent.onPress, OnTouchshowTiLiPanel);
        EventDelegate.Add(showTiLiPanelEevent.onRelease, OnReleaseshowTiLiPanel);
	}
    /// <summary>
    /// Shows and fills the panel at once, then refreshes it every second while it is held; the
    /// IsInvoking check keeps a second repeating call from starting.
    /// </summary>
    private void OnTouchshowTiLiPanel()
    {

        showTiLiPanel.SetActive(true);
        RefreshTiLiPanel();
        if (!IsInvoking("RefreshTiLiPanel"))
        {
            InvokeRepeating("RefreshTiLiPanel", 1f, 1f);
        }
    }

    private void OnReleaseshowTiLiPanel()
    {
        showTiLiPanel.SetActive(false);
        CancelInvoke("RefreshTiLiPanel");
    }

    /// <summary>
    /// Row 0 shows string -2087 when recoverTime is 0 and the time to the next point otherwise. Row
    /// 2 is recoverLadderPower minutes converted to seconds, e.g. 30 gives 1800. Row 3 is the local
    /// time of day in seconds since midnight, e.g. 13:05:09 gives 47109.
    /// </summary>
    private void RefreshTiLiPanel()
    {
        panelNumStr[0].text = (recoverTime == 0 ? DataMgr.GetString(-2087) : Helper.FormatSecondTimeToString(recoverTime));
        panelNumStr[1].text = Helper.FormatSecondTimeToString(totalRecoverTime);
        panelNumStr[2].text = Helper.FormatSecondTimeToString(DataMgr.data_mainCondition.recoverLadderPower * 60);
        
        DateTime now = System.DateTime.Now;
        int nowSecond = (now.Hour * 3600 + now.Minute * 60 + now.Second);
        panelNumStr[3].text = Helper.FormatSecondTimeToString(nowSecond);
    }

    /// <summary>
    /// The price grows with earlier purchases: buyLadderPower times (worldpowertimes + 1), e.g. 20
    /// with two earlier buys gives 60. Confirming sends "worldbuypower"; on success the main icon
    /// data is updated from the reply before the stamina label is redrawn.
    /// </summary>
    private void OnTouchaddTiLiBtn()
    {
        int need = DataMgr.data_mainCondition.buyLadderPower * (GameMgr.GamePlayer.worldpowertimes + 1);
        TalsaRiaShopRefeshScript.Create(TalsaRiaShopRefeshScript.ShowType.BuyWorldPower, need.ToString()).OnClickSureDelegateEvent += sc =>
        {
            var jd = Helper.GetNewJsonWithPlayerId();

            Message.Send("worldbuypower", jd, (jsd) =>
            {
                int error = (int)jsd["error"];
                if (0 == error)
                {
                    TalsaRiaMainIconscripts.UpdateMainIconsDatas(jsd);
                    RefreshWorldTiLi();
                }
                else
                {
                    Dialog.ShowBox(DataMgr.GetString(error));
                }

            });
        };
    } 

    /// <summary>
    /// Public, so other code can redraw stamina. The label shows worldpower against 50. Both labels
    /// are optional, and the hint text is rewritten only while its label is visible.
    /// </summary>
    public void RefreshWorldTiLi()
    {
        if (null != tiliLabel)
        {
            tiliLabel.text = string.Format(DataMgr.GetString(-2045), GameMgr.GamePlayer.worldpower, 50);
        }

        if (CanAddLabelTiShi != null)
        {
            if (CanAddLabelTiShi.gameObject.activeSelf)
            {
                CanAddLabelTiShi.text = DataMgr.GetString(5703);
            }
        }
    }


    /// <summary>
    /// The first enable after creation is skipped because Create fills the panel itself. Later
    /// enables reroll opponents while needRefHero is true, and every one of them redraws stamina.
    /// </summary>
    void OnEnable()
    {
        //判断是否上次战斗过后 重新刷新英雄信息
        if (isNewCreate)
        {
            isNewCreate = false;
            return;
        }
        if (needRefHero)
        {
            OnTouchPiPeiBtn();
        }

        RefreshWorldTiLi();
    }

    #endregion

    private void SetPiPeiBtnEnable(bool show)
    {
        SetBtnEnable(piPeiBtn, show);
    }

    /// <summary>
    /// Disables clicks through the BoxCollider rather than the UIButton, so the button must carry a
    /// BoxCollider. The background is tinted black when off and white when on.
    /// </summary>
    private void SetBtnEnable(UIButton btn, bool show)
    {
        btn.GetComponent<BoxCollider>().enabled = show;
        if (show)
        {
            Helper.SetButtonBackGropuImageWhiteColor(btn);
        }
        else
        {
            Helper.SetButtonBackGropuImageBlackColor(btn);
        }
    }

    //动画完成时调用
    private void AnimOverEvent(float time)
    {
        // Uses exact float equality, so only the slot that ran for bossMaxTime re-enables
        // matching; with 3/5/7 that is the 7-second slot. If two slots share the maximum, each of
        // them enables the button.
        if (bossMaxTime==time)
        {
            SetPiPeiBtnEnable(true); 
        }
    }

    #region 对手英雄按钮回调

    /// <summary>
    /// Refuses when worldpower is below perChallenge. Otherwise it fetches the opponent with
    /// "findpvpplayer", builds a Player from the reply and opens its formation view. Pressing
    /// attack there records the uid and opens the battle formation, with this panel as m_arenaObj
    /// and the fetched player as the enemy, then destroys the view.
    /// </summary>
    void HandleTouchOtherHeroBtn(int uid,int zoneid,int rank,int avalue)
    {  
        if (GameMgr.GamePlayer.worldpower < DataMgr.data_mainCondition.perChallenge)
        {
            Dialog.ShowBox(DataMgr.GetString(5709));
            return;
        }
        JsonData jd = Helper.GetNewJsonWithPlayerId();
        jd["otheruid"] = uid;
        jd["otherzone"] = zoneid;
        Message.Send("findpvpplayer", jd, (jsd) =>
        {
            int error = (int)jsd["error"];
            if (0 == error)
            {
                Player newPlayer = new Player();
                newPlayer.InitPlayerData(jsd);
                TalsaRiaSeeFormationScriopt tmp = TalsaRiaSeeFormationScriopt.CreateTianTiPvpChaKan(newPlayer, avalue, rank);
                tmp.TouchAttackBtnEvent += (TalsaRiaSeeFormationScriopt obj) =>
                    {
                        GameMgr.s_fightEggPlayerUID = uid;
                        GameObject go =  UiFormation.CreateTianTiPvp(uid,zoneid);
                        UiFormation uif =  go.GetComponent<UiFormation>();
                        uif.m_arenaObj = gameObject;
                        uif.m_enemyPlayer = newPlayer;
                        UiFormation.s_entryScene = UiFormation.entryScene.TianTiPvp;
                        Destroy(obj.gameObject);

                    };
            }
            else
            {
                Dialog.ShowBox(DataMgr.GetString(error));
            }
        });
    }


    #endregion

    #region 控件点击回调
    /// <summary>
    /// Edits the player's own defence. It asks "showplayerinfor" with uid and otheruid both set to
    /// the player, loads the reply into a new Player for UiFormation.SetFormation, then opens the
    /// formation at this panel's UIPanel depth. The body is a new JsonData rather than one from
    /// Helper.GetNewJsonWithPlayerId.
    /// </summary>
    private void OnTouchdefBtn()
    {
        JsonData json = new JsonData();
        json["uid"]      = GameMgr.GamePlayer.UID;
        json["otheruid"] = GameMgr.GamePlayer.UID;
        json["type"]     = (int)1;
        Message.Send("showplayerinfor",
                                       json,
                                      (jd) => 
                                      {
                                            int error = (int)jd["error"];
                                            if (error == 0)
                                            {
                                                //更新玩家阵型信息
                                                Player myslef = new Player();
                                                myslef.InitPlayerData(jd);
                                                UiFormation.SetFormation(myslef);

                                                //打开天梯pvp阵型界面
                                                UiFormation.s_entryScene = UiFormation.entryScene.ARENA_Defend;

                                                int depth = gameObject.GetComponent<UIPanel>().depth;
                                                UiFormation uif = UiFormation.Create(depth).GetComponent<UiFormation>();
                                            }
                                            else 
                                            {
                                                Dialog.ShowBox(DataMgr.GetString(error));
                                            }
                                      });
    }

    private void OnTouchpaiHangBtn()
    {
        TalsaRiaArenaRankDialog.CreateTianTiPvp();
    }

    private void OnTouchHistroyBtn()
    {
        TalsaRiaArenaRecordScript.CreateTianTiPk();
    }

    /// <summary>
    /// Opens the reward window; its close callback redraws the item count and the red point, since
    /// claiming a reward can change both.
    /// </summary>
    private void OnTouchGuizheBtn()
    {
        LadderPVPrewardScript.Create(() => 
        {
            //刷新奖励金额
            RefreshCoin(); 
            //刷新那个按钮
            RefreshWorldRewardRedPoint(); 
        });
    }

    /// <summary>
    /// The countdown label and the hint label are always shown one at a time.
    /// </summary>
    private void SetCanAddLabelOpen(bool show)
    {
        CanAddLabel.gameObject.SetActive(show);
        CanAddLabelTiShi.gameObject.SetActive(!show);
    }
    //显示积分增加
    private void OpenForecastString()
    { 
        SetCanAddLabelOpen(true);
        runTimeCo= StartCoroutine(StartRunBossMaxTime((int)bossMaxTime));
    }

    /// <summary>
    /// Counts down from the truncated bossMaxTime, e.g. 7 shows 7 down to 1 over seven seconds. It
    /// then swaps back to the hint label and clears runTimeCo.
    /// </summary>
    private IEnumerator StartRunBossMaxTime(int time)
    {
        while (time > 0)
        {
            CanAddLabel.text = string.Format(DataMgr.GetString(5595), time);
            yield return new WaitForSeconds(1f);
            time--;
        }

        SetCanAddLabelOpen(false);
        CanAddLabelTiShi.text = DataMgr.GetString(5703);
        runTimeCo = null;
    }

    private void OnTouchshuomingBtn()
    {
        TalsaRiaGongHuiSomeStateScript.Create(TalsaRiaGongHuiSomeStateScript.StateType.tianTiPvp);
    }

    /// <summary>
    /// Sets the shop type before opening the shop. The close hook is attached after a 0.8 s delay,
    /// and only if UiShopScript.Inst exists by then; removing it before adding keeps a single
    /// subscription.
    /// </summary>
    private void OnTouchshopBtn()
    {
        GameMgr.GameShop = ShopType.TianTiPvpShop;
        UiShopScript.CreateNetWork(true);
        Helper.DelayExecute(this, 0.8f, () =>
        {
            if (UiShopScript.Inst != null)
            {
                UiShopScript.Inst.CloseEvent-= CloseRefreshCoin;
                UiShopScript.Inst.CloseEvent += CloseRefreshCoin;
            }
        });
    }

    private void CloseRefreshCoin()
    {
        RefreshCoin(); 
    }
    #endregion

    /// <summary>
    /// Puts the panel in its idle state: hint label showing, captions set, stamina panel hidden,
    /// and stamina and red point drawn.
    /// </summary>
    void Start()
    {

        SetCanAddLabelOpen(false);
        CanAddLabelTiShi.text = DataMgr.GetString(5703);

        InitPanelTitleStr();

        if (showTiLiPanel!=null)
        {
            showTiLiPanel.SetActive(false);
        }

        RefreshWorldTiLi();

        //得奖励红点
        RefreshWorldRewardRedPoint();
    }

    /// <summary>
    /// The red point follows Initialization.inst's reward state and is left unchanged when either
    /// the sprite or the instance is missing.
    /// </summary>
    private void RefreshWorldRewardRedPoint()
    {

        if (worldRewardRedPoint != null)
        {
            if (Initialization.inst != null)
            {
                worldRewardRedPoint.gameObject.SetActive(Initialization.inst.GetWorldRewardState());
            }
        }
    }

    /// <summary>
    /// One-second tick started by InitSelfInfo. It stops and zeroes both timers once the full time
    /// has run out or worldpower is at least 50. Otherwise it decrements both; when recoverTime
    /// reaches 0 it adds one worldpower and resets the timer to recoverLadderPower*60. For example,
    /// recoverTime 1 becomes 0, power rises by one, and with 5 minutes the timer restarts at 300.
    /// </summary>
    private void RefreshTotalRecoverTime()
    {
        if (totalRecoverTime <= 0)
        {
            totalRecoverTime = 0;
            recoverTime = 0;
            CancelInvoke("RefreshTotalRecoverTime");
            return;
        }

        if (GameMgr.GamePlayer.worldpower >= 50)
        {
            totalRecoverTime = 0;
            recoverTime = 0;
            CancelInvoke("RefreshTotalRecoverTime");
            return;
        }

        totalRecoverTime--;
        recoverTime--;
        if (recoverTime <= 0)
        {
            GameMgr.GamePlayer.worldpower++;
            RefreshWorldTiLi();
            recoverTime = DataMgr.data_mainCondition.recoverLadderPower * 60;
        }
    }

    //天梯界面的标致 当外部刷新阵型时 不刷新英雄数据
    public static bool needRefHero = true;
    /// <summary>
    /// True until the first OnEnable, which it makes return early.
    /// </summary>
    private bool isNewCreate = true;
}

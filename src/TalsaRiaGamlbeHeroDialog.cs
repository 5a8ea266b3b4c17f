/*
 * Runs an altar draw dialog. It plays an opening chain of tweens and shows prices and free-draw
 * countdowns. It sends a "usereward" request for the chosen draw, then hands the reply to a reward
 * container once the altar animation finishes. Several fields carry state between these steps: jsd
 * holds the reply to show; selectType and GambelId record which draw was asked for; and the
 * free-time counters come from an "altarask" reply and are ticked down each second. After each
 * shown result, jsd is cleared and "altarask" is sent again, so the counters start from server
 * values.
 */
using LitJson;
using System.Collections.Generic;
using UnityEngine;

public class TalsaRiaGamlbeHeroDialog : MonoBehaviour
{
    public UILabel tishiString;
    public UIButton goldOnceBtn;
    public UIButton goldContinuousBtn;
    public UIButton previewBtn;
    public UIButton goldPreviewBtn;
    public UIButton jewelOnceBtn;
    public UIButton jewelContinuousBtn;
    public UILabel needGamlbeNum;
    public UILabel freeGoldTime;
    public UILabel freeJewelTime;
    public UILabel goldOnceNum;
    public UILabel goldContinuousNum;
    public UILabel jewelOnceNum;
    public UILabel jewelContinuousNum;
    public GameObject boomPanel;
    public GameObject dialogMain;
    public GameObject notifyBg;
    /// <summary>
    /// Index 0 marks the gold free draw and index 1 the crystal free draw, as set in
    /// RefreshRedPoints.
    /// </summary>
    public GameObject[] redpoints;


    private List<UiFormation.gridMgr> m_rewardList = new List<UiFormation.gridMgr>();
    /// <summary>
    /// Cleared before each draw request and filled from the reply in OnJiTanAnimationOver.
    /// </summary>
    private List<UiFormation.gridMgr> ten_rewardlist = new List<UiFormation.gridMgr>();

    /// <summary>
    /// Seconds until the crystal free draw; 0 means the free draw is available now.
    /// </summary>
    private int crystalSeconds;
    /// <summary>
    /// Seconds until the next gold free draw; it only leads to a free draw while freeCount is above
    /// zero.
    /// </summary>
    private int goldFreeSecond;
    private int freeCount;
    /// <summary>
    /// Set in OnDestroy so that tween-end callbacks arriving afterwards do not continue the show
    /// chain.
    /// </summary>
    private bool isDestroy;
    private int crystalCount;
    /// <summary>
    /// Sent as "id" in the usereward request and passed on to the reward container.
    /// </summary>
    private int GambelId;
    /// <summary>
    /// Holds the data to display after the animation; null means there is nothing to show, which
    /// makes OnJiTanAnimationOver return early.
    /// </summary>
    private JsonData jsd;

    /// <summary>
    /// The four single-draw kinds lead to a single-reward display; the two continuous kinds lead to
    /// a multi-reward display.
    /// </summary>
    private enum ReqHeroUseType
    {
        goldOnceType,
        goldContinuousType,
        jewelOnceType,
        jewelContinuousType,
        goldOnceHeiShiType,
        jewelOnceHeiShiType
    };

    private ReqHeroUseType selectType;

    /// <summary>
    /// Optional. When set, Start uses it for the initial counters, and OnJiTanAnimationOver reads
    /// rewards from it if the reply yielded none.
    /// </summary>
    private JsonData showJsd;
    private bool mustDrop;

    public event CallbackUpdata CallbackUpdataEvent;         

    public delegate void CallbackUpdata(string fromatMoney);

    public event StartShowOver StartShowOverEvent;

    public delegate void StartShowOver();

    /// <summary>
    /// Start reads jsd and showJsd, so both fields are assigned here before Start runs on the new
    /// window.
    /// </summary>
    public static TalsaRiaGamlbeHeroDialog CreateOnEnterDiaoXiang(JsonData jsd, JsonData showJsd)
    {
        TalsaRiaGamlbeHeroDialog dialog = TalsaRiaMgr.CreateWindow<TalsaRiaGamlbeHeroDialog>("UIs/gamble/Prefabs/GamebleDialog");
        dialog.jsd = jsd;
        dialog.showJsd = showJsd;
        return dialog;
    }

    public static TalsaRiaGamlbeHeroDialog Create(JsonData jsd)
    {
        TalsaRiaGamlbeHeroDialog dialog = TalsaRiaMgr.CreateWindow<TalsaRiaGamlbeHeroDialog>("UIs/gamble/Prefabs/GamebleDialog");
        dialog.jsd = jsd;
        return dialog;
    }

    /// <summary>
    /// Registers the click handlers and puts the panels in their starting pose. It then loads
    /// counters, starts the bomb tween and begins the one-second tick.
    /// </summary>
    void Start()
    {
        GameMgr.SetAlreadyOpenUi(1);
        EventDelegate.Add(previewBtn.onClick, OnTouchPreviewBtn);
        EventDelegate.Add(goldPreviewBtn.onClick, OnTouchGoldPreviewBtn);

        if (GameMgr.EveryDayOpenUi == OpenUI.altar || GameMgr.EveryDayOpenUi == OpenUI.altar_goback)
        {
            gameObject.AddComponent<TalsaRiaActivityFreshScript>();
        }
        isDestroy = false;
        // Hides the notice at scale zero and parks the main panel at y -700. The finished handler
        // below compares against this same point, so a tween that ends back here does not raise
        // StartShowOverEvent.
        notifyBg.transform.localScale = Vector3.zero;
        dialogMain.transform.localPosition = new Vector3(0, -700, 0);
        EventDelegate.Add(goldOnceBtn.onClick, OnTouchGoldOnceBtn);
        EventDelegate.Add(goldContinuousBtn.onClick, OnTouchGoldContinuousBtn);
        EventDelegate.Add(jewelOnceBtn.onClick, OnTouchJewelOnceBtn);
        EventDelegate.Add(jewelContinuousBtn.onClick, OnTouchJewelContinuousBtn);

        if (showJsd != null)
            RefreshHeroAltaraskInfo(showJsd);
        else
            RefreshHeroAltaraskInfo(jsd);
        ShowBomImage();
        // Ticks immediately, then once per second, until CancelInvoke in OnDestroy.
        InvokeRepeating("UpdateFreeTime", 0, 1);

        dialogMain.GetComponent<TweenPosition>().AddOnFinished(delegate
        {
            if (dialogMain.transform.localPosition != new Vector3(0, -700, 0) && StartShowOverEvent != null)
                StartShowOverEvent();
        });
        Initialization.DestroyHongDian();

        // The first-draw title appears until LocalData records a crystal draw that actually cost
        // crystal; ReqHeroGamble saves that flag.
        if (!LocalData.LoadJidanChouTimes())
        {
            FristChouTitleScript.Create(gameObject);
        }
        RefreshRedPoints();
    }

    /// <summary>
    /// Decrements before redrawing, so the labels show the new values. If goldFreeSecond was 1, it
    /// becomes 0, the label switches to free and no event is raised on that tick.
    /// </summary>
    private void UpdateFreeTime()
    {
        SubFreeTime();
        RefreshFreeTime();
        if (CallbackUpdataEvent != null && goldFreeSecond > 0)
        {
            CallbackUpdataEvent(goldOnceNum.text);
        }
    }


    /// <summary>
    /// Stops the tick and then sets the outside tips from the counters. For example, crystalSeconds
    /// 0 with goldFreeSecond 30 turns the tip on. If neither timer is at zero, the tip is off.
    /// </summary>
    void OnDestroy()
    {
        CancelInvoke();
        isDestroy = true;
        HideDialogMain();
        GameObject setFirstPerson = GameObject.Find("Main Camera");
        if (setFirstPerson != null)
            setFirstPerson.gameObject.SendMessage("HeroGambleClose");
        GameMgr.GamePlayer.ReqNotice();
        GameMgr.GamePlayer.stateUpdate();
        // The tip is turned off only when both freeCount and goldFreeSecond are zero, or when both
        // timers are still running.
        if (crystalSeconds == 0 || goldFreeSecond == 0)
        {
            if (freeCount == 0 && goldFreeSecond == 0)
                Initialization.SetJiTanTipsActive(false);
            else
                Initialization.SetJiTanTipsActive(true);
        }
        else
        {
            Initialization.SetJiTanTipsActive(false);
        }
        if (NewUiShowRoles.inst != null)
            NewUiShowRoles.inst.gameObject.SetActive(true);
        if (TalsaRiaPlayInfoScript.inst != null)
            TalsaRiaPlayInfoScript.inst.RefreshLvTiShi();
    }

    /// <summary>
    /// Asks the server for fresh altar counters; the reply is applied by RefreshHeroAltaraskInfo.
    /// </summary>
    private void ReqdatafromServer()
    {
        JsonData jsdd = new JsonData();
        jsdd["uid"] = GameMgr.GamePlayer.UID;
        Message.Send("altarask", jsdd, (data) =>
        {
            RefreshHeroAltaraskInfo(data);
        });
    }

    /// <summary>
    /// Loads the four counters from an altarask-style reply and then redraws. A missing "mustdrop"
    /// key is treated the same as 0.
    /// </summary>
    public void RefreshHeroAltaraskInfo(JsonData info)
    {
        if (info.ContainsKey("mustdrop"))
        {
            mustDrop = (int)info["mustdrop"] == 0 ? false : true;
            if (mustDrop)
            {
                tishiString.text = DataMgr.GetString(5556);
                needGamlbeNum.gameObject.SetActive(false);
            }
            else
            {
                tishiString.text = DataMgr.GetString(5558);
                needGamlbeNum.gameObject.SetActive(true);
            }
        }
        else
        {
            tishiString.text = DataMgr.GetString(5558);
            needGamlbeNum.gameObject.SetActive(true);
        }
        // These price labels are set first; the UpdateFreeTime call at the end replaces the gold
        // and crystal single-draw labels with the free text when a free draw is available.
        goldOnceNum.text = DataMgr.GetUserewards(4)["price"].ToString();
        goldContinuousNum.text = DataMgr.GetUserewards(5)["price"].ToString();
        jewelOnceNum.text = DataMgr.GetUserewards(7)["price"].ToString();
        jewelContinuousNum.text = DataMgr.GetUserewards(8)["price"].ToString();
        goldFreeSecond = (int)(info["altargamecoinfreetime"]);
        // Parsed from the value's text, so both a numeric and a string field are accepted; the
        // other counters are cast directly.
        freeCount = int.Parse(info["altargamecointimes"].ToString());
        crystalSeconds = (int)info["altarcrystalfreetime"];
        crystalCount = (int)info["altarcrystalfreetimes"];
        if (crystalCount == 0)
        {
            Debug.LogError("altarask message altarcrystalfreetimes = 0");
        }
        UpdateFreeTime();
    }

    /// <summary>
    /// Works only while the notice is active. A crystalCount of 1, or mustDrop, hides the count;
    /// otherwise the count is shown, for example crystalCount 3 gives "3".
    /// </summary>
    void UpdateCrystalCountUI()
    {
        if (notifyBg.activeSelf)
        {
            if (crystalCount == 1)
            {
                needGamlbeNum.gameObject.SetActive(false);
                tishiString.text = DataMgr.GetString(5556);
            }
            else if (mustDrop)
            {
                tishiString.text = DataMgr.GetString(5556);
                needGamlbeNum.gameObject.SetActive(false);
            }
            else
            {
                needGamlbeNum.gameObject.SetActive(true);
                tishiString.text = DataMgr.GetString(5558);
                needGamlbeNum.text = crystalCount.ToString();
            }
        }
    }

    /// <summary>
    /// The show chain runs in order: the bomb tween ends, then the main panel slides in, then the
    /// notice pops.
    /// </summary>
    public void OnShowBomImageOver()
    {
        if (isDestroy == false)
            ShowDialogMain();
    }

    /// <summary>
    /// If the dialog is already being destroyed, the bomb tween is reversed instead of showing the
    /// notice.
    /// </summary>
    public void OnShowDialogMainOver()
    {
        if (isDestroy == true)
        {
            HideBomImage();
        }
        else
            ShowPopView();
    }

    /// <summary>
    /// The crystal count label is refreshed only after the notice is activated, because
    /// UpdateCrystalCountUI checks activeSelf.
    /// </summary>
    void ShowPopView()
    {
        UITweener tweener = notifyBg.GetComponent<UITweener>();
        tweener.PlayForward();
        NGUITools.SetActiveSelf(notifyBg.gameObject, true);
        UpdateCrystalCountUI();
    }

    void ShowBomImage()
    {
        UITweener tweener = boomPanel.GetComponent<UITweener>();
        tweener.PlayForward();
    }

    void ShowDialogMain()
    {
        UITweener tweener = dialogMain.GetComponent<UITweener>();
        tweener.PlayForward();
    }

    void HideBomImage()
    {
        UITweener tweener = boomPanel.GetComponent<UITweener>();
        tweener.PlayReverse();
    }

    void HideDialogMain()
    {
    }

    /// <summary>
    /// Shows the rewards held in jsd after the altar animation. Clearing jsd at the end means a
    /// second call does nothing until a new reply arrives.
    /// </summary>
    public void OnJiTanAnimationOver()
    {
        if (jsd == null)
            return;
        TalsaRiaMainIconscripts.UpdateMainIconsDatas(jsd);
        Helper.ConvertRewardJson(jsd, ten_rewardlist);
        // Single draws open the container in single mode and record only the first reward;
        // continuous draws record every reward.
        if (selectType == ReqHeroUseType.goldOnceType || selectType == ReqHeroUseType.jewelOnceType || selectType == ReqHeroUseType.goldOnceHeiShiType || selectType == ReqHeroUseType.jewelOnceHeiShiType)
        {
            TalsaRiaTenContainerScript.Create(this, ten_rewardlist, getGoldType(selectType), GambelId, true);
            // The showJsd fallback fills the list after the container has already received it.
            if (ten_rewardlist != null && ten_rewardlist.Count == 0 && showJsd != null)
            {
                Helper.ConvertRewardJson(showJsd, ten_rewardlist);
            }
            StatisticsScript.GetItem(DataMgr.GetItemName(ten_rewardlist[0].roleId), ten_rewardlist[0].countOrSLv);
        }
        else
        {
            TalsaRiaTenContainerScript.Create(this, ten_rewardlist, getGoldType(selectType), GambelId, false);
            foreach (UiFormation.gridMgr s in ten_rewardlist)
            {
                StatisticsScript.GetItem(DataMgr.GetItemName(s.roleId), s.countOrSLv);
            }
        }
        // Hides the notice, then requests fresh counters, since the draw may have used up a free
        // draw.
        notifyBg.transform.transform.localScale = new Vector3(0, 0, 0);
        jsd = null;
        ReqdatafromServer();
    }

    public void OnTouchGoldOnceBtn()
    {
        ReqHeroGamble(ReqHeroUseType.goldOnceType);
    }

    public void OnTouchGoldContinuousBtn()
    {
        ReqHeroGamble(ReqHeroUseType.goldContinuousType);
    }

    public void OnTouchJewelOnceBtn()
    {
        ReqHeroGamble(ReqHeroUseType.jewelOnceType);
    }

    /// <summary>
    /// Sets the draw kind and id without sending a request. The jsd already held, for example from
    /// Create, is what OnJiTanAnimationOver later shows.
    /// </summary>
    public void ReqHeroGambleHeiShi(bool isGold)
    {
        if (isGold)
        {
            GambelId = 10;
            selectType = ReqHeroUseType.goldOnceHeiShiType;
        }
        else
        {
            GambelId = 11;
            selectType = ReqHeroUseType.jewelOnceHeiShiType;
        }
        Main.inst.PlayJiTanModelAnimation(false);
        gameObject.SetActive(false);
    }
    
    public void OnTouchJewelContinuousBtn()
    {
        ReqHeroGamble(ReqHeroUseType.jewelContinuousType);
    }

    /// <summary>
    /// Maps the draw kind to its reward id and sends the request. An unknown kind is logged and
    /// keeps the previous GambelId.
    /// </summary>
    void ReqHeroGamble(ReqHeroUseType type)
    {
        switch (type)
        {
            case ReqHeroUseType.goldOnceType:
                GambelId = 4;
                break;
            case ReqHeroUseType.goldContinuousType:
                GambelId = 5;
                break;
            case ReqHeroUseType.jewelContinuousType:
                GambelId = 8;
                break;
            case ReqHeroUseType.jewelOnceType:
                GambelId = 7;
                break;
            case ReqHeroUseType.goldOnceHeiShiType:
                GambelId = 10;
                break;
            case ReqHeroUseType.jewelOnceHeiShiType:
                GambelId = 11;
                break;
            default:
                Debug.LogError("undispose reqHeroUseType");
                break;
        }
        selectType = type;
        // Clears old rewards so the list holds only this draw's results.
        ten_rewardlist.Clear();
        JsonData jsdd = new JsonData();
        jsdd["uid"] = GameMgr.GamePlayer.UID;
        jsdd["id"] = GambelId;
        Message.Send("usereward", jsdd, (data) =>
        {
            // Error 0 means success and 22 opens the coin exchange shop; any other code shows the
            // string for that code.
            int err = (int)data["error"];
            if (err == 0)
            {
                if (TalsaRiaTenContainerScript.inst != null)
                    TalsaRiaTenContainerScript.inst.HideUiOneAgain();
                // The dialog hides while the altar animation plays; jsd keeps the reply for
                // OnJiTanAnimationOver.
                gameObject.SetActive(false);
                jsd = data;

                // Difference between the local and the returned crystal, for example 500 local and
                // 200 returned gives 300. A nonzero value means crystal was actually spent.
                int money = 0;
                if (data.ContainsKey("crystal"))
                {
                    money = GameMgr.GamePlayer.CRYSTAL - (int)data["crystal"];
                }

                if(type==ReqHeroUseType.jewelOnceType||type==ReqHeroUseType.goldOnceType||type==ReqHeroUseType.goldOnceHeiShiType||type== ReqHeroUseType.jewelOnceHeiShiType)
                    Main.inst.PlayJiTanModelAnimation(false);
                else
                    Main.inst.PlayJiTanModelAnimation(true);
                #region 统计

                if (GameMgr.EveryDayOpenUi != OpenUI.NULL)
                {
                    GameMgr.IsHaveEveryDayActivity = true;
                }

                switch (type)
                {
                    // The gold single draw is charged locally unless it was free. A draw is free
                    // when goldFreeSecond is 0 and freeCount is above zero.
                    case ReqHeroUseType.goldOnceType:
                        //详细记录金币消耗
                        if (goldFreeSecond != 0 || freeCount <= 0)
                        {
                            GameMgr.GamePlayer.COIN -= (int)DataMgr.GetUserewards(4)["price"];
                            StatisticsScript.UseMoney((int)DataMgr.GetUserewards(4)["price"], StatisticsScript.UseMoneyType.JiTanOnceChou);
                        }
                        break;
                    case ReqHeroUseType.goldContinuousType:

                        //详细记录金币消耗
                        GameMgr.GamePlayer.COIN -= (int)DataMgr.GetUserewards(5)["price"];
                        StatisticsScript.UseMoney((int)DataMgr.GetUserewards(5)["price"], StatisticsScript.UseMoneyType.JiTanShiChou);
                        break;
                    case ReqHeroUseType.jewelContinuousType:

                        //第一次
                        if (money != 0)
                        {
                            LocalData.SaveJidanChouTimes(true);
                            FristChouTitleScript.DelayDestroy();
                        }

                        //详细记录钻石消耗
                        GameMgr.GamePlayer.CRYSTAL -= (int)DataMgr.GetUserewards(8)["price"];
                        //消耗钻石统计
                        StatisticsScript.UseCrystalOnce(StatisticsScript.UseCrystalType.JiTanShiChou, (int)DataMgr.GetUserewards(8)["price"]);
                        break;
                    // Crystal is charged locally, and the first-draw flag saved, only when the
                    // server reported a crystal change.
                    case ReqHeroUseType.jewelOnceType:
                        if (money != 0)
                        {
                            LocalData.SaveJidanChouTimes(true);

                            FristChouTitleScript.DelayDestroy();

                            //详细记录钻石消耗
                            GameMgr.GamePlayer.CRYSTAL -= (int)DataMgr.GetUserewards(7)["price"];
                            //消耗钻石统计
                            StatisticsScript.UseCrystalOnce(StatisticsScript.UseCrystalType.JiTanOnceChou, (int)DataMgr.GetUserewards(7)["price"]);
                        }
                        break;
                }
                #endregion
                TalsaRiaMainIconscripts.UpdataUi();
                RefreshRedPoints();
            }
            else if(err==22)
            {
                TalsaRiaShopRefeshScript.Create(TalsaRiaShopRefeshScript.ShowType.ExchangeCoin).OnClickSureDelegateEvent += delegate(TalsaRiaShopRefeshScript obj)
                {
                };
            }
            else
            {
                Dialog.ShowBox(DataMgr.GetString(err));
            }
        });
    }

    /// <summary>
    /// Sends the same request as ReqHeroGamble but only updates the main icons; selectType, jsd and
    /// the draw animation are left untouched.
    /// </summary>
    public void GetMessageFromServer(int GambelId)
    {
        m_rewardList.Clear();
        JsonData jsdd = new JsonData();
        jsdd["uid"] = GameMgr.GamePlayer.UID;
        jsdd["id"] = GambelId;
        Message.Send("usereward", jsdd, (data) =>
        {
            int err = (int)data["error"];
            if (err == 0)
            {
                TalsaRiaMainIconscripts.UpdateMainIconsDatas(data);
            }
            else
            {
                Dialog.ShowBox(DataMgr.GetString(err));
            }
        });
    }

    /// <summary>
    /// Returns true if the player can afford either the gold single draw (id 4) or the crystal
    /// single draw (id 7).
    /// </summary>
    public static bool CheckCanGamlberHero()
    {
        int goldPrice = (int)DataMgr.GetUserewards(4)["price"];
        int jewelPrice = (int)DataMgr.GetUserewards(7)["price"];
        if (GameMgr.GamePlayer.COIN >= goldPrice || GameMgr.GamePlayer.CRYSTAL >= jewelPrice)
            return true;
        return false;
    }

    /// <summary>
    /// Gold row: with free draws left and the timer at 0, it shows the free text plus freeCount;
    /// with the timer running, it shows the price and a countdown; with none left, the row is
    /// hidden. The crystal row depends only on its timer.
    /// </summary>
    void RefreshFreeTime()
    {
        string freeString = DataMgr.GetString(5062);
        if (freeCount > 0)
        {
            if (goldFreeSecond == 0)
            {
                goldOnceNum.text = freeString;
                freeGoldTime.text = string.Format(DataMgr.GetString(5063), freeCount, 5);
            }
            else
            {
                goldOnceNum.text = DataMgr.GetUserewards(4)["price"].ToString();
                freeGoldTime.text = string.Format(DataMgr.GetString(-2054), Helper.FormatSecondTimeToString(goldFreeSecond));
            }
            NGUITools.SetActiveSelf(freeGoldTime.transform.parent.gameObject, true);
        }
        else
        {
            goldOnceNum.text = DataMgr.GetUserewards(4)["price"].ToString();
            NGUITools.SetActiveSelf(freeGoldTime.transform.parent.gameObject, false);
        }


        if (crystalSeconds == 0)
        {
            jewelOnceNum.text = freeString;
            NGUITools.SetActiveSelf(freeJewelTime.transform.parent.gameObject, false);
        }
        else
        {
            jewelOnceNum.text = DataMgr.GetUserewards(7)["price"].ToString();
            freeJewelTime.text = string.Format(DataMgr.GetString(-2054), Helper.FormatSecondTimeToString(crystalSeconds));
            NGUITools.SetActiveSelf(freeJewelTime.transform.parent.gameObject, true);
        }
		RefreshRedPoints();
    }

    /// <summary>
    /// A counter at 0 stays at 0, so the labels hold the free state until new server values arrive.
    /// </summary>
    void SubFreeTime()
    {
        if (crystalSeconds != 0)
        {
            crystalSeconds--;
        }
        if (goldFreeSecond != 0)
        {
            goldFreeSecond--;
        }
    }


    /// <summary>
    /// Returns Coin for the gold single and continuous draws, and when selectType is
    /// goldOnceHeiShiType; every other case returns Crystal.
    /// </summary>
    MoneyType getGoldType(ReqHeroUseType type)
    {
        if (type == ReqHeroUseType.goldOnceType|| type == ReqHeroUseType.goldContinuousType|| selectType == ReqHeroUseType.goldOnceHeiShiType)
        {
            return MoneyType.Coin;
        }
        return MoneyType.Crystal;
    }

    void OnTouchGoldPreviewBtn()
    {
        DropGallery.Create(DropGallery.ShowType.goldGamble);
    }

    void OnTouchPreviewBtn()
    {
        DropGallery.Create(DropGallery.ShowType.heroGamble);
    }

    /// <summary>
    /// The gold mark needs free draws left and the timer at zero, for example freeCount 2 with
    /// goldFreeSecond 0. The crystal mark needs only its timer at zero.
    /// </summary>
    void RefreshRedPoints()
    {
        if (freeCount <= 0)
        {
            redpoints[0].SetActive(false);
        }
        else
        {
            redpoints[0].SetActive(goldFreeSecond<=0);
        }

        redpoints[1].SetActive(crystalSeconds <= 0);
    }
}

/*
 * Runs the VIP window, which has a privilege panel paged by showVip and a recharge grid of offer
 * cells. Create requests "payinfo", updates the player's VIP and total spending, and refreshes the
 * static buy states through "buyvipitemstate". Only after that does it open the window and set
 * listInfo, enabledShow, showBuyPanel and showMyCard, all before Start runs. Start builds four
 * reward icons, sets showVip and fills both panels. Left and right page through the levels,
 * OnBuyItem buys the shown level's pack, and OnPay switches panels. The open window is reachable
 * through inst, and OnDestroy clears that reference and the buy states.
 */
using UnityEngine;
using System.Collections.Generic;

public class VipInfoWin : MonoBehaviour
{

    public UILabel buttonStr;
    public GameObject tequanPanel;
    public GameObject buyPanel;
    public UIGrid buyGridObj;
    public UIButton closeBtn;
    public UIButton buyItemBtn;
    public UIButton leftBtn;
    public UIButton rightBtn;
    public UIButton payBtn;

    public UILabel currVipLabel;
    public UILabel nextVipLabel;
    public UILabel vipFunLabel;
    public UILabel payLabel;
    public GameObject payObj;
    public UILabel lookNextVipLabel;
    public UILabel descLabel;
    public UILabel originalPrice;
    public UILabel price;
    public UIGrid itemGrid;
    public UISlider vipExpSlider;
    public UILabel vipExpLabel;
    public UILabel titelStr;

    public UIButton myCardBtn;

    int showVip = 0;
    public LitJson.JsonData listInfo = null;
    bool showBuyPanel = false;
    bool enabledShow = false;
    showMyCardEnum showMyCard;

    /// <summary>
    /// Highest VIP level; it limits paging and hides the pay hint once reached.
    /// </summary>
    public static int maxvip = 15;

    /// <summary>
    /// Maps each VIP level to whether its pack is already bought. A level missing from the map
    /// counts as not buyable.
    /// </summary>
    [HideInInspector]
    static Dictionary<int, bool> vipbuystate = new Dictionary<int, bool>();

    enum showMyCardEnum
    {
        noShow,
        showAndroid,
        showIOS,
        showAll,
    }

    static VipInfoWin ins = null;
    public static VipInfoWin inst
    {
        get { return ins; }
    }

    void OnDestroy()
    {
        vipbuystate.Clear();
        ins = null;
        Tip.Close();
    }

    static void ParseVipbuyState(LitJson.JsonData array)
    {
        vipbuystate.Clear();
        for (int i = 0; i < array.Count; ++i)
        {
            LitJson.JsonData obj = array[i];
            // The level arrives as a string and is parsed; a repeated level makes Dictionary.Add
            // throw.
            int key = int.Parse((string)obj["vip"]);
            bool value = (int)obj["state"] != 0 ? true : false;

            vipbuystate.Add(key, value);
        }
    }

    public static void ReqRefreshVipBuyItemState(System.Action callback)
    {
        LitJson.JsonData jd = Helper.GetNewJsonWithPlayerId();
        Message.Send("buyvipitemstate", jd, (json) =>
        {
            int error = (int)json["error"];

            if (error == 0)
            {
                LitJson.JsonData vipbuystate = json["vipbuystate"];
                ParseVipbuyState(vipbuystate);

                if (callback != null)
                {
                    callback();
                }
            }
            else
            {
                Dialog.ShowBox(DataMgr.GetString(error));
            }
        });
    }

    void RefreshTitle()
    {
        if (showBuyPanel)
        {
            titelStr.text = DataMgr.GetString(5312);
        }
        else
        {
            titelStr.text = DataMgr.GetString(5700);
        }
    }

    public static void Create(bool showChongZhi)
    {
        //是否优先显示充值窗口,从vip1特权窗口点击跳转过来时要优先显示充值界面，其它情况需求是不优先显示充值界面
        LitJson.JsonData jd = Helper.GetNewJsonWithPlayerId();
        Message.Send("payinfo", jd, (json1) =>
        {
            //总充值钻石    //支付信息   返回玩家的vip等级，VIP充值整钱优惠
            string activeShowWinStr = "totalcrystal";
            string payStr = "payinfo";

            int error = (int)json1["error"];
            if (error == 0)
            {
                if (json1.ContainsKey("vip"))
                {
                    GameMgr.GamePlayer.VIP = (int)json1["vip"];
                }
                GameMgr.GamePlayer.UseTotalCrystal = (int)json1[activeShowWinStr];
                ReqRefreshVipBuyItemState(() =>
                {
                    VipInfoWin window = TalsaRiaMgr.CreateWindow<VipInfoWin>("UIs/Vip/VipInfoWin");
                    window.listInfo = json1[payStr];
                    window.enabledShow = true;
                    window.showBuyPanel = showChongZhi;
                    if (json1.ContainsKey("mycard"))
                    {
                        window.showMyCard = (showMyCardEnum)(int)json1["mycard"];
                    }
                    else
                    {
                        window.showMyCard = showMyCardEnum.noShow;
                    }
                });
            }
            else if (error == 200)
            {
                // On error 200 the window still opens, but with enabledShow false, so OnPay shows
                // that error instead of switching panels.
                ReqRefreshVipBuyItemState(() =>
                {
                    VipInfoWin window = TalsaRiaMgr.CreateWindow<VipInfoWin>("UIs/Vip/VipInfoWin");
                    window.listInfo = json1[payStr];
                    window.enabledShow = false;
                    window.showBuyPanel = false;
                    if (json1.ContainsKey("mycard"))
                    {
                        window.showMyCard = (showMyCardEnum)(int)json1["mycard"];
                    }
                    else
                    {
                        window.showMyCard = showMyCardEnum.noShow;
                    }
                });
                GameMgr.GamePlayer.UseTotalCrystal = (int)json1[activeShowWinStr];
            }
            else
            {
                Dialog.ShowBox(DataMgr.GetString(error));
            }
        });

    }

    void Awake()
    {
        // Registers this window for inst and wires the buttons. myCardBtn is optional, so it is
        // wired only if present.
        ins = this;
        EventDelegate.Add(closeBtn.onClick, OnClose);
        EventDelegate.Add(buyItemBtn.onClick, OnBuyItem);
        EventDelegate.Add(leftBtn.onClick, OnLeft);
        EventDelegate.Add(rightBtn.onClick, OnRight);
        EventDelegate.Add(payBtn.onClick, OnPay);

        if (myCardBtn != null)
        {
            EventDelegate.Add(myCardBtn.onClick, OnTouchMyCardBtn);
        }

        payBtn.gameObject.SetActive(DataMgr.data_mainCondition.pay);

        // Empties the grid, since RefreshBuyList builds cells only while the grid has no children.
        ClearnAllChild();
    }

    void SetActiveBuyPanle(bool active)
    {
        tequanPanel.SetActive(!active);
        buyPanel.SetActive(active);

        buttonStr.text = active ? DataMgr.GetString(5089) : DataMgr.GetString(5088);
    }

    public void RefreshVipInfo()
    {
        currVipLabel.text = string.Format(DataMgr.GetString(5699), GameMgr.GamePlayer.VIP);
        payObj.SetActive(GameMgr.GamePlayer.VIP < maxvip);
        nextVipLabel.text = string.Format(DataMgr.GetString(-2237), GameMgr.GamePlayer.VIP + 1);

        // Takes the current level's pay, or the next level's once it is reached. For example, VIP
        // 3 paying 500 with 800 spent and VIP 4 paying 2000 gives a slider of 0.4 and a pay label
        // of 1200. With no next level the gap is clamped to 0.
        int maxexp = DataMgr.VipinfoDatas[GameMgr.GamePlayer.VIP].pay;
        if (GameMgr.GamePlayer.UseTotalCrystal >= maxexp)
        {
            if (DataMgr.VipinfoDatas.ContainsKey(GameMgr.GamePlayer.VIP + 1))
            {
                maxexp = DataMgr.VipinfoDatas[GameMgr.GamePlayer.VIP + 1].pay;
            }
        }
        vipExpLabel.text = string.Format(DataMgr.GetString(-2176), GameMgr.GamePlayer.UseTotalCrystal, maxexp);

        vipExpSlider.value = (GameMgr.GamePlayer.UseTotalCrystal) / (float)(maxexp);
        int paycount = maxexp - GameMgr.GamePlayer.UseTotalCrystal;

        if (paycount <= 0)
        {
            paycount = 0;
        }

        payLabel.text = paycount.ToString();
    }

    void Start()
    {
        SetActiveBuyPanle(showBuyPanel);
        // showIOS hides the button, because only showAndroid passes the final check.
        if (showMyCard == showMyCardEnum.showAll)
        {
            myCardBtn.gameObject.SetActive(true);
        }
        else if (showMyCard == showMyCardEnum.noShow)
        {
            myCardBtn.gameObject.SetActive(false);
        }
        else
        {
            myCardBtn.gameObject.SetActive(showMyCard == showMyCardEnum.showAndroid);
        }

        GameObject template = Resources.Load("UIs/Level/prefabs/DropIcon") as GameObject;

        // Four icons are made once; Refresh shows one per listed item and hides the rest. Removing
        // each handler before adding it keeps it from being attached twice.
        for (int i = 0; i < 4; ++i)
        {
            UiSingleEuip euip = Helper.AddChild<UiSingleEuip>(itemGrid.gameObject, template);
            euip.gameObject.SetActive(false);
            euip.OnPressEvent -= HandleTouchIcon;
            euip.OnPressEvent += HandleTouchIcon;
            euip.OnReslaseEvent -= OnReslaseEvent;
            euip.OnReslaseEvent += OnReslaseEvent;
        }
        // Paging starts at the player's level, but never below 1.
        showVip = Mathf.Max(1, GameMgr.GamePlayer.VIP);

        RefreshVipInfo();
        Refresh();
    }

    void OnReslaseEvent(UiSingleEuip icon, int itemId)
    {
        Tip.Close();
    }

    void HandleTouchIcon(UiSingleEuip icon, int itemId)
    {
        Tip.Create(itemId, Tip.TipType.FuBen, icon.gameObject);
    }

    void RefreshBuyList()
    {
        // The grid is built once: it is skipped when there is no data or it already has cells.
        if (null == listInfo || buyGridObj.transform.childCount != 0)
        {
            return;
        }

        // listInfo may come as a JSON string, which is parsed into an array on first use.
        if (listInfo.IsString)
        {
            listInfo = LitJson.JsonMapper.ToObject(listInfo.ToString());
        }

        for (int i = 0; i < listInfo.Count; ++i)
        {
            RechargeableCellScript.Create(buyGridObj.gameObject, listInfo[i], i, listInfo.Count);
        }

        buyGridObj.repositionNow = true;
        buyGridObj.Reposition();
        UIScrollView scview = buyGridObj.GetComponentInParent<UIScrollView>();
        if (scview != null)
        {
            scview.ResetPosition();
        }
    }

    /// <summary>
    /// Only the cell whose id matches is re-parsed, but every cell is redrawn, because each one's
    /// projected VIP depends on the player's current spending.
    /// </summary>
    public void RefreshSingleInfo(LitJson.JsonData json)
    {
        if (json == null) return;
        string id = "id";
        if (!json.ContainsKey(id)) return;

        int tempId = (int)json[id];
        for (int i = 0; i < buyGridObj.transform.childCount; i++)
        {
            Transform tran = buyGridObj.transform.GetChild(i);
            RechargeableCellScript tempCell = tran.gameObject.GetComponent<RechargeableCellScript>();
            if (tempCell != null)
            {
                if (tempId == tempCell.cellId)
                {
                    tempCell.ParseJsonInfo(json);
                }
                tempCell.RefreshUI();
            }
        }
    }

    void Refresh()
    {
        // With no data for showVip, the labels are left as they are, but the buy list, buy button
        // and title still refresh.
        VipinfoData data = DataMgr.GetVipinfoData(showVip);
        if (data != null)
        {
            vipFunLabel.text = string.Format(DataMgr.GetString(5699), showVip);
            lookNextVipLabel.text = string.Format(DataMgr.GetString(-2236), showVip + 1);

            lookNextVipLabel.gameObject.SetActive(showVip + 1 <= maxvip);
            leftBtn.gameObject.SetActive(showVip > 1);
            rightBtn.gameObject.SetActive(lookNextVipLabel.gameObject.activeSelf);

            descLabel.text = data.desc;
            originalPrice.text = string.Format(DataMgr.GetString(-2238), data.originalPrice);
            price.text = data.price.ToString();

            List<Transform> tempList = itemGrid.GetChildList();
            // data.item is a JSON array whose entries pass their first two values to each icon.
            LitJson.JsonData jdItems = LitJson.JsonMapper.ToObject(data.item);
            for (int i = 0; i < tempList.Count; ++i)
            {
                UiSingleEuip euip = tempList[i].GetComponent<UiSingleEuip>();
                if (i < jdItems.Count)
                {
                    euip.InitDropData((int)jdItems[i][0], (int)jdItems[i][1], true);
                    euip.gameObject.SetActive(true);
                }
                else
                {
                    euip.gameObject.SetActive(false);
                }

            }
            itemGrid.repositionNow = true;

        }

        RefreshBuyList();

        // Buyable only when the level is listed and not yet bought, so both a bought level and an
        // unlisted one hide the button.
        bool canBuy = vipbuystate.ContainsKey(showVip) && !vipbuystate[showVip];

        if (tequanPanel.activeSelf)
        {
            if (vipbuystate.ContainsKey(showVip))
            {
                buyItemBtn.gameObject.SetActive(canBuy);
            }
            else
            {
                buyItemBtn.gameObject.SetActive(false);
            }
        }
        else
        {
            buyItemBtn.gameObject.SetActive(canBuy);
        }

        RefreshTitle();
    }

    void OnClose()
    {
        Tip.Close();
        Destroy(gameObject);
    }

    void OnLeft()
    {
        if (showVip > 1)
        {
            --showVip;
            Refresh();
        }
    }
    void OnRight()
    {
        if (showVip < maxvip)
        {
            ++showVip;
            Refresh();
        }
    }

    void OnBuyItem()
    {
        // Packs above the player's own VIP level are refused locally with a message.
        if (showVip > GameMgr.GamePlayer.VIP)
        {
            Dialog.ShowBox(-2240, showVip);
            return;
        }

        LitJson.JsonData jd = Helper.GetNewJsonWithPlayerId();
        jd["vipbuytag"] = showVip;
        Message.Send("buyvipitems", jd, (json) =>
        {
            int error = (int)json["error"];
            if (error == 0)
            {
                // The amount spent is the CRYSTAL held now minus the value in the reply, worked
                // out before the player data is updated from that reply.
                int crystal = GameMgr.GamePlayer.CRYSTAL - (int)json["crystal"];
                StatisticsScript.UseCrystalOnce(StatisticsScript.UseCrystalType.buyTeQuan, crystal, showVip);
                TalsaRiaMainIconscripts.UpdateMainIconsDatas(json);
                GameMgr.GamePlayer.UpdatePlayerBags(json);

                // The buy states are refreshed from the reply before Refresh, so the button for
                // the bought level is hidden.
                ParseVipbuyState(json["vipbuystate"]);

                List<ItemReward> rewardItems = DataMgr.GetRewardDataFromJsonGetVersion(json, false);
                TalsaRiaIsGetTaskRewardScript.CreateVipReward(rewardItems, showVip, GetComponent<UIPanel>().depth);

                Refresh();
            }
            else
            {
                Dialog.ShowBox(DataMgr.GetString(error));
            }
        });
    }

    void OnPay()
    {
        if (enabledShow)
        {
            // Only the panels and title change; Refresh is not called, so the buy button keeps its
            // current state.
            SetActiveBuyPanle(!showBuyPanel);
            showBuyPanel = !showBuyPanel;

            RefreshTitle();
        }
        else
        {
            Dialog.ShowBox(DataMgr.GetString(200));
        }
    }

    void ClearnAllChild()
    {
        foreach (Transform child in buyGridObj.GetChildList())
        {
            // DestroyImmediate removes the children at once; Destroy would leave them until the
            // end of the frame, and RefreshBuyList would see a non-empty grid and build nothing.
            DestroyImmediate(child.gameObject);
        }
    }

    void OnTouchMyCardBtn()
    {
        // Builds the page address with the player's zone id and UID as query values and opens it
        // outside the game.
        string openURL = string.Format("https://pay.example/mycard/mwbp?serverId={0}&userId={1}", GameMgr.GamePlayer.ZoneId, GameMgr.GamePlayer.UID);
        Application.OpenURL(openURL);
    }
}

/*
 * Window for two purchasable reward plans. The VIP plan uses feedback entries with ids below 100
 * and the keys isbuybasic, rewardbasicstate, price and needvip. The second plan uses ids above 100
 * and the matching "super" keys. Create asks the server for both states and opens the window only
 * on success; Start then builds both grids from that reply. A buy button checks whether the plan
 * is already bought and whether the player has enough crystal, asks for confirmation, then sends
 * buybasicgold and refreshes the cells. Tapping a cell claims its reward through getbasicgold.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;


public class FeedbackScript : MonoBehaviour {

    public UIButton chongzhiBtn;

    public UIButton vipbuyBtn;
    public UIButton norbuyBtn;
    public UIButton closeBtn;
    public UILabel title;
    public UILabel vipTitle;
    public UILabel norTitle;
    public UILabel useVipStr;
    public UILabel useStr;
    public UILabel vipUseNum;
    public UILabel currentVipInfo;
    public UIGrid vipShowList;
    public UIScrollView vipShowListScrollView;
    public UILabel useNum;
    public UILabel norVipInfo;
    public UIGrid norShowList;
    public UIScrollView norShowListScrollView;



    /// <summary>
    /// Server reply from Create. It is assigned right after CreateWindow returns, and Start reads
    /// it, which relies on Unity calling Start after that assignment.
    /// </summary>
    private JsonData info;
    private static Message.CallbackNew anc;

    public static void Create()
    {
        JsonData _msg = Helper.GetNewJsonWithPlayerId();
        Message.Send("buybasicgoldinfo", _msg, (json) =>
        {
            int error = (int)json["error"];
            if(error == 0)
            {
                // The window is created only for a successful reply, so info is never left unset
                // by an error.
                FeedbackScript script = TalsaRiaMgr.CreateWindow<FeedbackScript>("UIs/task/GiftBag/Feedback");
                script.info = json;
            }
            else
            {
                Dialog.ShowBox(DataMgr.GetString(error));
            }
        });
    }


    /// <summary>
    /// Check order: already bought shows the bought message; too little crystal offers the recharge
    /// window and closes this one; otherwise a confirmation is shown and the purchase is sent as
    /// type norBuy. Unlike the VIP plan, there is no VIP level check here.
    /// </summary>
    void OnTouchNorBuyBtn()
    {
        bool isBuy = (int)info["superisbuybasic"] != 0;
        if (isBuy)
        {
            Dialog.ShowBox(DataMgr.GetString(5246));
            return;
        }
        int needPice = (int)info["superprice"];
        if (GameMgr.GamePlayer.CRYSTAL < needPice)
        {
            TalsaRiaShopRefeshScript script = TalsaRiaShopRefeshScript.Create(TalsaRiaShopRefeshScript.ShowType.ChongZhiJiJingMoneyNoEnough, needPice.ToString());
            script.OnClickSureDelegateEvent += obj =>
            {
                VipInfoWin.Create(true);
                Destroy(gameObject);
            };
            return;
        }
        TalsaRiaShopRefeshScript _script = TalsaRiaShopRefeshScript.Create(TalsaRiaShopRefeshScript.ShowType.ChongNorVipZhiJiJing);
        _script.OnClickSureDelegateEvent += obj =>
        {
            JsonData jsd = Helper.GetNewJsonWithPlayerId();
            jsd["type"] = (int)buyType.norBuy;
            Message.Send("buybasicgold", jsd, (json) =>
            {
                int error = (int)json["error"];
                if (error == 0)
                {
                    TalsaRiaMainIconscripts.UpdateMainIconsDatas(json);
                    // Copies the new state into info so that a later click sees the plan as
                    // bought.
                    info["superisbuybasic"] = (int)json["superisbuybasic"];
                    info["superrewardbasicstate"] = json["superrewardbasicstate"];
                    List<Transform> list = norShowList.GetChildList();
                    JsonData refdata1 = info["superrewardbasicstate"];
                    // The state list may arrive as a JSON string and is parsed again before use.
                    if (refdata1.IsString)
                    {
                        refdata1 = JsonMapper.ToObject(refdata1.ToString());
                    }
                    int index = 0;
                    // The i-th grid child gets the i-th state from the reply, so the reply needs
                    // at least as many entries as the grid has children.
                    foreach (Transform item in list)
                    {
                        item.GetComponent<FeedbackSingleCellScript>().RefreshBuyBtn((FeedbackSingleCellScript.FeedbackCellState)(int)refdata1[index++]["state"]);
                    }
                    RefreshNorBuyBtn(true);
                    // Crystal use is recorded only after the server confirms, using the price
                    // captured before the confirmation dialog.
                    StatisticsScript.UseCrystalOnce(StatisticsScript.UseCrystalType.kaiFuJiJing, needPice);
                }
                else
                {
                    Dialog.ShowBox(DataMgr.GetString(error));
                }
            });
        };
    }

    void OnTouchBuyBtn()
    {
        bool isBuy = (int)info["isbuybasic"] != 0;
        if (isBuy)
        {
            Dialog.ShowBox(DataMgr.GetString(5246));
            return;
        }
        // Only the VIP plan requires a VIP level. Confirming the prompt opens the VIP window and
        // closes both this window and the prompt.
        if (GameMgr.GamePlayer.VIP < (int)info["needvip"])
        {
            TalsaRiaTiShiScript script = TalsaRiaTiShiScript.Create();
            script.TouchSureEvent += () =>
            {
                VipInfoWin.Create(true);
                Destroy(gameObject);
                script.OnTouchCloseBtn();
            };
            return;
        }
        int needPice = (int)info["price"];
        if (GameMgr.GamePlayer.CRYSTAL < needPice)
        {
            TalsaRiaShopRefeshScript script = TalsaRiaShopRefeshScript.Create(TalsaRiaShopRefeshScript.ShowType.ChongZhiJiJingMoneyNoEnough, needPice.ToString());
            script.OnClickSureDelegateEvent += obj =>
            {
                VipInfoWin.Create(true);
                Destroy(gameObject);
            };
            return;
        }
        TalsaRiaShopRefeshScript _script = TalsaRiaShopRefeshScript.Create(TalsaRiaShopRefeshScript.ShowType.ChongZhiJiJing);
        _script.OnClickSureDelegateEvent += obj =>
        {
            JsonData jsd = Helper.GetNewJsonWithPlayerId();
            // The server tells the plans apart by this type: 1 for the VIP plan and 2 for the
            // other plan.
            jsd["type"] = (int)buyType.vipBuy;
            Message.Send("buybasicgold", jsd, (json) =>
            {
                int error = (int)json["error"];
                if (error == 0)
                {
                    TalsaRiaMainIconscripts.UpdateMainIconsDatas(json);
                    info["isbuybasic"] = (int)json["isbuybasic"];
                    info["rewardbasicstate"] = json["rewardbasicstate"];
                    List<Transform> list = vipShowList.GetChildList();
                    JsonData refdata = info["rewardbasicstate"];
                    if (refdata.IsString)
                    {
                        refdata = JsonMapper.ToObject(refdata.ToString());
                    }
                    int index = 0;
                    foreach (Transform item in list)
                    {
                        item.GetComponent<FeedbackSingleCellScript>().RefreshBuyBtn((FeedbackSingleCellScript.FeedbackCellState)(int)refdata[index++]["state"]);
                    }
                    RefreshBuyBtn(true);
                    StatisticsScript.UseCrystalOnce(StatisticsScript.UseCrystalType.kaiFuJiJing, needPice);
                }
                else
                {
                    Dialog.ShowBox(DataMgr.GetString(error));
                }
            });
        };
    }

    void OnTouchChongZhiBtn()
    {
        VipInfoWin.Create(true);
        Destroy(gameObject);
    }

    /// <summary>
    /// Only applies the bought look: a darkened background and the bought text. Passing false
    /// leaves the button unchanged, and nothing here reverts it.
    /// </summary>
    void RefreshBuyBtn(bool buy)
    {
        if (buy)
        {
            Helper.SetButtonBackGropuImageBlackColor(vipbuyBtn);
            vipbuyBtn.GetComponentInChildren<UILabel>().text = DataMgr.GetString(5246);
        }
    }

    void RefreshNorBuyBtn(bool buy)
    {
        if (buy)
        {
            Helper.SetButtonBackGropuImageBlackColor(norbuyBtn);
            norbuyBtn.GetComponentInChildren<UILabel>().text = DataMgr.GetString(5246);
        }
    }

    /// <summary>
    /// Takes feedback entries with ids below 100 in DataMgr.feedbackList order and pairs the i-th
    /// entry with the i-th server state. refList must therefore have at least refdata.Count
    /// entries. An id of exactly 100 belongs to neither plan.
    /// </summary>
    void RefreshVipCell()
    {
        bool isBuyBasic = (int)info["isbuybasic"] != 0;
        RefreshBuyBtn(isBuyBasic);
        JsonData refdata = info["rewardbasicstate"];
        {
            List<FeedbackData> refList = new List<FeedbackData>();
            foreach (FeedbackData item in DataMgr.feedbackList)
            {
                if (item.id < 100)
                {
                    refList.Add(item);
                }
            }
            vipShowList.onCustomSort = SortFunc;
            for (int i = 0; i < refdata.Count; i++)
            {
                FeedbackSingleCellScript.Craete(vipShowList.gameObject, refList[i], (int)refdata[i]["state"]).TouchEvent += HandleTouchEvent;
            }
        }
        // Custom sorting makes the grid use SortFunc. ResetPosition moves the scroll view back to
        // its start after the layout.
        vipShowList.sorting = UIGrid.Sorting.Custom;
        vipShowList.Reposition();
        vipShowList.repositionNow = true;
        vipShowListScrollView.ResetPosition();
        currentVipInfo.text = string.Format(DataMgr.GetString(5289), (int)info["needvip"]);
    }

    void RefreshNorCell()
    {
        bool isBuyBasic = (int)info["superisbuybasic"] != 0;
        RefreshNorBuyBtn(isBuyBasic);
        JsonData refdata = info["superrewardbasicstate"];
        {
            List<FeedbackData> refList = new List<FeedbackData>();
            foreach (FeedbackData item in DataMgr.feedbackList)
            {
                if (item.id > 100)
                {
                    refList.Add(item);
                }
            }
            norShowList.onCustomSort = SortFunc;
            for (int i = 0; i < refdata.Count; i++)
            {
                FeedbackSingleCellScript.Craete(norShowList.gameObject, refList[i], (int)refdata[i]["state"]).TouchEvent += HandleTouchEvent;
            }
        }
        norShowList.sorting = UIGrid.Sorting.Custom;
        norShowList.Reposition();
        norShowList.repositionNow = true;
        norShowListScrollView.ResetPosition();
        // A required VIP level of 0 or less shows string 5484 instead of the level requirement.
        int vipLv = (int)info["superneedvip"];
        if(vipLv <= 0)
        {
            norVipInfo.text = DataMgr.GetString(5484);
        }else{
            norVipInfo.text = string.Format(DataMgr.GetString(5289), vipLv);
        }
        
    }

    /// <summary>
    /// Orders cells by sortIndex. The level only changes the result when sortIndex is equal: a
    /// lower level gives -2 and a higher level gives 2. Example: x with lv 10 and sortIndex 3
    /// against y with lv 20 and sortIndex 3 returns -2, so x comes first. x with lv 20 and
    /// sortIndex 1 against y with lv 10 and sortIndex 2 returns -1, because sortIndex decides.
    /// </summary>
    int SortFunc(Transform x, Transform y)
    {
        FeedbackSingleCellScript scriptx = x.GetComponent<FeedbackSingleCellScript>();
        FeedbackSingleCellScript scripty = y.GetComponent<FeedbackSingleCellScript>();
        if (scriptx.data.lv < scripty.data.lv)
        {
            if (scriptx.sortIndex < scripty.sortIndex)
            {
                return -1;
            }
            else if (scriptx.sortIndex > scripty.sortIndex)
            {
                return 1;
            }
            else
            {
                return -2;
            }
        }
        else if (scriptx.data.lv > scripty.data.lv)
        {
            if (scriptx.sortIndex < scripty.sortIndex)
            {
                return -1;
            }
            else if (scriptx.sortIndex > scripty.sortIndex)
            {
                return 1;
            }
            else
            {
                return 2;
            }
        }
        else
        {
            if (scriptx.sortIndex < scripty.sortIndex)
            {
                return -1;
            }
            else if (scriptx.sortIndex > scripty.sortIndex)
            {
                return 1;
            }
        }
        return 0;
    }

    void InitString()
    {
        title.text = DataMgr.GetString(5249);
        vipTitle.text = DataMgr.GetString(5486);
        norTitle.text = DataMgr.GetString(5487);
        useVipStr.text = DataMgr.GetString(5485);
        useStr.text = DataMgr.GetString(5488);
        // Plan prices come from the server reply, not from local data.
        vipUseNum.text = ((int)info["price"]).ToString();
        useNum.text = ((int)info["superprice"]).ToString();
    }

	/// <summary>
	/// Wires the buttons, then fills labels and builds both grids once from info.
	/// </summary>
	void Start () {
        EventDelegate.Add(closeBtn.onClick, () => { Destroy(gameObject); });
        EventDelegate.Add(vipbuyBtn.onClick, OnTouchBuyBtn);
        EventDelegate.Add(norbuyBtn.onClick, OnTouchNorBuyBtn);
        EventDelegate.Add(chongzhiBtn.onClick,OnTouchChongZhiBtn);
        InitString();
        RefreshVipCell();
        RefreshNorCell();
	}


    /// <summary>
    /// Linear search over the grid's children by feedback id. Returns null when no child has that
    /// id.
    /// </summary>
    FeedbackSingleCellScript GetCellById(UIGrid list, int id)
    {
        List<Transform> lsit = list.GetChildList();
        foreach(Transform item in lsit)
        {
            FeedbackSingleCellScript script = item.GetComponent<FeedbackSingleCellScript>();
            if (script.data.id == id)
            {
                return script;
            }
        }
        return null;
    }

    /// <summary>
    /// Returns silently when the player's level is below the cell's required level. Otherwise it
    /// sends the cell id to the server. The reply carries the full state list for that plan, chosen
    /// by whether obj.id is below 100. Cells are matched by id, and ids with no matching cell are
    /// ignored.
    /// </summary>
    void HandleTouchEvent(FeedbackData obj)
    {
        if (GameMgr.GamePlayer.LV < obj.lv)
        {
            return;
        }
        JsonData jsd = Helper.GetNewJsonWithPlayerId();
        jsd["id"] = obj.id;
        Message.Send("getbasicgold", jsd, (json) =>
        {
            int error = (int)json["error"];
            if (error == 0)
            {
                if (obj.id < 100)
                {
                    JsonData refdata = json["rewardbasicstate"];
                    for (int i = 0; i < refdata.Count; i++)
                    {
                        int id = (int)refdata[i]["id"];
                        FeedbackSingleCellScript.FeedbackCellState state = (FeedbackSingleCellScript.FeedbackCellState)(int)refdata[i]["state"];
                        FeedbackSingleCellScript script = GetCellById(vipShowList, id);
                        if (script != null)
                        {
                            script.RefreshBuyBtn(state);
                        }
                    }
                }
                else
                {
                    JsonData refdata = json["superrewardbasicstate"];
                    for (int i = 0; i < refdata.Count; i++)
                    {
                        int id = (int)refdata[i]["id"];
                        FeedbackSingleCellScript.FeedbackCellState state = (FeedbackSingleCellScript.FeedbackCellState)(int)refdata[i]["state"];
                        FeedbackSingleCellScript script = GetCellById(norShowList, id);
                        if (script != null)
                        {
                            script.RefreshBuyBtn(state);
                        }
                    }
                }

                // Shows the rewards in a popup at this panel's depth. The grid re-layout, the main
                // icon update and the statistics wait for the popup's callback, and p is called
                // inside it so the popup can continue.
                List<ItemReward> listRewards = DataMgr.GetRewardDataFromJsonGetVersion(json, true);
                Helper.CheckRewardItemCallOHero(listRewards, null, false);
                TalsaRiaIsGetTaskRewardScript.CreateRewardSetNorTile(listRewards, DataMgr.GetString(5249), this.GetComponent<UIPanel>().depth).callback += (p) =>
                {
                    if (obj.id < 100)
                    {
                        vipShowList.Reposition();
                        vipShowList.repositionNow = true;
                        vipShowListScrollView.ResetPosition();
                    }
                    else
                    {
                        norShowList.Reposition();
                        norShowList.repositionNow = true;
                        norShowListScrollView.ResetPosition();
                    }
                    TalsaRiaMainIconscripts.UpdateMainIconsDatas(json);
                    p();
                    Helper.StatisticsScriptList(listRewards, StatisticsScript.GetMoneyType.jiJin, StatisticsScript.GetCrystalType.kaiFuJiJing);
                };
            }
            else
            {
                Dialog.ShowBox(DataMgr.GetString(error));
            }
        });
    }
    /// <summary>
    /// Values sent as "type" in buybasicgold.
    /// </summary>
    enum buyType
    {
        vipBuy = 1,
        norBuy,
    }
}

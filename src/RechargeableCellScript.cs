/*
 * Shows one recharge offer in the shop grid. ParseJsonInfo copies an offer's JSON into private
 * fields, and RefreshUI turns them into a title, price, description, icon and a projected VIP
 * level. Pressing the cell, or calling either static month-card helper, leads to BuyItemFunc.
 * BuyItemFunc records the purchase in Global, asks the server for a bill number, and passes the
 * server reply, with player and item fields added to it, to Global.Pay.
 */
using UnityEngine;

public class RechargeableCellScript : MonoBehaviour
{

    private int id;
    private float newPrice;
    private int getCrystal;
    private int specgetCrystal;
    private float rebate;
    private int type;
    private int stringid;
    private int day;
    /// <summary>
    /// Kept from an earlier parse when a later JSON has no "times" key, unlike stringid and day,
    /// which reset to 0.
    /// </summary>
    private int times;

    public UIButton touchBtn;
    public UILabel titleString;
    public UISprite showIcon;
    public UILabel lblgoodsName;
    public UILabel goodsInfo;
    public UILabel goodsPrice;
    public UISprite bianKuang;
    public UISprite monthCardSp;
    public UILabel toVipLabel;

    /// <summary>
    /// Filled only from the first parsed "name"; later calls to ParseJsonInfo on the same cell keep
    /// the original name.
    /// </summary>
    string goodsName = string.Empty;

    public int cellId
    {
        get { return id; }
    }

    /// <summary>
    /// Loads the cell prefab under the given parent and parses its data; the UI is built later,
    /// when Start calls RefreshUI.
    /// </summary>
    public static RechargeableCellScript Create(GameObject tag, LitJson.JsonData info, int index, int max)
    {
        RechargeableCellScript newItem = TalsaRiaMgr.LoadControl<RechargeableCellScript>(tag, "UIs/Vip/RechargeableCell");
        newItem.ParseJsonInfo(info);

        return newItem;
    }

    public void ParseJsonInfo(LitJson.JsonData info)
    {
        id = (int)info["id"];
        // LitJson holds non-integer numbers as double, so the value is cast to double first and
        // then narrowed to float.
        newPrice = (float)(double)info["newprice"];
        getCrystal = (int)info["getcrystal"];
        specgetCrystal = (int)info["specgetcrystal"];
        rebate = (float)(double)info["rebate"];
        type = (int)info["type"];

        if (info.ContainsKey("stringid"))
        {
            stringid = (int)info["stringid"];
        }
        else
        {
            stringid = 0;
        }

        if (info.ContainsKey("day"))
        {
            day = (int)info["day"];
        }
        else
        {
            day = 0;
        }

        if (goodsName.Length == 0)
        {
            goodsName = (string)info["name"];
        }

        if (info.ContainsKey("times"))
        {
            times = (int)info["times"];
        }
    }

    string GetShowTitleString(int type)
    {
        switch (type)
        {
            case 1:
                // Type 1 puts the times count into its title; unknown types fall back to the same
                // string with no argument.
                return DataMgr.GetString(5090, times);
            case 2:
                return DataMgr.GetString(5091);
            case 3:
                return DataMgr.GetString(5092);
            case 4:
                return DataMgr.GetString(5093);
            default:
                return DataMgr.GetString(5090);
        }
    }

    public void RefreshUI()
    {
        bool preset = false;
        titleString.text = GetShowTitleString(type);
        // Type 4 offers hide the whole title holder, not just the text.
        if (type == 4)
        {
            titleString.transform.parent.gameObject.SetActive(false);
        }
        else
        {
            titleString.transform.parent.gameObject.SetActive(true);
        }

        // The month-card marker starts hidden and is switched on only for a recognised month card
        // below.
        monthCardSp.gameObject.SetActive(false);

        goodsPrice.text = string.Format(DataMgr.GetString(5087), newPrice);
        lblgoodsName.text = goodsName;
        switch (type)
        {
            case 1://首充双倍
                {
                    // Type 1 formats its description with specgetCrystal and type 2 with
                    // getCrystal, both into the string chosen by stringid.
                    goodsInfo.text = string.Format(DataMgr.GetString(stringid), specgetCrystal);
                    break;
                }
            case 2://普通充值
                {
                    goodsInfo.text = string.Format(DataMgr.GetString(stringid), getCrystal);
                    break;
                }
            case 3://月卡
                {
                    if (Helper.IsMonthCard(id))
                    {
                        // A day value of 0 means no remaining days were sent, so a fixed text is
                        // shown; otherwise the text shows the number of days left.
                        if (day == 0)
                        {
                            goodsInfo.text = string.Format(DataMgr.GetString(5083));
                        }
                        else
                        {
                            goodsInfo.text = string.Format(DataMgr.GetString(5085), day);
                        }

                        // preset stops the crystal-based icon below from replacing the month-card
                        // icon.
                        preset = true;
                        showIcon.atlas = TalsaRiaMgr.MainAltas;
                        showIcon.spriteName = "yueka";
                        monthCardSp.gameObject.SetActive(true);
                        bianKuang.spriteName = "quality_1";
                    }
                    else if (Helper.IsSuperMonthCard(id))
                    {
                        if (day == 0)
                        {
                            goodsInfo.text = string.Format(DataMgr.GetString(5084));
                        }
                        else
                        {
                            goodsInfo.text = string.Format(DataMgr.GetString(5085), day);
                        }

                        preset = true;
                        showIcon.atlas = TalsaRiaMgr.MainAltas;
                        showIcon.spriteName = "kf5";
                        monthCardSp.gameObject.SetActive(true);
                        bianKuang.spriteName = "quality_1";

                    }
                    else
                    {
                        // A type 3 id that is neither kind of month card shows no description.
                        goodsInfo.gameObject.SetActive(false);
                    }
                    break;
                }
            case 4: //官方基金
                {
                    goodsInfo.gameObject.SetActive(false);
                    break;
                }
        }

        // For example, a non-month-card offer with specgetCrystal 1200 gets the kf1 icon; at 1000
        // or less the prefab icon stays.
        if (!preset && specgetCrystal > 1000)
        {
            showIcon.atlas = TalsaRiaMgr.MainAltas;
            showIcon.spriteName = "kf1";
        }

        // The projected VIP is the vip of the last row, in enumeration order, whose pay is reached
        // by spending plus this offer. For example, 900 spent plus 300 gives 1200; with rows
        // paying 0, 100, 1000 and 2000, the row paying 1000 is picked.
        float totalcrystal = GameMgr.GamePlayer.UseTotalCrystal + getCrystal;
        int maxvip = 0;
        foreach (VipinfoData m_data in DataMgr.VipinfoDatas.Values)
        {
            if (totalcrystal >= m_data.pay)
            {
                maxvip = m_data.vip;
            }
        }

        toVipLabel.text = string.Format(DataMgr.GetString(5698), GameMgr.GamePlayer.VIP, maxvip);
    }

    // Use this for initialization
    void Start()
    {
        EventDelegate.Add(touchBtn.onClick, HandleTouchBtn);
        RefreshUI();
    }

    void HandleTouchBtn()
    {
        // The item name sent is the label text, which RefreshUI set from goodsName.
        BuyItemFunc(newPrice, lblgoodsName.text, id, getCrystal);
    }

    /// <summary>
    /// Month cards can be bought without a cell, using the price, name, id and crystals from the
    /// pay table.
    /// </summary>
    public static void BuyNorMonthCard()
    {
        PayData mData = DataMgr.GetMonthCarData();
        BuyItemFunc(mData.payRmb, mData.name, mData.id, mData.giveCrystal);
    }

    public static void BuyAdvLvMonthCard()
    {
        PayData mData = DataMgr.GetSuperMonthCarData();
        BuyItemFunc(mData.payRmb, mData.name, mData.id, mData.giveCrystal);
    }

    static void BuyItemFunc(float newPrice1, string lblgoodsNamestr, int id1, int getCrystal1)
    {
        // The price, title and item id go into Global before the request, so later handlers and
        // the reply check below can read them.
        Global.globalBillnoPrice = newPrice1;
        Global.globalBillnoTitle = lblgoodsNamestr;
        Global.globalBillnoItemId = id1;
        string billno = string.Empty;

        LitJson.JsonData jd = Helper.GetNewJsonWithPlayerId();
        jd["id"] = id1;
        Message.Send("createbillno", jd, (json) =>
        {
            int error = (int)json["error"];
            if (error == 0)
            {
                if (!json.ContainsKey("itemid"))
                {
                    return;
                }

                // Only the latest purchase is kept. If another purchase has overwritten
                // Global.globalBillnoItemId since this request, its reply is dropped.
                if (Global.globalBillnoItemId != (int)json["itemid"])
                {
                    return;
                }

                billno = (string)json["billno"];

                // j is the reply object itself, so the fields below are added to it directly
                // before it is passed on.
                LitJson.JsonData j = json;
                j["sid"] = Message.platformAccountUID;
                j["roleId"] = GameMgr.GamePlayer.UID.ToString();
                j["roleName"] = GameMgr.GamePlayer.NAME;
                j["price"] = newPrice1;
                j["itemId"] = id1;
                j["itemName"] = lblgoodsNamestr;
                j["crystal"] = getCrystal1;

                j["zone"] = GameMgr.GamePlayer.ZoneId;
                j["zoneName"] = GameMgr.GamePlayer.zoneName;
                j["lv"] = GameMgr.GamePlayer.LV;
                j["vip"] = GameMgr.GamePlayer.VIP;
                j["balance"] = GameMgr.GamePlayer.CRYSTAL;

                Global.globalBillno = billno;
                j["billno"] = billno;

                Global.Pay(j);
            }
            else if (error == 3318)
            {
                // Error 3318 goes to the global pay-result handler instead of an error box.
                GameMgr.global.HandlePayResult(json);
            }
            else
            {
                Dialog.ShowBox(DataMgr.GetString(error));
            }
        });
    }
}

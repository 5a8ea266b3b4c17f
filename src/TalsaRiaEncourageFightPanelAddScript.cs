/*
 * Lets the player choose how many times to boost another player in the guild battle with one of
 * three currencies, then sends the purchase. Create opens the window under the given parent, keeps
 * the target player's record, the currency type and a shared counter record, and hides the
 * parent's panel child. Start computes the remaining allowance as the guild war limit minus
 * ownsupport; the add and decrease buttons then move countNum between 1 and that allowance and
 * refresh the cost. On confirm the player's currency is checked and guildfightsupport is sent. A
 * successful reply updates both shared records before CloseEvent restores and refreshes the parent
 * panel.
 */
using UnityEngine;
using NG;
using LitJson;

public class TalsaRiaEncourageFightPanelAddScript : MonoBehaviour
{
    public enum showTypeEnum
    {
        /// <summary>
        /// Numbering starts at 1, so power is 2 and shuijin 3; this number is sent as the request
        /// type.
        /// </summary>
        gold = 1,
        power,
        shuijin
    }

    private showTypeEnum showtype;
    public UILabel showAddString;
    public UILabel addNum;
    public UILabel count;
    public UILabel moneyNum;
    public UISprite moneyType;
    public UIButton addBtn;
    public UIButton decreaseBtn;
    public UIButton encourageBtn;
    public UIButton closeBtn;

    private JsonData info;
    private GameObject parent;
    /// <summary>
    /// Chosen number of boosts, kept between 1 and max by the two buttons.
    /// </summary>
    private int countNum = 1;
    /// <summary>
    /// Same record the parent panel holds, so the ownsupport and otherbesupport values updated here
    /// are what the parent reads afterwards.
    /// </summary>
    private JsonData maxData;
    /// <summary>
    /// Boosts still allowed: the guild war limit minus those already given.
    /// </summary>
    private int max;

    public static TalsaRiaEncourageFightPanelAddScript Create(GameObject parent, JsonData data, showTypeEnum showType, JsonData max)
    {
        TalsaRiaEncourageFightPanelAddScript child = TalsaRiaMgr.CreateWindow<TalsaRiaEncourageFightPanelAddScript>("UIs/gonghui/gongHuiBattle/EncourageFightPanelAdd");
        // Placed under the caller's object; that object's panel child stays hidden until
        // CloseEvent shows it again.
        child.transform.parent = parent.transform;
        child.info = data;
        child.parent = parent;
        child.showtype = showType;
        child.maxData = max;
        GameObject _parent = Helper.FindObject(parent, "panel");
        _parent.SetActive(false);
        return child;
    }

    void RefreshMoneyIcon()
    {
        switch (showtype)
        {
            case showTypeEnum.gold:
                moneyType.spriteName = "jinb";
                showAddString.text = DataMgr.GetString(-2259);
                break;
            case showTypeEnum.power:
                moneyType.spriteName = "nengl";
                showAddString.text = DataMgr.GetString(-2260);
                break;
            case showTypeEnum.shuijin:
                moneyType.spriteName = "zuans";
                showAddString.text = DataMgr.GetString(-2261);
                break;
            default:
                break;
        }
    }

    void RefreshMoney()
    {
        int num = 0;
        switch (showtype)
        {
            case showTypeEnum.gold:
                // Cost shown is countNum times the per-use price for the currency, with index 0
                // for gold, 1 power and 2 shuijin. Example: 3 boosts at a price of 50 show 150.
                num = countNum * DataMgr.data_mainCondition.gonghuizhanOnceUse[0];
                break;
            case showTypeEnum.power:
                num = countNum * DataMgr.data_mainCondition.gonghuizhanOnceUse[1];
                break;
            case showTypeEnum.shuijin:
                num = countNum * DataMgr.data_mainCondition.gonghuizhanOnceUse[2];
                break;
            default:
                break;
        }
        moneyNum.text = num.ToString();
    }

    void Start()
    {
        EventDelegate.Add(this.closeBtn.onClick, CloseEvent);
        EventDelegate.Add(this.addBtn.onClick, AddEvent);
        EventDelegate.Add(this.decreaseBtn.onClick, DecreaseEvent);
        EventDelegate.Add(this.encourageBtn.onClick, EncourageEvent);

        this.addNum.text = string.Format(DataMgr.GetString(-2273),countNum);
        this.count.text = string.Format(DataMgr.GetString(-2190),countNum);
        this.RefreshMoneyIcon();
        this.RefreshMoney();
        // Example: a limit of 5 with 4 already given leaves max 1.
        max = DataMgr.GetGuildWarGuWuCount() - (int)maxData["ownsupport"];
        // With exactly one boost left neither button can change countNum, so both are disabled, on
        // the next frame.
        if (max == 1)
        {
            Helper.NextFrameExecute(this, () =>
            {
                Helper.DisableBtnTouch(decreaseBtn);
                Helper.DisableBtnTouch(addBtn);
            });
        }
    }
    void AddEvent()
    {
        // Example with max 3: two presses take countNum from 1 to 3, and the second press also
        // disables the add button.
        if (countNum < max)
        {
            countNum++;
            addNum.text = string.Format(DataMgr.GetString(-2273), countNum);
            RefreshMoney();
            count.text = string.Format(DataMgr.GetString(-2190),countNum);
        }
        if (countNum == max)
        {
            Helper.DisableBtnTouch(addBtn);
        }
    }
    void DecreaseEvent()
    {
        if (countNum > 1)
        {
            countNum--;
            addNum.text = string.Format(DataMgr.GetString(-2273),countNum);
            count.text = string.Format(DataMgr.GetString(-2190),countNum);
            RefreshMoney();
            // Any decrease leaves room below max, so the add button is enabled again.
            Helper.EnableBtnTouch(addBtn);
        }
    }
    void CloseEvent()
    {
        Destroy(this.gameObject);
        // Shows the parent's panel child again and has the parent redraw its values and close
        // itself if the limit is now reached.
        if (parent != null)
        {
            GameObject _parent = Helper.FindObject(parent, "panel");
            _parent.SetActive(true);
            TalsaRiaEncourageFightPanelScript encourageFight = parent.GetComponent<TalsaRiaEncourageFightPanelScript>();
            if (encourageFight != null)
            {
                encourageFight.RefreshInfo();
                encourageFight.CheckAddFullExit();
            }
        }
    }
    /// <summary>
    /// The gold case compares GamePlayer.COIN, the power case GamePlayer.POWER and the shuijin case
    /// GamePlayer.CRYSTAL with the count times the matching Config price. A
    /// shortfall on gold opens the coin exchange; the other two show a message.
    /// </summary>
    void EncourageEvent()
    {
        switch (showtype)
        {
            case showTypeEnum.gold:
                if (GameMgr.GamePlayer.COIN < countNum * (int)DataMgr.Config["ghwar_Atk"])
                {
                    TalsaRiaShopRefeshScript.Create(TalsaRiaShopRefeshScript.ShowType.ExchangeCoin);
                    return;
                }
                break;
            case showTypeEnum.power:
                if (GameMgr.GamePlayer.POWER < countNum * (int)DataMgr.Config["ghwar_HP"])
                {
                    Dialog.ShowBox(DataMgr.GetString(20));
                    return;
                }
                break;
            case showTypeEnum.shuijin:
                if (GameMgr.GamePlayer.CRYSTAL < countNum * (int)DataMgr.Config["ghwar_Def"])
                {
                    Dialog.ShowBox(DataMgr.GetString(30));
                    return;
                }
                break;
            default:
                break;
        }
        JsonData json = Helper.GetNewJsonWithPlayerId();
        // The request carries the target's uid, the currency type number and the count.
        json["otheruid"] = (int)info["uid"];
        json["type"] = (int)showtype;
        json["times"] = countNum;
        Message.Send("guildfightsupport", json,
            (JsonData json1) =>
            {
                if (Helper.CheckBackMessageError(json1))
                {
                    if (showtype == showTypeEnum.shuijin)
                    {
                        // Crystals spent are the held amount minus the reply's crystal value,
                        // reported per boost with integer division. Example: 100 held, 69 returned
                        // and 3 boosts report 31/3 = 10.
                        var resum = GameMgr.GamePlayer.CRYSTAL - (int) json1["crystal"];
                        StatisticsScript.UseCrystal(countNum, StatisticsScript.UseCrystalType.GuildGuWu, resum/countNum);
                    }
                    TalsaRiaMainIconscripts.UpdateMainIconsDatas(json1);
                    // Writes the reply into the shared target record so the parent panel shows the
                    // new boost totals when it refreshes.
                    info["addblood"] = (int)json1["otheraddblood"];
                    info["addattack"] = (int)json1["otheraddattack"];
                    info["adddef"] = (int)json1["otheradddef"];
                    info["besupport"] = (int)json1["othersupport"];
                    info["support"] = (int)json1["otherbesupport"];
                    // Both counters grow by the count just bought, so the parent's limit check
                    // sees the new ownsupport.
                    maxData["ownsupport"] = (int)maxData["ownsupport"] + countNum;
                    maxData["otherbesupport"] = (int)maxData["otherbesupport"] + countNum;
                    int stringId=0;
                    switch (showtype)
                    {
                        case showTypeEnum.gold:
                            stringId = -2259;
                            break;
                        case showTypeEnum.power:
                            stringId = -2260;
                            break;
                        case showTypeEnum.shuijin:
                            stringId = -2261;
                            break;
                        default:
                            break;
                    }
                    // Confirmation names the currency through the same string ids as
                    // RefreshMoneyIcon, followed by the count.
                    Dialog.ShowBox(string.Format(DataMgr.GetString(-2262), DataMgr.GetString(stringId),countNum));
                    CloseEvent();
                }
                else
                {
                    int error = Helper.GetErrorId(json1);
                    Dialog.ShowBox(DataMgr.GetString(error));
                }
            });
    }
}

/*
 * Shows the black market ticket prices and full-streak rewards, then buys a ticket and hands over
 * to the streak panel. Start previews the rewards for both currencies and asks the server for the
 * prices. Each buy or exit goes through a confirmation window first. On a successful purchase the
 * streak state in GameMgr is set from the reply, the streak panel opens under the same room, and
 * Close notifies CloseEvent and destroys this window.
 */
using System;
using UnityEngine;
using LitJson;

/// <summary>
/// Black market entry, opened from the battlefield hub when no streak runs: it shows the price of a
/// streak ticket in coin and in crystal ("blackmarketask") with the reward for a full streak of
/// each, and buys a ticket ("openblackpk"), after which the streak panel opens.
/// </summary>
public class TalsaRiaBlackmarketScript : MonoBehaviour
{
    /// <summary>
    /// The win count of a full streak, used only to preview its rewards.
    /// </summary>
    const int MaxWinCount = 6;

    public UIButton goldBtn;
    public UIButton crystalBtn;
    public UIButton closeBtn;
    public UILabel goldPriceLbl;
    public UILabel crystalPriceLbl;
    public UIGrid goldRewardGrid;
    public UIGrid crystalRewardGrid;

    public event Action CloseEvent;

    private ZhanChangRoom room;

    public static TalsaRiaBlackmarketScript Create(ZhanChangRoom parent)
    {
        TalsaRiaBlackmarketScript script = TalsaRiaMgr.CreateWindow<TalsaRiaBlackmarketScript>("UIs/HeiShiPk/BlackMarket");
        script.transform.parent = parent.transform;
        script.room = parent;
        return script;
    }

    void Start()
    {
        // The price passed along is the label text, which holds the prefab's text until
        // "blackmarketask" replies.
        EventDelegate.Add(goldBtn.onClick, () => BuyTicket(GameMgr.blackMarkTickTypeEnum.money, TalsaRiaShopRefeshScript.ShowType.BlackMarketGold, goldPriceLbl.text));
        EventDelegate.Add(crystalBtn.onClick, () => BuyTicket(GameMgr.blackMarkTickTypeEnum.cystal, TalsaRiaShopRefeshScript.ShowType.BlackMarketCrystal, crystalPriceLbl.text));
        // Leaving needs confirming; Close runs only on the confirm button.
        EventDelegate.Add(closeBtn.onClick, () => TalsaRiaShopRefeshScript.Create(TalsaRiaShopRefeshScript.ShowType.ExitBlackMarket).OnClickSureDelegateEvent += obj => Close());
        ShowRewards(goldRewardGrid, MoneyType.Coin);
        ShowRewards(crystalRewardGrid, MoneyType.Crystal);
        Message.Send("blackmarketask", Helper.GetNewJsonWithPlayerId(), (JsonData jsd) =>
        {
            if (Helper.CheckBackMessageError(jsd))
            {
                goldPriceLbl.text = jsd["needcoin"].ToString();
                crystalPriceLbl.text = jsd["needcrystal"].ToString();
            }
            else
            {
                Dialog.ShowBox(DataMgr.GetString(Helper.GetErrorId(jsd)));
            }
        });
    }

    void ShowRewards(UIGrid grid, MoneyType type)
    {
        foreach (ItemReward item in DataMgr.GetRewardFromBmpkData(MaxWinCount, type))
        {
            TalsaRiaBlackRewardCellScript.Create(grid.gameObject, item);
        }
        grid.repositionNow = true;
    }

    /// <summary>
    /// After the confirmation the server takes the price; the reply starts the streak with full
    /// lives and no wins.
    /// </summary>
    void BuyTicket(GameMgr.blackMarkTickTypeEnum type, TalsaRiaShopRefeshScript.ShowType showType, string price)
    {
        // Each tap opens a new confirmation window with its own handler, so a purchase is sent
        // only after confirming.
        TalsaRiaShopRefeshScript.Create(showType, price).OnClickSureDelegateEvent += obj =>
        {
            JsonData send = Helper.GetNewJsonWithPlayerId();
            send["type"] = (int)type;
            Message.Send("openblackpk", send, (JsonData jsd) =>
            {
                if (Helper.CheckBackMessageError(jsd))
                {
                    TalsaRiaMainIconscripts.UpdateMainIconsDatas(jsd);
                    GameMgr.blackMarkWin = (int)jsd["blackpkwin"];
                    // Losses are the total lives minus the lives left, so with 3 lives in total
                    // and 3 left the count is 0.
                    GameMgr.blackMarkLost = DataMgr.illegalMarketLostCount - (int)jsd["blackpkhp"];
                    GameMgr.blackMarkTickType = (GameMgr.blackMarkTickTypeEnum)(int)jsd["blackusetype"];
                    // The streak panel is created under the room before this window is destroyed.
                    HeiShiShowPanelScript.Create(room, GameMgr.blackMarkWin, (int)jsd["blackpkhp"]);
                    Close();
                }
                else
                {
                    Dialog.ShowBox(DataMgr.GetString(Helper.GetErrorId(jsd)));
                }
            });
        };
    }

    void Close()
    {
        // Listeners hear about both the exit and a purchase, before the object goes away.
        if (CloseEvent != null)
        {
            CloseEvent();
        }
        Destroy(gameObject);
    }
}

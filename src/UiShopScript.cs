using System;
using UnityEngine;
using LitJson;

/// <summary>
/// The shop window for GameMgr.GameShop (main, arena, battlefield, guild, goblin, smelter and
/// ladder shops): the goods of the "shop" reply, the balance of the shop's currency, the next
/// restock time and a paid refresh.
/// </summary>
public class UiShopScript : MonoBehaviour
{
    /// <summary>
    /// Slots made once per shop window; a reply's "shopdata" holds at most this many goods.
    /// </summary>
    public const int ShopItemMaxNum = 12;

    public static UiShopScript Inst = null;

    public UIButton closeBtn;
    public UIButton refreshBtn;
    public UIGrid shopShowGrid;
    public UILabel RefeshText;
    public UILabel coinLbl;
    public UILabel moneyLbl;
    public UISprite moneyIcon;

    public event Action CloseEvent;

    private GameObject[] gobjsingalShop;

    /// <summary>
    /// Opens the window, then asks for the goods; wait shows the waiting screen meanwhile.
    /// </summary>
    public static void CreateNetWork(bool wait)
    {
        UiShopScript uis = TalsaRiaMgr.CreateWindow<UiShopScript>("UIs/shop/ShopBackground");
        if (wait)
        {
            NfCommonInterface.ShopInterfaceSyn("shop", uis, null);
        }
        else
        {
            NfCommonInterface.ShopInterface("shop", uis, null);
        }
    }

    void Awake()
    {
        Inst = this;
        GameObject prefab = Resources.Load("UIs/shop/ShopSprite") as GameObject;
        gobjsingalShop = new GameObject[ShopItemMaxNum];
        for (int i = 0; i < ShopItemMaxNum; i++)
        {
            gobjsingalShop[i] = NGUITools.AddChild(shopShowGrid.gameObject, prefab);
            gobjsingalShop[i].SetActive(false);
        }
        RefeshText.gameObject.SetActive(false);
    }

    void Start()
    {
        EventDelegate.Add(closeBtn.onClick, Close);
        EventDelegate.Add(refreshBtn.onClick, OnTouchRefresh);
        UpdateUI();
    }

    /// <summary>
    /// Draws GameMgr.GamePlayer.JsonShopData, which the reply has just filled.
    /// </summary>
    public void SetShopData(JsonData jsd)
    {
        int count = GameMgr.GamePlayer.JsonShopData.Count;
        for (int i = 0; i < ShopItemMaxNum; i++)
        {
            gobjsingalShop[i].SetActive(i < count);
            if (i < count)
            {
                gobjsingalShop[i].GetComponent<UiSingalShopScript>().initshopdata(GameMgr.GamePlayer.JsonShopData[i]);
            }
        }
        shopShowGrid.repositionNow = true;
    }

    /// <summary>
    /// Both times are "year-month-day-hour-minute-second". Shows the restock hour ("tomorrow" when
    /// the day changes) and reloads the goods at that time.
    /// </summary>
    public void ShopHandelStart(string nowdate, string shoprefresh)
    {
        DateTime now = ParseTime(nowdate);
        DateTime next = ParseTime(shoprefresh);
        RefeshText.gameObject.SetActive(true);
        RefeshText.text = string.Format(DataMgr.GetString(next.Day != now.Day ? 5297 : 58), next.Hour);
        CancelInvoke("ReloadShop");
        Invoke("ReloadShop", (float)(next - now).TotalSeconds);
    }

    static DateTime ParseTime(string time)
    {
        int[] v = Array.ConvertAll(time.Split('-'), int.Parse);
        return new DateTime(v[0], v[1], v[2], v[3], v[4], v[5]);
    }

    void ReloadShop()
    {
        NfCommonInterface.ShopInterface("shop", this, null);
    }

    /// <summary>
    /// The smelter shop has no timed restock: its goods change only when smelting coin is spent.
    /// </summary>
    public void RongLianRefresh()
    {
        CancelInvoke("ReloadShop");
        RefeshText.gameObject.SetActive(false);
    }

    /// <summary>
    /// Shows the coin and the balance of the currency this shop sells for.
    /// </summary>
    public void UpdateUI()
    {
        MoneyType type = ShopMoney();
        coinLbl.text = GameMgr.GamePlayer.COIN.ToString();
        moneyLbl.text = Balance(type).ToString();
        IconData icon = Helper.GetIconSprite(Helper.GetMoneyIcon(type));
        moneyIcon.atlas = icon.atlas;
        moneyIcon.spriteName = icon.name;
    }

    static MoneyType ShopMoney()
    {
        switch (GameMgr.GameShop)
        {
            case ShopType.ARENASHOP: return MoneyType.Honor;
            case ShopType.ZHANGCHANG: return MoneyType.FightCoin;
            case ShopType.GONGHUISHOP: return MoneyType.GroupCoin;
            case ShopType.GoblinShop: return MoneyType.GoblinCoin;
            case ShopType.RongLianShop: return MoneyType.RongLianCoin;
            case ShopType.TianTiPvpShop: return MoneyType.tiantiPvpCoin;
            default: return MoneyType.Crystal;
        }
    }

    static int Balance(MoneyType type)
    {
        switch (type)
        {
            case MoneyType.Honor: return GameMgr.GamePlayer.HONOR;
            case MoneyType.FightCoin: return GameMgr.GamePlayer.ZHANGCHANGCOIN;
            case MoneyType.GroupCoin: return GuildManager.GetInstance().guildCoin;
            case MoneyType.GoblinCoin: return GameMgr.GamePlayer.GoblinCoin;
            case MoneyType.RongLianCoin: return GameMgr.GamePlayer.RCoin;
            // Ladder coins are counted as item 69975 in the bag.
            case MoneyType.tiantiPvpCoin: return GameMgr.GamePlayer.GetItemNum(69975);
            default: return GameMgr.GamePlayer.CRYSTAL;
        }
    }

    /// <summary>
    /// Asks the refresh price first; the refresh panel opens under this window, which it updates
    /// after paying, and its sure button reloads the goods with "shoprefresh".
    /// </summary>
    void OnTouchRefresh()
    {
        JsonData send = Helper.GetNewJsonWithPlayerId();
        send["type"] = (int)GameMgr.GameShop;
        Message.SendAsyn("shoprefreshask", send, (JsonData jsd) =>
        {
            int error = (int)jsd["error"];
            if (error == 0)
            {
                TalsaRiaShopRefeshScript.Create(gameObject, TalsaRiaShopRefeshScript.ShowType.RefeshShopShow, jsd).OnClickSureDelegateEvent +=
                    (TalsaRiaShopRefeshScript obj) => NfCommonInterface.ShopInterface("shoprefresh", this, null);
            }
            else
            {
                Dialog.ShowBox(DataMgr.GetString(error));
            }
        });
    }

    void Close()
    {
        Inst = null;
        if (CloseEvent != null)
        {
            CloseEvent();
        }
        Destroy(gameObject);
    }
}

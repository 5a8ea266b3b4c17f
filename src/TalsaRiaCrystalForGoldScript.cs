using System;
using UnityEngine;
using LitJson;

/// <summary>
/// Coin exchange: shows what one exchange costs in crystal, the coin it gives and the exchanges
/// left today ("buycoinask"), and exchanges through "buything" with the ExchangeCoin purchase
/// type. The callback given to Create hears on close whether any exchange was made.
/// </summary>
public class TalsaRiaCrystalForGoldScript : MonoBehaviour
{
    public UILabel crystalLbl;
    public UILabel coinLbl;
    public UILabel timesLbl;
    public UIButton exchangeBtn;
    public UIButton closeBtn;

    private Action<bool> callback;
    private bool used;
    private int needCrystal;
    private int times;

    public static TalsaRiaCrystalForGoldScript Create()
    {
        return TalsaRiaMgr.CreateWindow<TalsaRiaCrystalForGoldScript>("UIs/shop/CrystalForGold");
    }

    public static TalsaRiaCrystalForGoldScript Create(Action<bool> callback)
    {
        TalsaRiaCrystalForGoldScript script = Create();
        script.callback = callback;
        return script;
    }

    void Start()
    {
        EventDelegate.Add(exchangeBtn.onClick, OnExchange);
        EventDelegate.Add(closeBtn.onClick, Close);
        AskPrice();
    }

    void AskPrice()
    {
        Message.Send("buycoinask", Helper.GetNewJsonWithPlayerId(), (JsonData jsd) =>
        {
            if (Helper.CheckBackMessageError(jsd))
            {
                needCrystal = (int)jsd["needcrystal"];
                times = (int)jsd["times"];
                crystalLbl.text = needCrystal.ToString();
                coinLbl.text = jsd["getcoin"].ToString();
                timesLbl.text = times.ToString();
            }
            else
            {
                Dialog.ShowBox(DataMgr.GetString(Helper.GetErrorId(jsd)));
            }
        });
    }

    /// <summary>
    /// No exchanges left shows string 48 and too little crystal string 30, without a request.
    /// </summary>
    void OnExchange()
    {
        if (times <= 0)
        {
            Dialog.ShowBox(DataMgr.GetString(48));
            return;
        }
        if (GameMgr.GamePlayer.CRYSTAL < needCrystal)
        {
            Dialog.ShowBox(DataMgr.GetString(30));
            return;
        }
        JsonData send = Helper.GetNewJsonWithPlayerId();
        send["type"] = (int)TalsaRiaShopRefeshScript.ShowType.ExchangeCoin;
        send["level"] = 0;
        Message.Send("buything", send, (JsonData jsd) =>
        {
            if (Helper.CheckBackMessageError(jsd))
            {
                used = true;
                TalsaRiaMainIconscripts.UpdateMainIconsDatas(jsd);
                AskPrice();
            }
            else
            {
                Dialog.ShowBox(DataMgr.GetString(Helper.GetErrorId(jsd)));
            }
        });
    }

    void Close()
    {
        if (callback != null)
        {
            callback(used);
        }
        Destroy(gameObject);
    }
}

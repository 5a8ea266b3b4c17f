using System;
using UnityEngine;
using LitJson;

/// <summary>
/// Coin exchange: each tap exchanges crystal for coin through "buything" with the ExchangeCoin
/// purchase type, as TalsaRiaShopRefeshScript sends its purchase types; the server prices it and
/// counts the exchanges left ("times" in the reply). The callback given to Create hears on close
/// whether any exchange was made.
/// </summary>
public class TalsaRiaCrystalForGoldScript : MonoBehaviour
{
    public UILabel infoLbl;
    public UILabel timesLbl;
    public UIButton exchangeBtn;
    public UIButton closeBtn;

    private Action<bool> callback;
    private bool used;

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
        infoLbl.text = DataMgr.GetString(-2219);
        EventDelegate.Add(exchangeBtn.onClick, OnExchange);
        EventDelegate.Add(closeBtn.onClick, Close);
    }

    void OnExchange()
    {
        JsonData send = Helper.GetNewJsonWithPlayerId();
        send["type"] = (int)TalsaRiaShopRefeshScript.ShowType.ExchangeCoin;
        send["level"] = 0;
        Message.Send("buything", send, (JsonData jsd) =>
        {
            if (Helper.CheckBackMessageError(jsd))
            {
                used = true;
                TalsaRiaMainIconscripts.UpdateMainIconsDatas(jsd);
                timesLbl.text = jsd["times"].ToString();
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

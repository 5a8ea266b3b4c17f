/*
 * Sends the typed code in a new request and, on a successful reply, updates the main icons and
 * bags from it, then shows the rewards it lists and closes. On failure it shows the error and
 * stays open for another try.
 */
using UnityEngine;
using LitJson;

/// <summary>
/// Redeems a gift code ("exchangecode") and shows what it gave.
/// </summary>
public class TalsaRiaExchangeCodeScript : MonoBehaviour
{
    public UIInput codeInput;
    public UIButton sureBtn;
    public UIButton closeBtn;

    public static TalsaRiaExchangeCodeScript Create()
    {
        return TalsaRiaMgr.CreateWindow<TalsaRiaExchangeCodeScript>("UIs/MainScreen/ExchangeCode");
    }

    void Start()
    {
        EventDelegate.Add(sureBtn.onClick, OnSure);
        EventDelegate.Add(closeBtn.onClick, () => Destroy(gameObject));
    }

    void OnSure()
    {
        JsonData send = Helper.GetNewJsonWithPlayerId();
        // The code is sent exactly as typed, with no trimming and no check for an empty value.
        send["code"] = codeInput.value;
        Message.Send("exchangecode", send, (JsonData jsd) =>
        {
            if (Helper.CheckBackMessageError(jsd))
            {
                TalsaRiaMainIconscripts.UpdateMainIconsDatas(jsd);
                GameMgr.GamePlayer.UpdatePlayerBags(jsd);
                TalsaRiaIsGetTaskRewardScript.Create(DataMgr.GetRewardDataFromJsonGetVersion(jsd, false));
                Destroy(gameObject);
            }
            else
            {
                Dialog.ShowBox(DataMgr.GetString(Helper.GetErrorId(jsd)));
            }
        });
    }
}

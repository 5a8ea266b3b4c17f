using UnityEngine;
using LitJson;

/// <summary>
/// Rename window from the player info screen. The price is confirmed first (the rename card
/// dialog), then "changename" renames; the server checks the name and the crystal.
/// </summary>
public class TalsaRiaChangeNameScript : MonoBehaviour
{
    public UIInput nameInput;
    public UIButton sureBtn;
    public UIButton closeBtn;

    public static TalsaRiaChangeNameScript Create()
    {
        return TalsaRiaMgr.CreateWindow<TalsaRiaChangeNameScript>("UIs/MainScreen/ChangeName");
    }

    void Start()
    {
        EventDelegate.Add(sureBtn.onClick, OnSure);
        EventDelegate.Add(closeBtn.onClick, () => Destroy(gameObject));
    }

    void OnSure()
    {
        string name = nameInput.value;
        TalsaRiaShopRefeshScript.Create(TalsaRiaShopRefeshScript.ShowType.ChangeName).OnClickSureDelegateEvent += obj =>
        {
            JsonData send = Helper.GetNewJsonWithPlayerId();
            send["name"] = name;
            Message.Send("changename", send, (JsonData jsd) =>
            {
                if (Helper.CheckBackMessageError(jsd))
                {
                    TalsaRiaMainIconscripts.UpdateMainIconsDatas(jsd);
                    GameMgr.GamePlayer.NAME = name;
                    // The rename price steps up with this count.
                    GameMgr.GamePlayer.changeNameNum++;
                    UiPlayerMsg.RefreshPlayerName();
                    Destroy(gameObject);
                }
                else
                {
                    Dialog.ShowBox(DataMgr.GetString(Helper.GetErrorId(jsd)));
                }
            });
        };
    }
}

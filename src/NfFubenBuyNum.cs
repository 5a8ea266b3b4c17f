/*
 * Dialog for buying extra attempts, either for a dungeon level (Fuben) or for a PvE level (Tuitu),
 * depending on which factory built it. Start prices the next purchase from the number already
 * bought. When that number equals the VIP limit, it hides the cost and shows the VIP button
 * instead. OK sends a request to the server and closes the dialog at once without waiting for the
 * reply. A reply with error 0 updates the crystal, purchase count and remaining attempts and calls
 * the callback; any other error shows the string keyed by that error code.
 */
using UnityEngine;
using LitJson;
public class NfFubenBuyNum : MonoBehaviour {
    private int Id;
    private FuBenLevel fl;
    private MessageCallback callback;
	public UILabel moneyLabel;
	public UILabel numLabel;
    public UIButton okBtn;
    public UIButton closeBtn;
	public GameObject consume;
    public UIButton vipBtn;
    enum Type
    {
        Tuitu,
        Fuben
    }

    /// <summary>
    /// Decides which branch Start and OnBuy take.
    /// </summary>
    private Type type;
    //--------------------------------------------------
    public static NfFubenBuyNum Create(FuBenLevel fl, int fubenId, MessageCallback callback)
    {
        NfFubenBuyNum roleEquip = TalsaRiaMgr.CreateWindow<NfFubenBuyNum>("UIs/Level/prefabs/FubenBuyNumWindow");
        roleEquip.fl = fl;
        roleEquip.Id = fubenId;
        roleEquip.callback = callback;
        roleEquip.type = Type.Fuben;
        return roleEquip;
    }

    /// <summary>
    /// Leaves fl unset; the Tuitu path uses only Id, as a key into GameMgr.levelInfos.
    /// </summary>
    public static NfFubenBuyNum CreateTuiTu(int levelId, MessageCallback callback)
    {
        NfFubenBuyNum roleEquip = TalsaRiaMgr.CreateWindow<NfFubenBuyNum>("UIs/Level/prefabs/FubenBuyNumWindow");
        roleEquip.Id = levelId;
        roleEquip.callback = callback;
        roleEquip.type = Type.Tuitu;
        return roleEquip;
    }

	// Use this for initialization
	void Start () {
		EventDelegate.Add(okBtn.onClick, OnBuy);
		EventDelegate.Add(closeBtn.onClick, OnClose);
		EventDelegate.Add(vipBtn.onClick, OnVip);
        switch (type)
        {
            case Type.Fuben:
                int maxBuyCount = VipBuyInfoData.GetInstance().GetResetFuBenLimitByVipLv(GameMgr.GamePlayer.VIP);
                // Purchase is allowed only while the count differs from the VIP limit; numLabel's
                // own text is the format template, and its {0} is replaced by the count so far.
                if (fl.buyNum != maxBuyCount)
                {
                    int val = VipBuyInfoData.GetInstance().GetResetFuBenMoneyByUseCount(fl.buyNum);
                    moneyLabel.text = val.ToString();
                    numLabel.text = string.Format(numLabel.text, fl.buyNum);
                }
                else
                {
                    SetBuyBtn(false);
                }
                
                break;
            case Type.Tuitu:
                // A level missing from GameMgr.levelInfos disables purchase.
                if (GameMgr.levelInfos.ContainsKey(Id))
                {
                    GameMgr.Level level = GameMgr.levelInfos[Id];
                    int maxBuyCount2 = VipBuyInfoData.GetInstance().GetResetPveLimitByVipLv(GameMgr.GamePlayer.VIP);
                    if (level.buynum != maxBuyCount2)
                    {
                        int val = VipBuyInfoData.GetInstance().GetResetPveMoneyByUseCount(level.buynum);
                        moneyLabel.text = val.ToString();
                        numLabel.text = string.Format(numLabel.text, level.buynum);
                    }
                    else
                    {
                        SetBuyBtn(false);
                    }
                }
                else
                {
                    SetBuyBtn(false);
                }
                
                break;
        }

    }

    /// <summary>
    /// false hides the cost block and shows the VIP button; true does the reverse.
    /// </summary>
    private void SetBuyBtn(bool enable)
    {
        consume.SetActive(enable);
        vipBtn.gameObject.SetActive(!enable);
    }
	void OnClose()
	{
		Destroy(gameObject);
	}
    void OnVip()
    {

    }

    void OnBuy()
    {
        switch (type)
        {
            case Type.Fuben:
                BuyFuben();
                break;
            case Type.Tuitu:
                BuyTuitu();
                break;
        }
        // Closes right after sending, so the reply is handled after this dialog is gone.
        OnClose();
    }

    private void BuyFuben()
    {
        JsonData data = new JsonData();
        data["uid"] = GameMgr.GamePlayer.UID;
        data["chapterid"] = Id;
        data["level"] = fl.id;
        Message.Send("bosscopybuytimes", data, delegate(JsonData jsd)
        {
            int error = (int)jsd["error"];
            if (error == 0)
            {
                // On success, crystal and remaining attempts are taken from the server reply,
                // while buyNum is incremented locally.
                GameMgr.GamePlayer.CRYSTAL = (int)jsd["crystal"];
                fl.buyNum++;
                fl.remainNum = (int)jsd["nowtimes"];
                TalsaRiaMainIconscripts.UpdateMainIconsDatas();
                callback(jsd);
            }
            else
            {
                Dialog.ShowBox(DataMgr.GetString(error));
            }
        });
    }
    private void BuyTuitu()
    {
        JsonData data = new JsonData();
        data["uid"] = GameMgr.GamePlayer.UID;
        data["level"] = Id;
        Message.Send("pkbuytimes", data, delegate(JsonData jsd)
        {
            int error = (int)jsd["error"];
            if (error == 0)
            {
                GameMgr.GamePlayer.CRYSTAL = (int)jsd["crystal"];
                // When the level is missing locally, the crystal is still updated and the callback
                // still runs.
                if (GameMgr.levelInfos.ContainsKey(Id))
                {
                    GameMgr.Level level = GameMgr.levelInfos[Id];
                    level.buynum++;
                    level.num = (int)jsd["nowtimes"];

                }
                TalsaRiaMainIconscripts.UpdateMainIconsDatas();
                callback(jsd);
            }
            else
            {
                Dialog.ShowBox(DataMgr.GetString(error));
            }
        });
    }
}

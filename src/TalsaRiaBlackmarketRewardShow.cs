using UnityEngine;
using LitJson;

/// <summary>
/// The reward view of the black market streak panel, shown once the streak ended (all wins or all
/// lives gone): the reward earned with the wins reached and the ticket paid, and the claim button
/// ("getblackreward"), which ends the streak.
/// </summary>
public class TalsaRiaBlackmarketRewardShow : MonoBehaviour
{
    public UILabel winLbl;
    public UILabel liveLbl;
    public UIGrid rewardGrid;
    public UIButton getBtn;

    void Start()
    {
        EventDelegate.Add(getBtn.onClick, OnGetReward);
    }

    public void InitData(int live, int win, MoneyType type)
    {
        winLbl.text = win.ToString();
        liveLbl.text = live.ToString();
        foreach (Transform child in rewardGrid.GetChildList())
        {
            DestroyImmediate(child.gameObject);
        }
        foreach (ItemReward item in DataMgr.GetRewardFromBmpkData(win, type))
        {
            TalsaRiaBlackRewardCellScript.Create(rewardGrid.gameObject, item);
        }
        rewardGrid.repositionNow = true;
    }

    /// <summary>
    /// The reply carries the rewards and the reset streak; the streak panel closes with it.
    /// </summary>
    void OnGetReward()
    {
        Message.Send("getblackreward", Helper.GetNewJsonWithPlayerId(), (JsonData jsd) =>
        {
            if (Helper.CheckBackMessageError(jsd))
            {
                TalsaRiaMainIconscripts.UpdateMainIconsDatas(jsd);
                GameMgr.GamePlayer.UpdatePlayerBags(jsd);
                GameMgr.blackMarkWin = (int)jsd["blackpkwin"];
                GameMgr.blackMarkLost = DataMgr.illegalMarketLostCount - (int)jsd["blackpkhp"];
                TalsaRiaIsGetTaskRewardScript.Create(DataMgr.GetRewardDataFromJsonGetVersion(jsd, false));
                Destroy(GetComponentInParent<HeiShiShowPanelScript>().gameObject);
            }
            else
            {
                Dialog.ShowBox(DataMgr.GetString(Helper.GetErrorId(jsd)));
            }
        });
    }
}

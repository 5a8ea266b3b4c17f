/*
 * Shows the small-battle reward window, with fixed texts from string ids and two reward slots
 * filled from the xiaoduizhanreward config.
 */
using UnityEngine;
using LitJson;

public class TalsaRiaGhXiaoBattleRewadPanelScript : MonoBehaviour
{
    public UILabel vice_title;
    public UILabel detailInfo;
    public UILabel rewardTitle;
    public UiSingleEuip[] rewardItem;

    public UIButton closeBtn;
    public static void Create()
    {
        TalsaRiaMgr.CreateWindow<TalsaRiaGhXiaoBattleRewadPanelScript>("UIs/gonghui/gongHuiBattle/GhXiaoBattleRewadPanel");
    }


    void InitString()
    {
        vice_title.text = DataMgr.GetString(5456);
        detailInfo.text = DataMgr.GetString(5457);
        rewardTitle.text = DataMgr.GetString(5458);
    }

    /// <summary>
    /// Each config row is read as a table id and a count. Rows 0 and 1 fill rewardItem slots 0 and
    /// 1, so the config needs at least two rows and the array at least two slots.
    /// </summary>
    void InitReward()
    {
        JsonData rewardDB = DataMgr.Config["xiaoduizhanreward"];

        int r1_itemIndex = 0;
        int r2_itemIndex = 1;

        int r1_tableID = (int)rewardDB[r1_itemIndex][0];
        int r1_num = (int)rewardDB[r1_itemIndex][1];

        int r2_tableID = (int)rewardDB[r2_itemIndex][0];
        int r2_num = (int)rewardDB[r2_itemIndex][1];

        rewardItem[r1_itemIndex].InitDropData(r1_tableID, r1_num, true);
        rewardItem[r2_itemIndex].InitDropData(r2_tableID, r2_num, true);
    }

    void Start()
    {
        EventDelegate.Add(closeBtn.onClick , () =>
        {
            Destroy(gameObject);
        });

        InitString();
        InitReward();
    }
}

/*
 * Shows one check-in reward tier: a label with the required check-in count and one reward item for
 * each entry read from the tier's reward data. Create loads the cell and stores the tier data,
 * which Start then reads.
 */
using UnityEngine;
using LitJson;
using System.Collections.Generic;

public class TalsaRiaGongHuiRewardCell : MonoBehaviour {

    public UILabel num;
    public UIGrid grid;
    private JsonData rewardJson;

    public static void Create(GameObject parent,JsonData json)
    {
        var go = TalsaRiaMgr.LoadControl<TalsaRiaGongHuiRewardCell>(parent, "UIs/gonghui/GongHuiRewardCell");
        go.rewardJson = json;
    }

	void Start ()
	{
	    InitData();
	    AddReward();
	}

    private void InitData()
    {
        // The sign count fills the format string with id -2113.
        num.text = string.Format(DataMgr.GetString(-2113), (int)rewardJson["signcount"]);
    }

    private void AddReward()
    {
        List<ItemReward> rewardList = DataMgr.GetRewardDataFromJson(rewardJson["rewardid"], true);

        for (int i = 0; i < rewardList.Count; i++)
        {
            TalsaRiaEveryDayRewardScript.CreateTask(grid.gameObject, rewardList[i]);
        }
    }
}

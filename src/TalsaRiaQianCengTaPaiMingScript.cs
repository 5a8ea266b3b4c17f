/*
 * One ranking window shared by three boards: the tower, the black market and the xdz guild rank.
 * Each static creator sends its request. On error 0 it opens that board's prefab and stores the
 * rank data, reward data and board type; any other error shows an info dialog. Start then wires
 * buttons, ParseJson builds the rows and reward icons, and Start fills the title and the player's
 * own row by type. In the rank array, the last element is the player's own entry and the elements
 * before it are the list rows.
 */
using UnityEngine;
using LitJson;

public class TalsaRiaQianCengTaPaiMingScript : MonoBehaviour {

    /// <summary>
    /// xdzPaiMing takes the next value, 2.
    /// </summary>
    private enum ShowScriptType
    {
        qianchengta = 0,  //千层塔
        blackmarket = 1, // 黑市
        xdzPaiMing,
    }


    public UIGrid list;
    public UILabel info;

    public UILabel title;
    public TalsaRiaQianCengtaPaiMingCell NameTitle;
    public TalsaRiaQianCengtaPaiMingCell SelfInfo;

    public UIButton getRewardBtn;
    public UiSingleEuip[] rewards;

    public UIButton colseBtn;

    //--数据 上一层数据
    JsonData infodata;
    //--奖励数据
    JsonData randreward;
    /// <summary>
    /// True when the "Now" prefab was opened, i.e. the server reported no pending reward; ParseJson
    /// uses it to choose own-rank rewards.
    /// </summary>
    bool xdzShowNow = false;
    /// <summary>
    /// Taken from the last rank entry, or 0 when the array is empty; it keys XdzrewardDataList when
    /// claiming.
    /// </summary>
    int selfRank = 0;
    /// <summary>
    /// Copy of the server's ishavereward flag; Start uses it to show or hide the claim button.
    /// </summary>
    bool showNow = false;
    //scripete show type qianchengta blackmarket
    private ShowScriptType scriptType;

    public static void CreateXDZPaiMing()
    {
        JsonData param = Helper.GetNewJsonWithPlayerId();

        Message.Send("smallguildrank", param, (json) => {

            int error = (int)json["error"];

            if (error == 0)
            {
                TalsaRiaQianCengTaPaiMingScript infoScript = null;
                // A value of 1 selects the "Past" prefab with a claim, any other value the "Now"
                // prefab.
                var ishavereward = (int)json["ishavereward"] == 1 ? true: false;
                if(ishavereward ==true )
                {
                    infoScript = TalsaRiaMgr.CreateWindow<TalsaRiaQianCengTaPaiMingScript>("UIs/Arena/Prefabs/XDZPaiMingInfoPanelPast");
                    infoScript.xdzShowNow = false;
                }
                else
                {
                    infoScript = TalsaRiaMgr.CreateWindow<TalsaRiaQianCengTaPaiMingScript>("UIs/Arena/Prefabs/XDZPaiMingInfoPanelNow");
                    infoScript.xdzShowNow = true;
                }
                // These fields are set after CreateWindow returns and before Start runs, so
                // ParseJson sees them.
                infoScript.showNow = ishavereward;
                infoScript.infodata = json["doallrank"];
                
                infoScript.scriptType = ShowScriptType.xdzPaiMing;
            }
            else
            {
                Dialog.ShowInfo(DataMgr.GetString(error));
            }
        });
    }

    public static void CreateHeiShiPaiMing()
    {

        JsonData param = Helper.GetNewJsonWithPlayerId();

        Message.Send("blackrank", param, (json) => {

            int error = (int)json["error"];
            

            if (error == 0)
            {
                TalsaRiaQianCengTaPaiMingScript infoScript = TalsaRiaMgr.CreateWindow<TalsaRiaQianCengTaPaiMingScript>("UIs/Arena/Prefabs/BMpkPaiMingInfoPanel");
                
                infoScript.infodata = json["blackrank"];
                Debug.Log("paiming " + infoScript.infodata.ToJson());
                
                infoScript.randreward = json["blackrankreward"];
                infoScript.scriptType = ShowScriptType.blackmarket;
            }
            else
            {
                Dialog.ShowInfo(DataMgr.GetString(error));
            }
        });
    }

    public static void Create()
    {
        JsonData param = Helper.GetNewJsonWithPlayerId();

        //json 请求 千层塔排名
        Message.Send("towerrank", param, (json) => {

            int error = (int)json["error"];
            if (error == 0)
            {
                TalsaRiaQianCengTaPaiMingScript infoScript = TalsaRiaMgr.CreateWindow<TalsaRiaQianCengTaPaiMingScript>("UIs/Arena/Prefabs/QianCengTaPaiMingInfoPanel");
                //--排名数据
                infoScript.infodata = json["ranktower"];
                Debug.Log("paiming " + infoScript.infodata.ToJson());
                //--reward
                infoScript.randreward = json["rankreward"];
                infoScript.scriptType = ShowScriptType.qianchengta;
            }
            else
            {
                Dialog.ShowInfo(DataMgr.GetString(error));
            }
        });
    }

    private void ParseJson()
    {
        switch (scriptType)
        {
            case ShowScriptType.qianchengta:
                // Stops before the last element, which is the player's own entry, e.g. 11 entries
                // make 10 rows and entry 10 fills SelfInfo in Start.
                for (int i = 0; i < infodata.Count - 1; i++)
                {
                    TalsaRiaQianCengtaPaiMingCell.Create(list.gameObject, infodata[i]).Refresh(TalsaRiaQianCengtaPaiMingCell.TalsaRiaQianCengtaPaiMingCellType.Cell);
                }
                for (int i = 0; i < randreward.Count; i++)
                {
                    var rank = (int)randreward[i]["rank"];
                    var rew = randreward[i]["reward"];

                    // Ranks are 1-based, so rank 1 fills rewards[0]; rew[0] is passed as the item
                    // id and rew[1] as the count.
                    rewards[rank - 1].InitDropData((int)rew[0], (int)rew[1], true);
                }
                break;
            case ShowScriptType.blackmarket:
                for (int i = 0; i < infodata.Count - 1; i++)
                {
                    TalsaRiaQianCengtaPaiMingCell.CreateHeiShiCell(list.gameObject, infodata[i]).Refresh(TalsaRiaQianCengtaPaiMingCell.TalsaRiaQianCengtaPaiMingCellType.HeiShCell);
                }

                for (int i = 0; i < randreward.Count; i++)
                {
                    var rank = (int)randreward[i]["rank"];
                    var rew = randreward[i]["reward"];

                    rewards[rank - 1].InitDropData((int)rew[0], (int)rew[1], true);
                }
                break;

            case ShowScriptType.xdzPaiMing:
                for (int i = 0; i < infodata.Count - 1; i++)
                {
                    TalsaRiaQianCengtaPaiMingCell.CreateHeiShiCell(list.gameObject, infodata[i]).Refresh(TalsaRiaQianCengtaPaiMingCell.TalsaRiaQianCengtaPaiMingCellType.xdzCell);
                }
                // An empty array leaves selfRank at 0, which Start treats as having no own row.
                if(infodata.Count != 0 )
                {
                    selfRank = (int)infodata[infodata.Count - 1]["rank"];
                }
                else
                {
                    selfRank = 0;
                }

                getRewardBtn.gameObject.SetActive(false);
                // Own-rank rewards and the claim button show only on the "Now" prefab when the
                // table has this rank; Start later overrides the button with showNow.
                if (xdzShowNow && DataMgr.XdzrewardDataList.ContainsKey(selfRank))
                {

                    var rewardData = DataMgr.XdzrewardDataList[selfRank];
                    // The three slots show the table entry's dkp, crystal and gamecoin amounts.
                    rewards[0].InitDropData(-1009, rewardData.dkp, true);
                    rewards[1].InitDropData(69999, rewardData.crystal, true);
                    rewards[2].InitDropData(69998, rewardData.gamecoin, true);
                    getRewardBtn.gameObject.SetActive(true);
                }
                else
                {
                    // Without a usable own rank, the rank 1 entry's rewards are shown.
                    var rewardData = DataMgr.XdzrewardDataList[1];
                    rewards[0].InitDropData(-1009, rewardData.dkp, true);
                    rewards[1].InitDropData(69999, rewardData.crystal, true);
                    rewards[2].InitDropData(69998, rewardData.gamecoin, true);
                    getRewardBtn.gameObject.SetActive(false);
                }

                break;
        }

        list.Reposition();
        list.repositionNow = true;

        // The scroll view is expected on the grid's parent object.
        list.transform.parent.GetComponent<UIScrollView>().ResetPosition();
    }

    private void CloseWIndows()
    {
        Destroy(gameObject);
    }

    /// <summary>
    /// Builds the three reward choices from the selfRank table entry and opens a picker. The number
    /// to pick depends on rank: 3 for rank 1, 2 for ranks 2 and 3, 1 otherwise, e.g. rank 5 picks
    /// 1.
    /// </summary>
    private void OnTouchGetRewardBtn()
    {
        var drawdatas = DataMgr.XdzrewardDataList[selfRank];
        var list = new System.Collections.Generic.List<ItemReward>();
        var tmpdata = new ItemReward();
        tmpdata.itemid = -1009;
        tmpdata.num = drawdatas.dkp;
        list.Add(tmpdata);

        var tmpdata1 = new ItemReward();
        tmpdata1.itemid = 69999;
        tmpdata1.num = drawdatas.crystal;
        list.Add(tmpdata1);

        var tmpdata2 = new ItemReward();
        tmpdata2.itemid = 69998;
        tmpdata2.num = drawdatas.gamecoin;
        list.Add(tmpdata2);

        string sloInfo = string.Empty;
        int selnum = 0;

        if (selfRank == 1)
        {
            sloInfo = DataMgr.GetString(5549);
            selnum = 3;
        }
        else if (selfRank == 2 || selfRank == 3)
        {
            sloInfo = DataMgr.GetString(5550);
            selnum = 2;
        }
        else
        {
            sloInfo = DataMgr.GetString(5551);
            selnum = 1;
        }
        // The picker is given the depth of the enclosing UIPanel.
        var rewardSC = TalsaRiaIsGetTaskRewardScript.CreateRewardSelectReward(list, sloInfo, gameObject.GetComponentInParent<UIPanel>().depth, selnum);
        if (rewardSC != null)
        {
            rewardSC.callback += (p) =>
            {
                // A wrong number of picks shows a message and leaves the picker open without
                // sending anything.
                if(rewardSC.selectList.Count != selnum)
                {
                    Dialog.ShowBox(DataMgr.GetString(5552));
                    return;
                }
                JsonData param = Helper.GetNewJsonWithPlayerId();
                JsonData postdata = new JsonData();
                // Setting the array type makes postdata serialize as a JSON array.
                postdata.SetJsonType(LitJson.JsonType.Array);
                foreach(var element in rewardSC.selectList)
                {
                    postdata.Add(element);
                }
                param["getreward"] = postdata;
                Message.Send("smallguildrankreward", param, (jsd) => {

                    var error = (int)jsd["error"];
                    if (error == 0)
                    {
                        // On success, the guild scene's xdz red point is cleared when that scene
                        // exists, the main icons are refreshed, this window closes, and then p,
                        // the callback the picker passed in, runs.
                        if (TalsaRiaGongHuiScenceScript.self != null)
                        {
                            TalsaRiaGongHuiScenceScript.self.ishaveXDZReward = false;
                            TalsaRiaGongHuiScenceScript.self.RefreshxdzRedPoint();
                        }
                        TalsaRiaMainIconscripts.UpdateMainIconsDatas(jsd);

                        CloseWIndows();
                        p();
                    }
                    else
                    {
                        Dialog.ShowBox(DataMgr.GetString(error));
                    }
                });

            };
        }
    }

    private void Start()
    {
        EventDelegate.Add(colseBtn.onClick, CloseWIndows);
        // Tower and black-market prefabs may have no claim button; the xdz path uses it without
        // this check, so xdz prefabs need one.
        if (getRewardBtn != null)
        {
            EventDelegate.Add(getRewardBtn.onClick, OnTouchGetRewardBtn);
        }

        // ParseJson runs before the switch so that selfRank is set before the check below.
        ParseJson();

        switch (scriptType)
        {
            case ShowScriptType.qianchengta:
                title.text = DataMgr.GetString(5111);
                info.text = DataMgr.GetString(5102);
                NameTitle.Refresh(TalsaRiaQianCengtaPaiMingCell.TalsaRiaQianCengtaPaiMingCellType.Title);
                SelfInfo.Refresh(infodata[infodata.Count - 1], TalsaRiaQianCengtaPaiMingCell.TalsaRiaQianCengtaPaiMingCellType.Self);
                break;
            case ShowScriptType.blackmarket:
                title.text = DataMgr.GetString(5446);
                info.text = DataMgr.GetString(5445);
                NameTitle.Refresh(TalsaRiaQianCengtaPaiMingCell.TalsaRiaQianCengtaPaiMingCellType.HeiShiTitle);
                SelfInfo.Refresh(infodata[infodata.Count - 1], TalsaRiaQianCengtaPaiMingCell.TalsaRiaQianCengtaPaiMingCellType.HeiShiSelf);
                break;
            case ShowScriptType.xdzPaiMing:
                // Runs after ParseJson, so showNow decides the button's final state.
                getRewardBtn.gameObject.SetActive(showNow);
                if (selfRank != 0)
                {
                    SelfInfo.Refresh(infodata[infodata.Count - 1], TalsaRiaQianCengtaPaiMingCell.TalsaRiaQianCengtaPaiMingCellType.xdzCell);
                }
                break;
        }

    }
}

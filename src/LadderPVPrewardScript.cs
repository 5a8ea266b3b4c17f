/*
 * Shows the ladder rank reward window. Create asks "showworldreward" and builds the window in the
 * reply callback, keeping the reply for the player's own reward cell. Start lists every entry of
 * ladderPVPrewardDataList and sets the claim button from state. Claiming sends "getworldreward"
 * and shows the rewards; once that dialog's callback runs, it updates the player's data, marks
 * state 2 and clears the reward tip. The close button runs the caller's callback before destroying
 * the window.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using LitJson;


public class LadderPVPrewardScript : MonoBehaviour {

    public UIGrid ShowList;

    public UIButton CloseBtn;
    public UIButton GetRewardBtn;
    public UIButton lookRankBtn;

    public UILabel weiShangbangLabel;

    public RankRewardsCellScript selfRankRewardsCellScript;

    private int selfRank;
    private JsonData rewardInfo;
    private int state;
    private Action CloseCallBack;

    /// <summary>
    /// The window is built from the reply without checking an error field. Its fields are set right
    /// after CreateWindow, before Start uses them to draw.
    /// </summary>
    public static void Create(Action CloseCallBack)
    {
        JsonData jsonData = Helper.GetNewJsonWithPlayerId();
        Message.Send("showworldreward", jsonData, (jsd) => 
        { 
            LadderPVPrewardScript go = TalsaRiaMgr.CreateWindow<LadderPVPrewardScript>("UIs/ZhanChang/Prefabs/LadderPVPreward");
            go.ParseHaveRewardJson(jsd);
            go.rewardInfo = jsd;
            go.CloseCallBack = CloseCallBack;
        });
    }

    /// <summary>
    /// A missing rank becomes DataMgr.invalidValue; state drives RefreshBtn.
    /// </summary>
    private void ParseHaveRewardJson(JsonData jsd)
    {
        if (jsd.ContainsKey("rank"))
        {
            selfRank = (int)jsd["rank"];
        }
        else
        {
            selfRank = DataMgr.invalidValue;
        }

        //state: 0未上榜，1未领取奖励，2已领取奖励
        state = (int)jsd["state"];
    }


    private void ClosePanel()
    {

        if (CloseCallBack != null)
        {
            CloseCallBack();
        }

        Destroy(gameObject);
    }

    private void OnTouchCloseBtn()
    {
        ClosePanel();
    }



    /// <summary>
    /// The reply's bag and icon updates are applied only inside the reward dialog's callback, which
    /// finally calls the action it was handed.
    /// </summary>
    private void OnTouchGetRewardBtn()
    {
        JsonData jsonData = Helper.GetNewJsonWithPlayerId();
        Message.Send("getworldreward", jsonData, (jsd) => 
        {
            int error = (int)jsd["error"];
            if (0 == error)
            {
               List<ItemReward> tmpList = DataMgr.GetRewardDataFromJsonGetVersion(jsd, false);
               TalsaRiaIsGetTaskRewardScript tmp = TalsaRiaIsGetTaskRewardScript.CreateRewardSetNorTile(tmpList, DataMgr.GetString(5594), gameObject.GetComponent<UIPanel>().depth); 
               tmp.callback += parameter => 
               {
                  
                   TalsaRiaMainIconscripts.UpdateMainIconsDatas(jsd);
                   GameMgr.GamePlayer.UpdatePlayerBags(jsd);
                   state = 2; 
                   RefreshBtn();
                   parameter();
                   if (Initialization.inst != null)
                   {
                       Initialization.inst.SetWorldRewardTips(false);
                   }

               }; 
            }
            else
            {
                Dialog.ShowBox(DataMgr.GetString(error));
            }

        }); 
    }


    #region 刷新界面

    /// <summary>
    /// The caption is reset to 5596 first. State 0 hides the player's reward cell, shows the
    /// not-ranked label and disables the button. State 2 shows the cell with caption 5597 and the
    /// button disabled. Any other value, including 1, shows the cell with the button enabled.
    /// </summary>
    private void RefreshBtn()
    {
        UILabel Label = GetRewardBtn.GetComponentInChildren<UILabel>();
        Label.text = DataMgr.GetString(5596);

        if (state == 0)
        {
            selfRankRewardsCellScript.gameObject.SetActive(false);
            weiShangbangLabel.gameObject.SetActive(true);
            Helper.SetButtonBackGropuImageBlackColor(GetRewardBtn);
            Helper.SetBtnTouch(GetRewardBtn, false);
        }
        else if (state == 2)
        {
            selfRankRewardsCellScript.gameObject.SetActive(true);
            selfRankRewardsCellScript.RefreshInfo(rewardInfo,false);
            selfRankRewardsCellScript.back.gameObject.SetActive(false);
            Label.text = DataMgr.GetString(5597);
            weiShangbangLabel.gameObject.SetActive(false);
            Helper.SetButtonBackGropuImageBlackColor(GetRewardBtn);
            Helper.SetBtnTouch(GetRewardBtn, false);
        }
        else
        {
            selfRankRewardsCellScript.gameObject.SetActive(true);
            selfRankRewardsCellScript.RefreshInfo(rewardInfo, false);
            selfRankRewardsCellScript.back.gameObject.SetActive(false);
            weiShangbangLabel.gameObject.SetActive(false);
            Helper.SetButtonBackGropuImageWhiteColor(GetRewardBtn);
            Helper.SetBtnTouch(GetRewardBtn, true);
        }
    }
    private void RefreshInfo()
    {
        foreach (var item in DataMgr.ladderPVPrewardDataList)
        {
            RankRewardsCellScript.Create(ShowList.gameObject, item);
        }
        ShowList.Reposition();
        ShowList.repositionNow = true;
        RefreshBtn();
    }
    #endregion

    #region unity

    // Use this for initialization
    void Start () {

        EventDelegate.Add(CloseBtn.onClick, () =>OnTouchCloseBtn());
        EventDelegate.Add(GetRewardBtn.onClick, () => OnTouchGetRewardBtn());
        EventDelegate.Add(lookRankBtn.onClick, () => OnTouchLookRankBtn());

        RefreshInfo();
	}

    /// <summary>
    /// Destroys the window without going through ClosePanel, so CloseCallBack does not run on this
    /// path.
    /// </summary>
    private void OnTouchLookRankBtn()
    {
        Destroy(gameObject);
        TalsaRiaArenaRankDialog.CreateTianTiPvpRecord();
    }

    #endregion

}

/*
 * A donation window that builds one TalsaRiaGongHuiDonateCell for each entry of
 * "showpresentinfor", preselects the first one and tracks the chosen option through each cell's
 * toggleChangeEvent. The donate button sends the chosen present id. On success it updates the main
 * icon data, raises donateEvent, marks GuildManager's ownguildpresent, shows the cost and points,
 * records the spend and closes. Error 22 opens the coin exchange shop instead.
 */
using UnityEngine;
using LitJson;

public class TalsaRiaGongHuiDonateScript : MonoBehaviour 
{
    public UIButton stateBtn;
    public UIButton donateBtn;
    public UIButton close;
    public UIGrid grid;
    public UIScrollView scrollview;

    /// <summary>
    /// _id and selectIndex start at the preselected first cell, and each selection a cell reports
    /// replaces them.
    /// </summary>
    private int _id;
    private int selectIndex;
    public delegate void donateDelegate(JsonData jsd);
    public event donateDelegate donateEvent;
    /// <summary>
    /// The JSON passed to Create; its "showpresentinfor" array supplies both the cells and the cost
    /// looked up after a donation.
    /// </summary>
    private JsonData _json;

    #region CreateUi
    public static TalsaRiaGongHuiDonateScript Create(JsonData json)
    {
        TalsaRiaGongHuiDonateScript script = TalsaRiaMgr.CreateWindow<TalsaRiaGongHuiDonateScript>("UIs/gonghui/GongHuiDonate");
        script._json = json;
        return script;
    }

    #endregion

    void Start()
    {
        EventDelegate.Add(stateBtn.onClick, StateEvent);
        EventDelegate.Add(donateBtn.onClick, DonateEvent);
        EventDelegate.Add(close.onClick, CloseEvent);
        AddCell();
    }
	

    void AddCell()
    {
        var count = _json["showpresentinfor"].Count;
        for (int i = 0; i < count; i++)
        {
            var cell = TalsaRiaGongHuiDonateCell.Create(grid.gameObject, _json["showpresentinfor"][i], i);
            if (i == 0)
            {
                // The first cell starts active and _id is taken from it directly; selectIndex
                // keeps its default of 0, which matches.
                cell.toggle.startsActive = true;
                _id = (int)_json["showpresentinfor"][i]["presentid"];
            }
            else
            {
                cell.toggle.startsActive = false;
            }
            // Each later selection sets both fields together, so _id and selectIndex point to the
            // same entry.
            cell.toggleChangeEvent += (id,index) =>
            {
                _id = id;
                selectIndex = index;
            };
           
        }
        scrollview.ResetPosition();
        grid.repositionNow = true;
        // Fewer than 4 options turn off scrolling.
        if (count < 4)
        {
            scrollview.enabled = false;
        }
        else
            scrollview.enabled = true;
    }

    void StateEvent()
    {
        TalsaRiaGongHuiSomeStateScript.Create(TalsaRiaGongHuiSomeStateScript.StateType.donateState);
    }

    void DonateEvent()
    {
        JsonData json = new JsonData();
        json["uid"] = GameMgr.GamePlayer.UID;
        json["presentid"] = _id;

        Message.Send("guildpresent", json, (jsd) =>
        {
            int error = (int)jsd["error"];
            if (error == 0)
            {
                TalsaRiaMainIconscripts.UpdateMainIconsDatas(jsd);

                if (donateEvent != null)
                {
                    donateEvent(jsd);
                }
                

                // The dkp reward tip is raised only for the first donation, while ownguildpresent
                // is still false; the flag is set right after.
                if (!GuildManager.GetInstance().ownguildpresent)
                {
                    TalsaRiaGongHuiScenceScript.UpdateDkpRewardTips(true);
                }
                GuildManager.GetInstance().ownguildpresent = true; 

                // The cost comes from the selected entry of the original list, so selectIndex 2
                // reads the third option's "gamecoin"; it is shown with the "guildpoint" value
                // from the reply.
                int cost = (int)_json["showpresentinfor"][selectIndex]["gamecoin"];
                Dialog.ShowBox(string.Format(DataMgr.GetString(5075),cost,(int)jsd["guildpoint"]));
                StatisticsScript.UseMoney(cost, StatisticsScript.UseMoneyType.GuildDonator);
                CloseEvent();
            }
            else if (error == 22)
            {
                //跳转充值界面
                TalsaRiaShopRefeshScript.Create(TalsaRiaShopRefeshScript.ShowType.ExchangeCoin);
            }
            else
            {
                Debug.Log("服务器返回错误=====>>>" + DataMgr.GetString(error));
                Dialog.ShowBox(DataMgr.GetString(error));
            }
           
        });
    }

    /// <summary>
    /// Closing after a successful donation or from the button refreshes the member panel.
    /// </summary>
    void CloseEvent()
    {

        TalsaRiaGongHuiMemberPanelScript.RefresGuildUi();
        Destroy(this.gameObject);
    }
}

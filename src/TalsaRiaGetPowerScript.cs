/*
 * Panel that lists each friend whose power can be collected and offers a collect-all button.
 * AddCell rebuilds the grid from Friend's power list. Both a single cell's success event and the
 * collect-all reply lead back to AddCell and InitTimeData, so the rows and the count label are
 * redrawn from the updated Friend data.
 */
using System.Text;
using UnityEngine;
using LitJson;
public class TalsaRiaGetPowerScript : MonoBehaviour
{
    public UIGrid grid;
    public UIScrollView scrollview;
    public UIButton allGetBtn;
    public UILabel num;

    public static GameObject Create(GameObject parent)
    {
        TalsaRiaGetPowerScript getPower = TalsaRiaMgr.LoadControl<TalsaRiaGetPowerScript>(
            parent, "UIs/gonghui/gonghuifriend/getPowerpPanel");
        return getPower.gameObject ;
    }

    void ChangeBtnState(bool Can)
    {
        if (Can)
        {
            Helper.EnableBtnTouch(allGetBtn);
        }
        else
        {
            Helper.DisableBtnTouch(allGetBtn);
        }
    }

    void Start()
    {
        EventDelegate.Add(allGetBtn.onClick, AllGetEvent);
        InitTimeData();
        AddCell();
    }

    /// <summary>
    /// Each rebuild destroys all existing rows and adds one per list entry. The collect-all button
    /// is enabled only when at least one entry remains. A row's success handler rebuilds the whole
    /// grid, which replaces that row too.
    /// </summary>
    void AddCell()
    {
        ClearCell();
        var cell = Helper.LoadPrefabs("UIs/gonghui/gonghuifriend/GongHuiGetPowerCell");
        for (int i = 0; i < Friend.GetInstance().FriendPowerListTotalNum(); i++)
        {
            var temp = Helper.AddChild<TalsaRiaGetPowerCell>(grid.gameObject,cell);
            temp.getPowerJosn = Friend.GetInstance().GetFriendPowerList()[i];
            temp.UpdateCellEvent += ((JsonData jsd) =>
            {
                AddCell();
                InitTimeData();
            });
        }
        UpDateCell();
        ChangeBtnState(Friend.GetInstance().FriendPowerListTotalNum() > 0);
    }

    void ClearCell()
    {
        if (grid == null || grid.transform == null)
        {
            return;
        }
        var gridChilds = grid.GetChildList();
        for (int i = 0; i < gridChilds.Count; i++)
        {
            // DestroyImmediate removes the old rows within this call rather than at frame end, so
            // they are gone before the new rows are added.
            GameObject.DestroyImmediate(gridChilds[i].gameObject);
        }
    }

    void UpDateCell()
    {
        scrollview.ResetPosition();
        grid.repositionNow = true;
    }


    void AllGetEvent()
    {
        JsonData client = new JsonData();
        client["uid"] = GameMgr.GamePlayer.UID;
        // Same request as a single row but with otheruid -1. On success it also reloads the friend
        // list before rebuilding the rows.
        client["otheruid"] = -1;
        Message.SendAsyn("friendgetpower", client, (JsonData json) =>
        {

            int error = (int)json["error"];
            if (error == 0)
            {
                //刷新主界面的收取友情点的体力数值
                TalsaRiaMainIconscripts.UpdateMainIconsDatas(json);
                Friend.GetInstance().InitFriendPowerList(json);
                Friend.GetInstance().InitFriendList(json);
                Friend.GetInstance().SetPowerTime(json);
                AddCell();
                InitTimeData();
                Dialog.ShowBox(string.Format(DataMgr.GetString(-2136), Friend.GetInstance().UsePowerTime));

            }
            else
            {
                Debug.Log("服务器返回错误=====>>>" + DataMgr.GetString(error));
                Dialog.ShowBox(DataMgr.GetString(error));
            }
        });
    }

    public void InitTimeData()
    {
        num.text = Friend.GetInstance().UsePowerTime.ToString();
    }
}

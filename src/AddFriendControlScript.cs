/*
 * Drives the add-friend panel. The left grid shows either incoming requests that wait for this
 * player's answer or the requests this player has sent. The right grid shows recommended players
 * or search results. Both grids draw their rows from lists on the shared Friend singleton, so
 * every server reply first updates those lists and then calls the matching Refresh method to bring
 * the rows in line. Rows raise touchEvent into HandletouchEvent, which routes by row type to the
 * add, cancel or answer request. The two left-hand buttons switch currentState, and
 * RefreshLeftGrild() uses that state to pick which list to redraw.
 */
using UnityEngine;
using LitJson;
using System.Collections.Generic;
public class AddFriendControlScript : MonoBehaviour
{
    /// <summary>
    /// Marker that RefreshButtonInfo shows only while the wait-accept list is non-empty.
    /// </summary>
    public UISprite buttonTips;
    public UIGrid left;   //基于接受好友的请求和等待接受好友
    public UIGrid rigth;  //基于相关推荐和搜索结果
    public UIButton searchBtn;
    public UIButton moreFirendBtn;
    public UIButton jieshouBtn;
    public UIButton waitReqBtn;
    public Color hightColor;
    public Color defColor;

    public UIInput searchLbl;

    //高亮精灵名称
    string hightSprite = "gonghui_13";

    string defSprite = "gonghui_14";

    /// <summary>
    /// Starts as none so the first OnJieShouBtn call from Start passes its state check;
    /// ChangeButtonState never sets none again.
    /// </summary>
    ShowBtnState currentState = ShowBtnState.none;

    enum ShowBtnState
    {
        ShowWaitAccept, ShowSendReq, none
    }
    /// <summary>
    /// Loads the panel under tag and sends the recommendation request right away, so the right grid
    /// fills from that reply.
    /// </summary>
    public static GameObject Create(GameObject tag)
    {
        AddFriendControlScript tagObj = TalsaRiaMgr.LoadControl<AddFriendControlScript>(tag, "UIs/gonghui/gonghuifriend/AddFriendControl");
        tagObj.OnMoreFirendBtn();
        return tagObj.gameObject;
    }
    /// <summary>
    /// 刷新右边格子 即推荐列表
    /// </summary>
    private void RefreshRightGrild()
    {
        // An empty list clears every row. Unity's Destroy is deferred to the end of the frame, so
        // childCount stays fixed while the loop walks the children.
        if (Friend.GetInstance().GetRightList().Count == 0)
        {
            for (int index = 0; index < rigth.transform.childCount; index++)
            {
                Destroy(rigth.transform.GetChild(index).gameObject);
            }
            rigth.repositionNow = true;
            return;
        }
        // Rows are reused, not rebuilt: existing children take the entry at their position,
        // surplus children are destroyed, and missing rows are created after the loop. For
        // example, 3 rows and 5 entries refresh rows 0-2 and create rows 3-4, while 5 rows and 3
        // entries refresh rows 0-2 and destroy rows 3-4.
        int tmpIndex = 0;
        for (; tmpIndex < rigth.transform.childCount; tmpIndex++)
        {
            GongHuiShortFriendCellScript item = rigth.transform.GetChild(tmpIndex).GetComponent<GongHuiShortFriendCellScript>();
            if (tmpIndex < Friend.GetInstance().GetRightList().Count)
            {
                item.RefreshInfo(tmpIndex, Friend.GetInstance().GetRightList()[tmpIndex]);
            }
            else
            {
                Destroy(item.gameObject);
            }
        }
        if (tmpIndex < Friend.GetInstance().GetRightList().Count)
        {
            for (; tmpIndex < Friend.GetInstance().GetRightList().Count; tmpIndex++)
            {
                GongHuiShortFriendCellScript tmpCell = GongHuiShortFriendCellScript.Create(rigth.gameObject, GongHuiShortFriendCellScript.ShowType.tuijianCell, Friend.GetInstance().GetRightList()[tmpIndex], tmpIndex);
                // Only newly created rows are subscribed; reused rows keep the subscription from
                // their creation, so handlers do not pile up.
                tmpCell.touchEvent += HandletouchEvent; //处理按钮的协议请求
            }
        }
        // The grid's parent must carry a UIScrollView; resetting it returns the view to its start
        // before the grid repositions.
        rigth.transform.parent.GetComponent<UIScrollView>().ResetPosition();
        rigth.repositionNow = true;
    }

    /// <summary>
    /// Redraws the left grid from whichever list currentState selects; in state none nothing is
    /// drawn.
    /// </summary>
    private void RefreshLeftGrild()
    {
        switch (currentState)
        {
            case ShowBtnState.ShowSendReq:
                RefreshLeftGrild(Friend.GetInstance().GetSendAccept(), true);
                break;
            case ShowBtnState.ShowWaitAccept:
                RefreshLeftGrild(Friend.GetInstance().GetWaitAccept(), false);
                break;
        }
    }



    /// <summary>
    /// 刷新左边格子
    /// </summary>
    private void RefreshLeftGrild(List<Friend.Info> tagList, bool canelAddFriendCell)
    {
        // canelAddFriendCell true means tagList is the sent-request list and rows get the cancel
        // button; false means the incoming list with accept and reject buttons. Empty input clears
        // every row.
        if (tagList.Count == 0)
        {
            for (int index = 0; index < left.transform.childCount; index++)
            {
                Destroy(left.transform.GetChild(index).gameObject);
            }
            left.repositionNow = true;
            return;
        }
        int tmpIndex = 0;
        for (; tmpIndex < left.transform.childCount; tmpIndex++)
        {
            GongHuiShortFriendCellScript item = left.transform.GetChild(tmpIndex).GetComponent<GongHuiShortFriendCellScript>();
            // compareNum is the count of the list the flag names, which is the same list that
            // every caller in this file passes as tagList.
            int compareNum = canelAddFriendCell ? Friend.GetInstance().GetSendAccept().Count : Friend.GetInstance().GetWaitAccept().Count;
            if (tmpIndex < compareNum)
            {
                // A reused row may have shown the other list, so its type is reset first. The cast
                // maps true to 0 (canelAddFriendCell) and false to 1 (acceptCell), following the
                // enum's declaration order.
                item.RefreshShowType((GongHuiShortFriendCellScript.ShowType)(canelAddFriendCell ? 0 : 1));
                item.RefreshInfo(tmpIndex, tagList[tmpIndex]);
            }
            else
            {
                Destroy(item.gameObject);
            }
        }
        if (tmpIndex < tagList.Count)
        {
            for (; tmpIndex < tagList.Count; tmpIndex++)
            {
                GongHuiShortFriendCellScript tmpCell = GongHuiShortFriendCellScript.Create(left.gameObject, (GongHuiShortFriendCellScript.ShowType)(canelAddFriendCell ? 0 : 1), tagList[tmpIndex], tmpIndex);
                tmpCell.touchEvent += HandletouchEvent;
            }
        }
        left.transform.parent.GetComponent<UIScrollView>().ResetPosition();
        left.repositionNow = true;
    }

    /// <summary>
    /// index is the row's position in the list it was drawn from. result matters only for incoming
    /// requests, where true accepts and false rejects.
    /// </summary>
    private void HandletouchEvent(int index, GongHuiShortFriendCellScript.ShowType type, bool result)
    {
        switch (type)
        {
            case GongHuiShortFriendCellScript.ShowType.acceptCell:
                AskReqAddFriend(index, result);
                break;
            case GongHuiShortFriendCellScript.ShowType.canelAddFriendCell:
                ReqCanelAddFriend(index);
                break;
            case GongHuiShortFriendCellScript.ShowType.tuijianCell:
                ReqAddFriend(index);
                break;
        }
    }



    /// <summary>
    /// 发送添加好友请求
    /// </summary>
    private void ReqAddFriend(int index)
    {
        // A stale index, from a row whose list has since shrunk, is dropped.
        if (index >= Friend.GetInstance().GetRightList().Count)
        {
            return;
        }
        // The entry is captured before the request, so the reply removes this exact object even if
        // the right list changes in the meantime.
        Friend.Info tagInfo = Friend.GetInstance().GetRightList()[index];
        JsonData json = Helper.GetNewJsonWithPlayerId();
        json["otheruid"] = tagInfo.playerUID;

        Message.Send("addfriend", json, jsd =>
        {
            if (Helper.CheckBackMessageError(jsd) == true)
            {
                Friend.GetInstance().GetRightList().Remove(tagInfo);
                // reqType 0 puts the player straight into the friend list; any other value files
                // the entry under sent requests. CheckInList keeps duplicate UIDs out of either
                // list.
                if (tagInfo.reqType == 0)    //添加到好友列表
                {
                    if (Friend.GetInstance().CheckInList(Friend.GetInstance().GetFriendList(), tagInfo.playerUID) == false)
                    {
                        Friend.GetInstance().GetFriendList().Add(tagInfo);
                    }
                }
                else
                {
                    if (Friend.GetInstance().CheckInList(Friend.GetInstance().GetSendAccept(), tagInfo.playerUID) == false)
                    {
                        Friend.GetInstance().GetSendAccept().Add(tagInfo);
                    }
                }
                // Button counts and both grids are refreshed, because the entry left the right
                // list and may have entered a left one.
                RefreshButtonInfo();
                RefreshRightGrild();
                RefreshLeftGrild();
            }
            else
            {
                int errorId = Helper.GetErrorId(jsd);
                Dialog.ShowBox(DataMgr.GetString(errorId));
            }
        });
    }

    /// <summary>
    /// 发送取消添加好友请求
    /// </summary>
    private void ReqCanelAddFriend(int index)
    {
        // A stale index, from a row whose list has since shrunk, is dropped.
        if (index >= Friend.GetInstance().GetSendAccept().Count)
        {
            return;
        }
        Friend.Info tagInfo = Friend.GetInstance().GetSendAccept()[index];
        // Nothing is sent until the player confirms in the dialog, which shows the target's name.
        TalsaRiaShopRefeshScript tmpObj = TalsaRiaShopRefeshScript.Create(TalsaRiaShopRefeshScript.ShowType.ReqCanelAddFriend, tagInfo.name);
        tmpObj.OnClickSureDelegateEvent += (TalsaRiaShopRefeshScript obj) =>
        {
            JsonData json = Helper.GetNewJsonWithPlayerId();
            json["otheruid"] = tagInfo.playerUID;
            Message.Send("frienddelsend", json, jsd =>
            {
                if (Helper.CheckBackMessageError(jsd) == true)
                {
                    // The reply is parsed into both request lists rather than editing them
                    // locally. Only the sent-request grid is redrawn, since that is the list this
                    // action changes.
                    Friend.GetInstance().ParseSendAcceptData(jsd);
                    Friend.GetInstance().ParseAcceptData(jsd);
                    RefreshLeftGrild(Friend.GetInstance().GetSendAccept(), true);
                    RefreshButtonInfo();
                }
                else
                {
                    int errorId = Helper.GetErrorId(jsd);
                    Dialog.ShowBox(DataMgr.GetString(errorId));
                }
            });
        };
    }

    /// <summary>
    /// 发送处理好友请求
    /// </summary>
    private void AskReqAddFriend(int index, bool sure)
    {
        if (index >= Friend.GetInstance().GetWaitAccept().Count)
        {
            return;
        }
        Friend.Info tagInfo = Friend.GetInstance().GetWaitAccept()[index];
        JsonData json = Helper.GetNewJsonWithPlayerId();
        json["otheruid"] = tagInfo.playerUID;
        // type 1 accepts and 0 rejects.
        json["type"] = sure ? 1 : 0;
        Message.Send("friendaccept", json, jsd =>
        {
            if (Helper.CheckBackMessageError(jsd) == true)
            {
                if (sure)
                {
                    // Only an accept adds the player to the friend list locally; the request lists
                    // are reparsed from the reply either way.
                    Friend.GetInstance().GetFriendList().Add(tagInfo);
                }
                Friend.GetInstance().ParseSendAcceptData(jsd);
                Friend.GetInstance().ParseAcceptData(jsd);
                RefreshLeftGrild(Friend.GetInstance().GetWaitAccept(), false);
                RefreshButtonInfo();
            }
            else
            {
                int errorId = Helper.GetErrorId(jsd);
                Dialog.ShowBox(DataMgr.GetString(errorId));
            }
        });
    }

    /// <summary>
    /// 刷新按钮上的数量和接收按钮状态
    /// </summary>
    private void RefreshButtonInfo()
    {
        UILabel receiveLbl = jieshouBtn.GetComponentInChildren<UILabel>();
        // Each label formats a localized string, fetched by its id from DataMgr, with the list
        // count and 30.
        receiveLbl.text = string.Format(DataMgr.GetString(0 - 2123), Friend.GetInstance().GetWaitAccept().Count, 30);
        UILabel waitAcceptLbl = waitReqBtn.GetComponentInChildren<UILabel>();
        waitAcceptLbl.text = string.Format(DataMgr.GetString(0 - 2124), Friend.GetInstance().GetSendAccept().Count, 30);
        if (Friend.GetInstance().GetWaitAccept().Count != 0)
        {
            buttonTips.gameObject.SetActive(true);
        }
        else
        {
            buttonTips.gameObject.SetActive(false);
        }
    }

    //改变按钮高亮 并最后设置当前状态，等待制动
    private void ChangeButtonState(ShowBtnState tagState)
    {
        // Counts are refreshed first so the labels are current. The chosen button then gets
        // hightColor and hightSprite, and the other gets defColor and defSprite.
        RefreshButtonInfo();
        UILabel receiveLbl = jieshouBtn.GetComponentInChildren<UILabel>();
        UILabel waitAcceptLbl = waitReqBtn.GetComponentInChildren<UILabel>();
        switch (tagState)
        {
            case ShowBtnState.ShowSendReq:
                receiveLbl.color = defColor;
                jieshouBtn.GetComponentInChildren<UISprite>().spriteName = defSprite;
                waitAcceptLbl.color = hightColor;
                waitReqBtn.GetComponentInChildren<UISprite>().spriteName = hightSprite;
                break;
            case ShowBtnState.ShowWaitAccept:
                receiveLbl.color = hightColor;
                jieshouBtn.GetComponentInChildren<UISprite>().spriteName = hightSprite;
                waitAcceptLbl.color = defColor;
                waitReqBtn.GetComponentInChildren<UISprite>().spriteName = defSprite;
                break;
        }
        // State is stored last; callers compare against it to skip redundant redraws.
        currentState = tagState;
    }



    private void Start()
    {
        // Wires the four buttons and opens on the incoming-request tab.
        EventDelegate.Add(searchBtn.onClick, OnSearchBtn);
        EventDelegate.Add(jieshouBtn.onClick, OnJieShouBtn);
        EventDelegate.Add(waitReqBtn.onClick, OnWaitReqBtn);
        EventDelegate.Add(moreFirendBtn.onClick, OnMoreFirendBtn);
        OnJieShouBtn();
    }

    //按钮事件响应并请求协议
    private void OnJieShouBtn()
    {
        // Clicking the tab that is already shown does nothing.
        if (currentState != ShowBtnState.ShowWaitAccept)
        {
            ChangeButtonState(ShowBtnState.ShowWaitAccept);
            RefreshLeftGrild(Friend.GetInstance().GetWaitAccept(), false);
        }
    }
    private void OnWaitReqBtn()
    {
        if (currentState != ShowBtnState.ShowSendReq)
        {
            ChangeButtonState(ShowBtnState.ShowSendReq);
            RefreshLeftGrild(Friend.GetInstance().GetSendAccept(), true);
        }
    }
    private void OnMoreFirendBtn()
    {
        // The request carries only the player id. The reply goes through ParseTuiJianData before
        // the right grid is redrawn.
        JsonData json = Helper.GetNewJsonWithPlayerId();
        Message.Send("boostfriend", json, jsd =>
        {
            if (Helper.CheckBackMessageError(jsd) == true)
            {
                Friend.GetInstance().ParseTuiJianData(jsd);
                RefreshRightGrild();
            }
            else
            {
                int errorId = Helper.GetErrorId(jsd);
                Dialog.ShowBox(DataMgr.GetString(errorId));
            }
        });
    }
    private void OnSearchBtn()
    {
        // Null or empty input sends nothing.
        if (searchLbl.value == null || searchLbl.value == string.Empty)
        {
            return;
        }
        JsonData json = Helper.GetNewJsonWithPlayerId();
        json["nameoruid"] = searchLbl.value;
        Message.Send("friendsearch", json, jsd =>
        {
            if (Helper.CheckBackMessageError(jsd) == true)
            {
                // The results are parsed by reference into rightList, the list the right grid
                // draws from, so search output and recommendations share one grid.
                JsonData friendJd = jsd["friend"];
                Friend.GetInstance().ParseData(friendJd, ref Friend.GetInstance().rightList);
                RefreshRightGrild();
            }
            else
            {
                int errorId = Helper.GetErrorId(jsd);
                Dialog.ShowBox(DataMgr.GetString(errorId));
            }
        });
    }
}

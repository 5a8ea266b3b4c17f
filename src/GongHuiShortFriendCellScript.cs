/*
 * One friend-row prefab serves three roles: cancelling a sent request, accepting or rejecting an
 * incoming one, or adding a recommended player. Create stores the type, entry and index without
 * touching the UI. Start wires the buttons and then applies RefreshShowType and RefreshInfo, and
 * the owning panel calls these again when it reuses the row. Every click raises touchEvent with
 * the stored index and type, leaving the server work to the subscriber.
 */
using UnityEngine;
using LitJson;
public class GongHuiShortFriendCellScript : MonoBehaviour
{
    public enum ShowType
    {
        canelAddFriendCell, //取消好友请求, 左边格子
        acceptCell,         //左边格子接受格子
        tuijianCell,        //右边推荐格子
    }

    /// <summary>
    /// Position of info in the owner's list as of the last refresh; the owner uses it to look the
    /// entry up again.
    /// </summary>
    private int index;
    //两个右侧按钮
    public UIButton sureAddFriendBtn;
    public UIButton disAddFriendBtn;
    //右侧添加好友按钮
    public UIButton addFriendBtn;
    //左侧取消好友请求
    public UIButton canelReqBtn;

    public UISprite iconId;
    public UILabel lvStr;
    public UILabel zhandouliStr;
    public UILabel lvNum;
    public UILabel zhandouliNum;
    public UILabel showName;
    Friend.Info info;
    ShowType type;

    /// <summary>
    /// 记录被移除的下标, 反回合法性 和 true 表示按钮确认移除, false表示拒绝移除 
    /// 向本地推荐列表或添加好友列表或取消好友请求列表移
    /// </summary>
    public delegate void TouchButton(int index, ShowType type, bool result);
    /// <summary>
    /// Raised by every button; the bool is false only from the reject button.
    /// </summary>
    public event TouchButton touchEvent;
    public static GongHuiShortFriendCellScript Create(GameObject tag, ShowType type, Friend.Info info, int index)
    {
        GongHuiShortFriendCellScript tagObj = TalsaRiaMgr.LoadControl<GongHuiShortFriendCellScript>(tag, "UIs/gonghui/gonghuifriend/GongHuiShortFriendCell");
        tagObj.type = type;
        tagObj.info = info;
        tagObj.index = index;
        return tagObj;
    }

    //更新格子信息和类型信息,主要是等待接受格子和发送请求格子复用为右边格子的一个函数
    public void RefreshInfo(int changeIndex, Friend.Info tagInfo)
    {
        // Only swaps which caption label is visible and fills in the text. Button visibility comes
        // from RefreshShowType, so a change of type needs that call as well.
        info = tagInfo;
        index = changeIndex;
        switch (type)
        {
            case ShowType.canelAddFriendCell://显示等级
            case ShowType.acceptCell:
                zhandouliStr.gameObject.SetActive(false);
                lvStr.gameObject.SetActive(true);
                break;
            case ShowType.tuijianCell://显示战斗力
                lvStr.gameObject.SetActive(false);
                zhandouliStr.gameObject.SetActive(true);
                break;
        }
        iconId.spriteName = info.iconId.ToString();
        lvNum.text = info.lv.ToString();
        zhandouliNum.text = info.zhandouli.ToString();
        showName.text = info.name;
    }

    public void RefreshShowType(ShowType showType)
    {
        // Exactly one role's buttons are shown: two for answering an incoming request, one for
        // each of the other roles.
        type = showType;
        switch (type)
        {
            case ShowType.acceptCell:
                canelReqBtn.gameObject.SetActive(false);
                addFriendBtn.gameObject.SetActive(false);
                sureAddFriendBtn.gameObject.SetActive(true);
                disAddFriendBtn.gameObject.SetActive(true);
                break;
            case ShowType.canelAddFriendCell:
                sureAddFriendBtn.gameObject.SetActive(false);
                disAddFriendBtn.gameObject.SetActive(false);
                addFriendBtn.gameObject.SetActive(false);
                canelReqBtn.gameObject.SetActive(true);
                break;
            case ShowType.tuijianCell:
                sureAddFriendBtn.gameObject.SetActive(false);
                disAddFriendBtn.gameObject.SetActive(false);
                canelReqBtn.gameObject.SetActive(false);
                addFriendBtn.gameObject.SetActive(true);
                break;
        }
    }

    private void Start()
    {
        EventDelegate.Add(canelReqBtn.onClick, OnCanelReqBtn);
        EventDelegate.Add(addFriendBtn.onClick, OnAddFriendBtn);
        EventDelegate.Add(sureAddFriendBtn.onClick, OnSureAddFriendBtn);
        EventDelegate.Add(disAddFriendBtn.onClick, OnDisAddFriendBtn);
        // Applied here so the values that Create stored reach the UI.
        RefreshShowType(type);
        RefreshInfo(index, info);
    }

    private void OnCanelReqBtn()
    {
        if (touchEvent != null)
        {
            touchEvent(index, type, true);
        }
    }
    private void OnAddFriendBtn()
    {
        // Adding asks for confirmation first; the event fires only after the player confirms.
        TalsaRiaShopRefeshScript tmpObj = TalsaRiaShopRefeshScript.Create(TalsaRiaShopRefeshScript.ShowType.ReqAddFriend, info.name);
        tmpObj.OnClickSureDelegateEvent += (TalsaRiaShopRefeshScript obj) =>
        {
            if (touchEvent != null)
            {
                touchEvent(index, type, true);
            }
        };
    }
    private void OnSureAddFriendBtn()
    {
        if (touchEvent != null)
        {
            touchEvent(index, type, true);
        }
    }
    private void OnDisAddFriendBtn()
    {
        if (touchEvent != null)
        {
            touchEvent(index, type, false);
        }
    }
}

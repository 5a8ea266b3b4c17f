/*
 * Guild friend window with three tabs: friend list, add friend and collecting power. Create
 * fetches "showfriend" first, opens the window only when error is 0, and then stores the reply in
 * Friend. Each tab handler records the tab in buttonState, destroys the previous content panel and
 * creates its own under parent. The red dot, the friend count and the state button are then shown
 * or hidden to match that tab. Closing plays the open tween in reverse and destroys the window
 * when it ends, and destruction asks the player object for fresh notices.
 */
using UnityEngine;
using LitJson;



public class TalsaRiaGongHuiFriendScript : MonoBehaviour
{
    public TweenPosition movePosition;
    
    public UISprite addFriendHongDian;
    public UIButton setFriend;
    public UIButton closePanel;
    public UIButton friendList;
    public UIButton addFriend;
    public UIButton getPower;
    public UIButton stateBtn;
    public UIButton friendBtn;
    public UILabel friendNum;

    public UIButton friendListSelect;
    public UIButton addFriendSelect;
    public UIButton getPowerSelect;
    /// <summary>
    /// Tab buttons in fixed order: 0 friend list, 1 add friend, 2 get power. Awake fills them, and
    /// the indexes passed to SetTableBtnBackImage rely on this order.
    /// </summary>
    private UIButton[] tabBtns = new UIButton[3];

    public GameObject parent;
    public GameObject tips;

    public enum ButtonTab
    {
        friendList,
        addFriend,
        getPower
    };

    /// <summary>
    /// Defaults to friendList, the first enum value, which is why Start opens the friend list tab.
    /// </summary>
    private ButtonTab buttonState;
    /// <summary>
    /// Gives the tab at index the selected sprite and every other tab the unselected one; each tab
    /// needs a UISprite among its children.
    /// </summary>
    private void SetTableBtnBackImage(int index)
    {
        for (int i = 0; i < tabBtns.Length;i++ )
        {
            UISprite backImage = tabBtns[i].GetComponentInChildren<UISprite>();
            if (i == index)
            {
                backImage.spriteName = "9gg_lan_b";
            }
            else
            {
                backImage.spriteName = "9gg_lan_a";
            }
        }
    }

    private GameObject contentShow;

    public static void Create()
    {
        var data = Helper.GetNewJsonWithPlayerId();
        Message.SendAsyn("showfriend", data, (JsonData json) =>
        {
            int error = (int)json["error"];
            if (error == 0)
            {
                TalsaRiaMgr.CreateWindow<TalsaRiaGongHuiFriendScript>("UIs/gonghui/gonghuifriend/GongGuiFriendPanel");
                //初始化好友数据
                Friend.GetInstance().InitFriendSomeData(json);
            }
            else
            {
                Debug.Log("服务器返回错误=====>>>" + DataMgr.GetString(error));
                Dialog.ShowBox(DataMgr.GetString(error));
            }
        });
    }

    /// <summary>
    /// The red dot on the add-friend tab shows only when there are waiting requests and that tab is
    /// not the one open.
    /// </summary>
    private void RefreshHongDianTips()
    {
        if (buttonState !=ButtonTab.addFriend)
        {
            if(Friend.GetInstance().GetWaitAccept().Count != 0)
            {
                addFriendHongDian.gameObject.SetActive(true);
            }
            else
            {
                addFriendHongDian.gameObject.SetActive(false);
            }
        }
        else
        {
            addFriendHongDian.gameObject.SetActive(false);
        }
    }


    void OnCloseBtn()
    {
        // Destruction waits until the reverse tween finishes.
        movePosition.AddOnFinished(() =>
        {
            Destroy(gameObject);
        });
        movePosition.PlayReverse();
    }

    void Awake()
    {
        tabBtns[0] = friendListSelect;
        tabBtns[1] = addFriendSelect;
        tabBtns[2] = getPowerSelect;

        friendListSelect.GetComponentInChildren<UILabel>().text = DataMgr.GetString(5268);
        addFriendSelect.GetComponentInChildren<UILabel>().text = DataMgr.GetString(5269);
        getPowerSelect.GetComponentInChildren<UILabel>().text = DataMgr.GetString(5270);
    }

    /// <summary>
    /// Maps a clicked tab button to its content handler and highlights the matching index.
    /// </summary>
    void OnTabChanged(UIButton tab)
    {
        if (tab == friendListSelect)
        {
            FriendListEvent();
            SetTableBtnBackImage(0);
        }
        else if (tab == addFriendSelect)
        {
            AddFriendEvent();
            SetTableBtnBackImage(1);
        }
        else if (tab == getPowerSelect)
        {
            GetPowerEvent();
            SetTableBtnBackImage(2);
        }

    }

    void Start()
    {

        // When the daily-open setting names this window, it marks the activity as present and
        // attaches the refresh component.
        if (GameMgr.EveryDayOpenUi == OpenUI.Friend)
        {
            GameMgr.IsHaveEveryDayActivity = true;
            gameObject.AddComponent <TalsaRiaActivityFreshScript>();
        }
        EventDelegate.Add(friendBtn.onClick, FriendRecord);
        EventDelegate.Add(stateBtn.onClick, StateEvent);
        EventDelegate.Add(closePanel.onClick, OnCloseBtn);
        EventDelegate.Add(setFriend.onClick, SetFriendEvent);

        if (buttonState == ButtonTab.friendList)
        {
            FriendListEvent();
        }

        RefreshHongDianTips();
    }


    void FriendRecord()
    {
        TalsaRiaArenaRecordScript.CreateFirendPk();
    }


    void FriendListEvent()
    {
        InitFriendNumData();
        // buttonState has to be set before SetPageBtnState and RefreshHongDianTips, since both
        // read it.
        buttonState = ButtonTab.friendList;
        SetPageBtnState();
        ClearContent();
        contentShow = TalsaRiaFriendListScript.Create(parent);
        TipStateGetPower();

        RefreshHongDianTips();

        friendBtn.gameObject.SetActive(true);
    }

    void AddFriendEvent()
    {
        buttonState = ButtonTab.addFriend;
        ClearContent();
        SetPageBtnState();
        TipStateGetPower();
        contentShow = AddFriendControlScript.Create(parent);

        RefreshHongDianTips();

        friendBtn.gameObject.SetActive(false);
    }

    void GetPowerEvent()
    {
        buttonState = ButtonTab.getPower;
        ClearContent();
        SetPageBtnState();
        contentShow = TalsaRiaGetPowerScript.Create(parent);

        RefreshHongDianTips();

        friendBtn.gameObject.SetActive(true);
    }

    void SetFriendEvent()
    {
        TalsaRiaFriendSetScript.Create();
    }

    void SetPageBtnState()
    {
        // The friend count and the state button are hidden only on the add-friend tab.
        friendNum.gameObject.SetActive(buttonState != ButtonTab.addFriend);
        stateBtn.gameObject.SetActive(buttonState != ButtonTab.addFriend);
    }

    /// <summary>
    /// DestroyImmediate removes the old panel before the new one is created under the same parent.
    /// contentShow is nulled, so a second call does nothing.
    /// </summary>
    void ClearContent()
    {
        if (contentShow != null)
        {
            GameObject.DestroyImmediate(contentShow);
            contentShow = null;
        }
    }

    void StateEvent()
    {
        TalsaRiaGongHuiSomeStateScript.Create(TalsaRiaGongHuiSomeStateScript.StateType.friendState);
    }

    public void InitFriendNumData()
    {
        // Fills the format string with the current friend count and then the maximum.
        friendNum.text = string.Format(DataMgr.GetString(-2122),
            Friend.GetInstance().FriendListTotalNum(), Friend.GetInstance().FriendNumMax);
    }

    void TipStateGetPower()
    {
        // The tips object is visible only while the friend power list has entries.
        if (Friend.GetInstance().FriendPowerListTotalNum() > 0)
        {
            tips.SetActive(true);

        }
        else
        {
            tips.SetActive(false);
        }

    }

    void OnDestroy()
    {
        // Each time the window is destroyed, the player object requests notices again.
        GameMgr.GamePlayer.ReqNotice();
    }
}

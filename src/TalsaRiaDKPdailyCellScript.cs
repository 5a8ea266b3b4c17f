/*
 * Displays one daily guild task row: its name, progress against the required times, the reward
 * amount and icon, and one of three buttons chosen by the task state. Create loads the row and
 * stores the task data, count and state. Start binds the three button handlers and draws the row
 * through RefreshInfo, which the owning list also calls later to reuse the row. Touching the row
 * or the go button only raises events carrying the task ID. The reward button first sends
 * dkpgetdailyreward and raises its event, with the returned guild coin, only when the server
 * reports no error.
 */
using UnityEngine;
using LitJson;
using NG;

public class TalsaRiaDKPdailyCellScript : MonoBehaviour
{
    public UILabel taskName;
    public UILabel taskCount;
    public UILabel rewardCount;
    public UISprite rewardIcon;
    public UIButton goBtn;
    public UIButton cellBtn;
    public UIButton rewardBtn; //领取奖励
    public UIButton doneBtn;
    public UISprite cellBackgroup;
    public Color DoneColor;
    /// <summary>
    /// 传递静态数据表
    /// </summary>
    DkpdailyData info;
    /// <summary>
    /// 传递状态
    /// </summary>
    ButtonState state;
    /// <summary>
    /// Times completed so far, shown against info.Times in the progress label.
    /// </summary>
    private int count;
    /// <summary>
    /// 事件处理，交给listcreatecontroller
    /// </summary>
    [HideInInspector]
    public event System.Action<int> OnTouchCellEvent;


    /// <summary>
    /// Raised with the task ID when the go button is pressed; nothing is raised if no handler is
    /// attached.
    /// </summary>
    [HideInInspector]
    public event System.Action<int> OnTouchGoBtnEvent;

    /// <summary>
    /// Raised after a successful reward claim with the task ID and the guildcoin value from the
    /// reply.
    /// </summary>
    [HideInInspector]
    public event System.Action<int, int> OnTouchRewardBtnEvent;
    public static TalsaRiaDKPdailyCellScript Create(GameObject tag, DkpdailyData info, int count, ButtonState state)
    {
        TalsaRiaDKPdailyCellScript g = TalsaRiaMgr.LoadControl<TalsaRiaDKPdailyCellScript>(tag, "UIs/gonghui/DKPdaliyCell");
        g.info = info;
        g.state = state;
        g.count = count;
        return g;
    }
    void RefreshRewardIcon()
    {
        rewardIcon.spriteName = Helper.GetMoneyIcon((MoneyType)info.Rewardtype);
    }
    void RefreshBtnShow()
    {
            // One button is shown for each of the three named states; any other state value hides
            // all three.
            goBtn.gameObject.SetActive(state == ButtonState.undone);
            rewardBtn.gameObject.SetActive(state == ButtonState.reward);
            doneBtn.gameObject.SetActive(state == ButtonState.done);
    }
    public void RefreshInfo(DkpdailyData info, int count, ButtonState state)
    {
        this.info = info;
        this.count = count;
        this.state = state;
        RefreshRewardIcon();
        RefreshBtnShow();
        taskName.text = info.name;
        taskCount.text = string.Format(DataMgr.GetString(-2045), count, info.Times);
        rewardCount.text = info.count.ToString();
        // A claimable reward tints the row with DoneColor and every other state resets it to
        // white, which matters because the list reuses rows.
        if (state == ButtonState.reward)
        {
            cellBackgroup.color = DoneColor;
        }
        else
            cellBackgroup.color = Color.white;
        // Pushes the chosen background color onto the background's UIButton so its own coloring
        // matches the tint.
        Helper.SetButtonColor(cellBackgroup.gameObject.GetComponent<UIButton>(),
                              cellBackgroup.color, false);

    }
    void OnTouchGoBtnFunc()
    {
        if (OnTouchGoBtnEvent != null)
        {
            OnTouchGoBtnEvent(info.ID);
        }

    }
    void OnTouchCellBtn()
    {
        if (OnTouchCellEvent != null)
        {
            OnTouchCellEvent(info.ID);
        }

    }
    void OnTouchRewardBtnFunc()
    {
        JsonData json = Helper.GetNewJsonWithPlayerId();
        json["id"] = info.ID;
        // The row does not change its own state on success; the listener decides what follows.
        Message.Send("dkpgetdailyreward", json,
                     (JsonData json1) =>
                     {
                         int error = (int)json1["error"];
                         if (error == 0)
                         {
                             int guildCoin = (int)json1["guildcoin"];
                             if (OnTouchRewardBtnEvent != null)
                             {
                                 OnTouchRewardBtnEvent(info.ID, guildCoin);
                             }
                         }
                         else
                         {
                             Dialog.ShowBox(DataMgr.GetString(error));
                         }
                     });
    }
    void Start()
    {

        EventDelegate.Add(this.goBtn.onClick, OnTouchGoBtnFunc);
        EventDelegate.Add(this.cellBtn.onClick, OnTouchCellBtn);
        EventDelegate.Add(this.rewardBtn.onClick, OnTouchRewardBtnFunc);
        // Draws with the values stored by Create; until Start runs the labels keep their prefab
        // contents.
        RefreshInfo(info, count, state);
    }
}

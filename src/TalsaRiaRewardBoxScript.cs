/*
 * Shows a reward chest for daily liveness (Activity) or chapter stars (Tuitu). Each initData
 * overload sets the visuals for state 0, 1 or 2 and swaps the UIEventTrigger handlers. A claimable
 * box claims on click; other boxes open a box tip on press and raise closeEvent on release. A
 * successful claim shows the reward popup, updates the main icons and bags, and re-initialises the
 * box as claimed. refreshEvent lets the owner re-fetch when the server answers 304.
 */
using System;
using LitJson;
using UnityEngine;

public class TalsaRiaRewardBoxScript : MonoBehaviour {
    public enum RewardType
    {
        Activity = 1, //日常任务活动
        Tuitu = 2     //爬塔
    }

    /// <summary>
    /// These values match the state numbers the server sends.
    /// </summary>
    private enum stateEnum
    {
        NoEnough = 0,
        CanGetReward = 1,
        AlreadyGetReward = 2
    }


    public GameObject starEff;
    public UISprite boxState;
    public UIButton boxBtn;
    public GameObject redPoint;
    public UISprite boxSprite;
    /// <summary>
    /// Chooses between the two requests in GetRewardFromServer.
    /// </summary>
    public RewardType rewardType = RewardType.Activity;
    private int id;
    /// <summary>
    /// This field and type are set only by the four-argument initData and are sent in the star-box
    /// request.
    /// </summary>
    private int chapterId;
    private int type;
    public UITweener move;
    public event Action closeEvent;
    public event Action refreshEvent;
    public UIButtonScale buttonScale;
    public GameObject teach;

    /// <summary>
    /// Overload used by the daily-activity window.
    /// </summary>
    public void initData(int state, int boxId)
    {
        id = boxId;
        //给Box闪烁效果的是其父节点，所以控制不能放反
        boxState.enabled=state == (int)stateEnum.AlreadyGetReward;
        redPoint.SetActive(state == (int)stateEnum.CanGetReward);
        // A claimed box hides its button entirely.
        boxBtn.gameObject.SetActive(state != (int) stateEnum.AlreadyGetReward);
        if(starEff != null)
        {
            starEff.SetActive(state == (int) stateEnum.CanGetReward);
        }
        
        if (state != (int)stateEnum.NoEnough)
        {
            boxBtn.transform.localScale = Vector3.one;
        }
        if (state == (int)stateEnum.CanGetReward)
        {
            boxSprite.color = new Color(1, 1, 1, 1); //开启宝箱
            // The click handler is added only while boxState's object is active. The press and
            // release handlers are removed so pressing no longer opens the tip.
            if (boxState.gameObject.activeSelf)
            {
                var eventTrigger = boxBtn.GetComponent<UIEventTrigger>();
                if (eventTrigger != null)
                {
                    EventDelegate.Add(eventTrigger.onClick, ButtonEvent);
                    //将 开始、松开按钮的事件解除引用
                    EventDelegate.Remove(eventTrigger.onPress, OnPress);
                    EventDelegate.Remove(eventTrigger.onRelease, CloseUI);
                }
            }
        }
        else
        {
            // States 0 and 2 both land here and get press and release handlers. For a claimed box
            // the button is already hidden.
            var eventTrigger = boxBtn.GetComponent<UIEventTrigger>();
            if (eventTrigger != null)
            {
                EventDelegate.Add(eventTrigger.onPress, OnPress);
                EventDelegate.Add(eventTrigger.onRelease, CloseUI);
            }
        }
    }

    //type: 1是每日活动获得，2是推图获得
    public void initData(int state, int boxId, int chapterId, int type)
    {
        // Unlike the other overload, a claimed box here keeps its button visible but disabled, and
        // the box sprite is hidden.
        id = boxId;

        boxState.gameObject.SetActive(state == (int) stateEnum.AlreadyGetReward);
        boxBtn.isEnabled = state != (int) stateEnum.AlreadyGetReward;

        if (starEff != null)
        {
            starEff.SetActive(state == (int)stateEnum.CanGetReward);
        }
        
        this.chapterId = chapterId;
        this.type = type;
        boxSprite.gameObject.SetActive(state != (int)stateEnum.AlreadyGetReward);
        if (state == (int)stateEnum.NoEnough)
        {
            boxBtn.transform.localScale = Vector3.one;
        }
        // The tween runs only while the box is claimable.
        move.enabled = (state == (int) stateEnum.CanGetReward);
        if (state == (int) stateEnum.CanGetReward)
        {
            // The guide object is shown only for a claimable box in chapter 1.
            if (teach != null&&chapterId==1)
            {
                teach.SetActive(true);
            }
            boxSprite.color = Color.white;//开启宝箱
            var eventTrigger = boxBtn.GetComponent<UIEventTrigger>();
            if (eventTrigger != null)
            {
                EventDelegate.Add(eventTrigger.onClick, ButtonEvent);
                EventDelegate.Remove(eventTrigger.onPress, OnPress);
                EventDelegate.Remove(eventTrigger.onRelease, CloseUI);
            }
        }
        else if (state == (int) stateEnum.NoEnough)
        {
            if (teach!=null)
            {
                teach.SetActive(false);
            }
            
            boxSprite.color = Color.black; //关闭宝箱
            var eventTrigger = boxBtn.GetComponent<UIEventTrigger>();
            if (eventTrigger != null)
            {
                // Removes the claim click so an unfilled box only shows the tip.
                EventDelegate.Remove(eventTrigger.onClick, ButtonEvent);
                EventDelegate.Add(eventTrigger.onPress, OnPress);
                EventDelegate.Add(eventTrigger.onRelease, CloseUI);
            }
        }
    }

    protected void ButtonEvent()
    {
        GetRewardFromServer();
    }

    void GetRewardFromServer()
    {
        var jsd = Helper.GetNewJsonWithPlayerId();
        // Activity sends the box id to "getdaytaskboxreward"; anything else sends chapter and type
        // to "getstarbox".
        if (rewardType == RewardType.Activity)
        {
            jsd["id"] = id;

            Message.Send("getdaytaskboxreward", jsd, json =>
            {
                int error = (int)json["error"];
                if (error == 0)
                {
                    GetEnsure(json);
                    TalsaRiaMainIconscripts.UpdateMainIconsDatas(json);
                    GameMgr.GamePlayer.UpdatePlayerBags(json);
                    // Re-initialising as claimed hides the button and the red point without
                    // waiting for a server refresh.
                    initData((int)stateEnum.AlreadyGetReward, id);
                }
                else
                {
                    // On error 304 the owner is told to re-fetch its state before the error text
                    // is shown.
                    if (error == 304 && refreshEvent != null)
                    {
                        refreshEvent();
                    }
                    Dialog.ShowBox(DataMgr.GetString(error));
                }
            });
        }
        else
        {
            jsd["chapterid"] = chapterId;
            jsd["type"] = type;
            Message.Send("getstarbox", jsd, json =>
            {
                int error = (int)json["error"];
                if (error == 0)
                {
                    GetEnsure(json);
                    TalsaRiaMainIconscripts.UpdateMainIconsDatas(json);
                    GameMgr.GamePlayer.UpdatePlayerBags(json);
                    initData((int)stateEnum.AlreadyGetReward, id, chapterId, type);
                    // Type 1 and all other types are recorded through different GameMgr setters,
                    // both with the CanGetReward value.
                    if (type == 1)
                    {
                        GameMgr.SetStarReward1(chapterId, (int)stateEnum.CanGetReward);
                    }
                    else
                    {
                        GameMgr.SetStarReward2(chapterId, (int)stateEnum.CanGetReward);
                    }
                }
                else
                {
                    Dialog.ShowBox(DataMgr.GetString(error));
                }

            });
        }
    }

    /// <summary>
    /// Opens the reward popup. The box row is looked up by id in the daily box table even for Tuitu
    /// boxes. When the popup's callback fires, coin and crystal amounts are logged under the source
    /// matching rewardType, and then the passed action runs if one was given.
    /// </summary>
    void GetEnsure(JsonData rewarditem)
    {
        var rewards = DataMgr.GetRewardDataFromJsonGetVersion(rewarditem, false);
        DataActiveBox box = DataMgr.GetEveryDayActiveBoxTableData(id);

        TalsaRiaIsGetTaskRewardScript nf = TalsaRiaIsGetTaskRewardScript.Create(rewards);
        nf.callback += p =>
        {
            if (box.Coin > 0)
            {
                //金币来源
                if (rewardType == RewardType.Tuitu)
                {
                    StatisticsScript.GetMoney(box.Coin, StatisticsScript.GetMoneyType.TuiTu);
                }
                else
                {
                    StatisticsScript.GetMoney(box.Coin, StatisticsScript.GetMoneyType.EveryDayActivity);
                }
            }
            if (box.Crystal > 0)
            {
                //钻、金钥匙来源
                if (rewardType == RewardType.Tuitu)
                {
                    StatisticsScript.GetCrystal(box.Crystal, StatisticsScript.GetCrystalType.TuiTuStar);
                }
                else
                {
                    StatisticsScript.GetCrystal(box.Crystal, StatisticsScript.GetCrystalType.EveryActiveEvent);
                }
            }

            if (p != null)
            {
                p();
            }
        };
        // The popup title shows the box row's info text.
        nf.title.text =  box.info;
    }

    void OnPress()
    {
        // Shows the tip for this box id while the box is pressed.
        TalsaRiaBoxTipScript.Create(gameObject, id);
    }

    void CloseUI()
    {
        if (closeEvent != null)
            closeEvent();
    }
}

/*
 * Runs the daily-task window. It asks the server for "getdaytask" data, fills a grid with task
 * cells, and drives the liveness progress bar and the reward boxes from that data. Awake sets the
 * static inst and OnDestroy clears it, so Create can reuse an open window or build a new one.
 * Create stores the server reply in jsdData before Start calls Refresh. ReqUpdate, OnEnable and
 * box refresh events each re-request the data and rebuild. Tips raised by cells are hidden after
 * two seconds by the HideTip coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

public class TalsaRiaEveryDayActivityScript : MonoBehaviour
{
    public GameObject grid;
    private JsonData jsdData;
    public UIButton closeBtn;
    public TalsaRiaRewardBoxScript[] rewardBoxScript;
    public UILabel text;
    public UISlider uiSlider;
    public UILabel tips;
    private List<JsonData> listDayTasks;
    private JsonData jsdArray;
    public static TalsaRiaEveryDayActivityScript inst;
    public UIButton buyVipBtn;
    public UIButton vipFunBtn;
    public UIButton checkinBtn;

    public static void Create()
    {
        // Resetting this to None before the window is created or re-activated keeps OnEnable from
        // sending a second request, because Create refreshes on its own.
        GameMgr.EveryDayOpenUi = OpenUI.None;
        JsonData jsd = Helper.GetNewJsonWithPlayerId();
        Message.Send("getdaytask", jsd, json =>
        {
            int error = (int)json["error"];
            if (error == 0)
            {
                if (inst != null)
                {
                    inst.gameObject.SetActive(true);
                    inst.jsdData = json;
                    inst.Refresh();
                }
                else
                {
                    // Start has not run yet when CreateWindow returns, so jsdData is assigned here
                    // before Start calls Refresh.
                    TalsaRiaEveryDayActivityScript nf = TalsaRiaMgr.CreateWindow<TalsaRiaEveryDayActivityScript>("UIs/EveryDayActivity/EveryDayActivity");
                    nf.jsdData = json;
                }
            }
        });
    }

    /// <summary>
    /// Does nothing when no window exists or the window is hidden.
    /// </summary>
    public static void ReqUpdate()
    {
        if (inst == null || !inst.gameObject.activeSelf)
        {
            return;
        }
        inst.refreshEveryDayActivity();
    }

    /// <summary>
    /// Unlike Refresh, this rebuilds only the task cells and the boxes; it leaves the tip label and
    /// the check-in button as they are.
    /// </summary>
    void refreshEveryDayActivity()
    {
        JsonData jsd = Helper.GetNewJsonWithPlayerId();
        Message.Send("getdaytask", jsd, json =>
        {
            int error = (int) json["error"];
            if (error == 0)
            {
                jsdData = json;
                InitCell();
                InitRewardBox(jsdData);
            }
        });
    }

    void Awake()
    {
        inst = this;
    }

    void OnEnable()
    {
        // The request is skipped while the flag is None, which is the value Create and OnDestroy
        // set.
        if (GameMgr.EveryDayOpenUi != OpenUI.None)
            refreshEveryDayActivity();
    }

    /// <summary>
    /// jsdData must already hold a server reply; InitCell indexes it directly.
    /// </summary>
    void Refresh()
    {
        InitCell();
        InitRewardBox(jsdData);
        tips.gameObject.SetActive(false);
		RefreshCheckinBtn();
    }

    void Start()
    {
        GameMgr.SetAlreadyOpenUi(2);
        EventDelegate.Add(closeBtn.onClick, new EventDelegate.Callback(Close));
		EventDelegate.Add(checkinBtn.onClick, handleOnClickCheckinBtn);
		EventDelegate.Add(vipFunBtn.onClick, handleOnClickvipFunBtn);
        EventDelegate.Add(buyVipBtn.onClick, handleOnClickBuyVipBtn);
        Refresh();
        // The window is registered here and removed again in OnDestroy.
        GameMgr.GameObjectUIDic.Add(OpenUI.EveryDayActivity, gameObject);
        buyVipBtn.gameObject.SetActive(DataMgr.data_mainCondition.pay);
    }

    /// <summary>
    /// Once the player has checked in, the button is darkened, relabelled and its collider is
    /// disabled so it cannot be pressed. Otherwise all three are restored.
    /// </summary>
    public void RefreshCheckinBtn()
    {
        if (GameMgr.GamePlayer.isCheckin)
        {
            Helper.SetButtonBackGropuImageColor(checkinBtn, Color.black);
            checkinBtn.GetComponentInChildren<UILabel>().text = DataMgr.GetString(79);
            checkinBtn.GetComponent<BoxCollider>().enabled = false;
        }
        else
        {
            checkinBtn.GetComponent<BoxCollider>().enabled = true;
            Helper.SetButtonBackGropuImageColor(checkinBtn, Color.white);
            checkinBtn.GetComponentInChildren<UILabel>().text = DataMgr.GetString(5056);
        }
    }

    void InitCell()
    {
        jsdArray = jsdData["daytask"];
        EveryDayActivityRefresh();
    }

    /// <summary>
    /// The reposition flag is set now and again on the next frame, so the grid also lays out
    /// children that only finish changing after this frame.
    /// </summary>
    public void UpdateDayTask()
    {
        var uiGrid = grid.GetComponent<UIGrid>();
        uiGrid.repositionNow = true;

        Helper.NextFrameExecute(this, () =>
        {
            uiGrid.repositionNow = true;
        });
    }

    /// <summary>
    /// Index 2 of each task entry is its state: 0 means in progress, 1 means completed, and
    /// anything else means the reward was claimed. Completed tasks are listed first, then tasks in
    /// progress; claimed tasks get no cell. Example: states [0,1,2,1] give cells for entries 1, 3,
    /// 0.
    /// </summary>
    public void EveryDayActivityRefresh()
    {
        Debug.Log("EveryDayActivityRefresh");
        var list1 = new List<JsonData>(); //进行中的任务
        var list2 = new List<JsonData>(); //已完成的任务
        var list3 = new List<JsonData>(); //已经领取奖励的任务

        if (jsdArray.IsArray)
        {
            for (var i = 0; i < jsdArray.Count; i++)
            {
                var state = (int) jsdArray[i][2];
                if (state == 0)
                    list1.Add(jsdArray[i]);
                else if (state == 1)
                    list2.Add(jsdArray[i]);
                else
                    list3.Add(jsdArray[i]);
            }
        }
        listDayTasks = new List<JsonData>(list2);
        listDayTasks.AddRange(list1);
        var uiGrid = grid.GetComponent<UIGrid>();
        var objList = uiGrid.GetChildList();
        //先删除已经存在的对象
        foreach (var obj in objList)
        {
            // Destroy is deferred to the end of the frame, so the old cells are still children
            // this frame; that is why the grid is repositioned again on the next frame below.
            Destroy(obj.gameObject);
        }
        if (listDayTasks.Count > 0)
        {
            for (int i = 0; i < listDayTasks.Count; i++)
            {
                var ec = EveryActivityCellScript.Create(grid, listDayTasks[i], (int) jsdData["rewardpvetimes"]);
                ec.TipCallBackEvent += delegate(string str)
                {
                    tips.text = str;
                    tips.gameObject.SetActive(true);

                    // Restarting the coroutine gives the newest tip a full two seconds.
                    // StartCoroutine cannot run on an inactive object, hence the check.
                    if (gameObject != null && gameObject.activeSelf)
                    {
                        StopCoroutine("HideTip");
                        StartCoroutine("HideTip");
                    }
                };
            }
        }
        uiGrid.repositionNow = true;
        // On the next frame the destroyed cells are gone, so the grid lays out only the new cells
        // and the scroll view returns to its start position.
        Helper.NextFrameExecute(this, () =>
        {
            if (gameObject.activeSelf)
            {
                uiGrid.Reposition();
                uiGrid.repositionNow = true;
                var uiSV = uiGrid.GetComponentInParent<UIScrollView>();
                if (uiSV != null)
                {
                    uiSV.ResetPosition();
                }
            }
        });
    }

    IEnumerator HideTip()
    {
        yield return new WaitForSeconds(2.0f);
        tips.gameObject.SetActive(false);
    }

    /// <summary>
    /// The needPoint of the last box is the target for a full bar. Each box entry holds its id at
    /// [0] and its state at [1], and rewardBoxScript needs at least as many slots as there are
    /// entries. Example: liveness 60 with needPoint 100 gives slider 0.6 and 40 remaining; with
    /// liveness 130 the remaining value clamps to 0.
    /// </summary>
    public void InitRewardBox(JsonData jsd)
    {
        int totalLive = (int)jsd["liveness"];
        var box = jsd["box"];
        if (box.Count > 0)
        {
            DataActiveBox findItem = DataMgr.GetEveryDayActiveBoxTableData((int)box[box.Count - 1][0]);
            var needValue = findItem.needPoint;
            uiSlider.value = (float)totalLive / needValue;
            var numStr = Mathf.Clamp(needValue - totalLive, 0, needValue);
            text.text = string.Format(DataMgr.GetString(-2049), totalLive.ToString(), numStr.ToString());
            if (box.IsArray)
            {
                for (var i = 0; i < box.Count; i++)
                {
                    rewardBoxScript[i].initData((int)box[i][1], (int)box[i][0]);
                    //委托时，先取消，再添加，防止也一个对象的事件被添加多次
                    rewardBoxScript[i].refreshEvent -= HandlerefreshEvent;
                    rewardBoxScript[i].refreshEvent += HandlerefreshEvent;
                }
            }
        }
        else
        {
            // With no boxes the bar is shown full and both numbers show the current liveness.
            uiSlider.value = 1;
            text.text = string.Format(DataMgr.GetString(-2049), totalLive.ToString(), totalLive.ToString());
        }
    }

    /// <summary>
    /// Called by a box (for example after error 304). It re-fetches the data and runs the full
    /// Refresh on inst, or shows the error text on failure.
    /// </summary>
    void HandlerefreshEvent()
    {
        JsonData jsd = Helper.GetNewJsonWithPlayerId();
        Message.Send("getdaytask", jsd, json =>
        {
            int error = (int)json["error"];
            if (error == 0)
            {
                inst.gameObject.SetActive(true);
                inst.jsdData = json;
                inst.Refresh();
            }
            else
            {
                Dialog.ShowBox(DataMgr.GetString(error));
            }
        });
    }

    public void Close()
    {
        Destroy(gameObject);
    }

    /// <summary>
    /// Unregisters the window, resets the open flag, updates the other tip indicators, and clears
    /// inst so the next Create builds a new window.
    /// </summary>
    void OnDestroy()
    {
		GameMgr.GameObjectUIDic.Remove (OpenUI.EveryDayActivity);
        GameMgr.EveryDayOpenUi = OpenUI.None;
        if(TalsaRiaPlayInfoScript.inst!=null)
        {
            TalsaRiaPlayInfoScript.inst.RefreshLvTiShi();
        }
        Main.RefreshShowNewTips();
        inst = null;
    }

    private void handleOnClickBuyVipBtn()
    {
        VipInfoWin.Create(true);
    }

    private void handleOnClickvipFunBtn()
    {
        VipInfoWin.Create(false);
    }

    private void handleOnClickCheckinBtn()
    {
        // The panel is given this window's object as its argument.
        TalsaRiaCheckinPanelScript.Create(gameObject);
    }
}

/*
 * Shows a dialog for one mine slot, built from server JSON. Create loads the window and stores the
 * JSON, slot id, selfAlready flag and defCount. Start then sets the button texts, wires the three
 * buttons and calls ParseInfo, which reads the slot's owner state, fills the state, reward and
 * info labels and chooses whether fight or sure is visible. For an enemy slot with a battle
 * running, a one-second repeating AutoRunTime counts down the end time; once it drops below zero,
 * it asks the server for fresh slot info and parses that again. Fight and sure hand the dialog to
 * callbacks the caller sets, while cancel destroys it.
 */
using UnityEngine;

public class MineBattleDialogScript : MonoBehaviour
{
    public UILabel stateStr;
    public UILabel rewardStr;
    public UILabel infoStr;

    public UIButton canelBtn;
    public UIButton fightBtn;
    public UIButton sureBtn;

    /// <summary>
    /// Called with this dialog when sure is pressed on an empty slot or on a slot the current
    /// player holds; if it is null the press does nothing.
    /// </summary>
    [HideInInspector]
    public System.Action<MineBattleDialogScript> sureCallBack;

    [HideInInspector]
    public System.Action<MineBattleDialogScript> fightCallBack;

    [HideInInspector]
    public LitJson.JsonData info;

    /// <summary>
    /// Owner state cast from the JSON "isown" number; it picks the labels and buttons and decides
    /// whether sure closes or calls back.
    /// </summary>
    [HideInInspector]
    public MineBattleFightPanelScript.KuangState isown;

    /// <summary>
    /// Set only for EnemyKuang, from "state" == 1; stays at its previous value for other states.
    /// </summary>
    [HideInInspector]
    public bool isbattle;

    [HideInInspector]
    public int uid;

    [HideInInspector]
    public int id;

    string dname;
    string aname;

    /// <summary>
    /// Seconds left in the running battle, taken from "endtime" and decreased once per AutoRunTime
    /// tick.
    /// </summary>
    int scond;

    [HideInInspector]
    public int defCount;
    bool selfAlready;

    /// <summary>
    /// The fields are assigned right after the window is created and before its Start runs, so
    /// ParseInfo in Start already sees them.
    /// </summary>
    public static MineBattleDialogScript Create(LitJson.JsonData jsd, int id, bool selfAlready, int defCount)
    {
        MineBattleDialogScript jsc = TalsaRiaMgr.CreateWindow<MineBattleDialogScript>("UIs/gonghui/BattleOFghMine/MineBattleDialog");
        jsc.info = jsd;
        jsc.id = id;
        jsc.selfAlready = selfAlready;
        jsc.defCount = defCount;

        return jsc;
    }

    void InitString()
    {
        canelBtn.GetComponentInChildren<UILabel>().text = DataMgr.GetString(5839);
        sureBtn.GetComponentInChildren<UILabel>().text = DataMgr.GetString(5838);
        fightBtn.GetComponentInChildren<UILabel>().text = DataMgr.GetString(5266);
    }

    void ParseInfo(LitJson.JsonData jsdInfo)
    {
        if (jsdInfo == null) return;
        // Stops any countdown already running, so a re-parse that starts a new one never leaves
        // two ticking.
        CancelInvoke("AutoRunTime");

        // JSON without "isown" leaves the labels and buttons exactly as they were.
        if (jsdInfo.ContainsKey("isown"))
        {
            uid = (int)jsdInfo["uid"];

            isown = (MineBattleFightPanelScript.KuangState)((int)jsdInfo["isown"]);

            int itemID = (int)jsdInfo["itemid"];
            int itemNum = (int)jsdInfo["outreward"]["num"];
            string itemName = DataMgr.GetItemName(itemID);
            rewardStr.text = string.Format(DataMgr.GetString(5813), itemName, itemNum);

            // Sure is the default button; only an enemy slot without a running battle swaps it for
            // fight.
            fightBtn.gameObject.SetActive(false);
            sureBtn.gameObject.SetActive(true);

            switch (isown)
            {
                case MineBattleFightPanelScript.KuangState.NullKuang:
                    stateStr.text = DataMgr.GetString(5799);

                    infoStr.text = string.Format(DataMgr.GetString(5814), id);
                    break;
                case MineBattleFightPanelScript.KuangState.SelfKuang:

                    // The same state reads differently when the slot's uid is the current player's
                    // own UID versus another player's, whose name then comes from "defname".
                    if (GameMgr.GamePlayer.UID == uid)
                    {
                        stateStr.text = DataMgr.GetString(5840);
                        infoStr.text = string.Format(DataMgr.GetString(5837),id);
                    }
                    else
                    {
                        stateStr.text = DataMgr.GetString(5800);

                        dname = (string)jsdInfo["defname"];
                        infoStr.text = string.Format(DataMgr.GetString(5817), dname, id);
                    }
                    break;

                case MineBattleFightPanelScript.KuangState.EnemyKuang:
                    isbattle = (int)jsdInfo["state"] == 1;
                    if (isbattle)
                    {
                        stateStr.text = DataMgr.GetString(5802);

                        dname = (string)jsdInfo["defname"];
                        aname = (string)jsdInfo["atkname"];
                        scond = (int)jsdInfo["endtime"];
                        infoStr.text = string.Format(DataMgr.GetString(5815), id, dname,aname,Helper.FormatSecondTimeToString(scond));
                        // The first tick comes one second later, and then one every second.
                        InvokeRepeating("AutoRunTime", 1, 1);
                    }
                    else
                    {
                        stateStr.text = DataMgr.GetString(5801);
                        fightBtn.gameObject.SetActive(true);
                        sureBtn.gameObject.SetActive(false);
                        int defWin = (int)jsdInfo["defwin"];
                        dname = (string)jsdInfo["defname"];
                        infoStr.text = string.Format(DataMgr.GetString(5816), dname, id, defWin);
                    }
                    break;
                default:
                    Log.e("No Have Value");
                    break;
            }
        }
    }

    void Start()
    {
        InitString();
        EventDelegate.Add(canelBtn.onClick, OnTouchCanelBtn);
        EventDelegate.Add(fightBtn.onClick, OnTouchFightBtn);
        EventDelegate.Add(sureBtn.onClick, OnTouchSureBtn);
        ParseInfo(info);
    }

    void AutoRunTime()
    {
        // The value is decremented before the check, so with endtime 2 the label shows 1, then 0,
        // and the third tick (at -1) requests new info.
        scond--;
        if (scond < 0)
        {
            LitJson.JsonData jd = Helper.GetNewJsonWithPlayerId();
            jd["id"] = id;
            Message.Send("worldguildpoolinfo", jd, (jsd) =>
            {
                int error = (int)jsd["error"];
                if (error == 0)
                {
                    ParseInfo(jsd);
                }
                else
                {
                    Dialog.ShowBox(DataMgr.GetString(error));
                }
            });
            // The countdown stops as soon as the request goes out; if the reply still shows a
            // battle, ParseInfo starts a new one.
            CancelInvoke("AutoRunTime");
        }
        else
        {
           infoStr.text = string.Format(DataMgr.GetString(5815), id, dname, aname, Helper.FormatSecondTimeToString(scond));
        }
    }

    public void OnTouchCanelBtn()
    {
        Destroy(gameObject);
    }

    void OnTouchFightBtn()
    {
        // If the player is already engaged (selfAlready), fight shows a message box and skips the
        // callback.
        if (selfAlready)
        {
            Dialog.ShowBox(5829);
            return;
        }

        if (fightCallBack != null)
        {
            fightCallBack(this);
        }
    }

    void OnTouchSureBtn()
    {
        // && binds tighter than ||, so sure just closes the dialog for a slot held by another uid
        // or an enemy slot in battle, and calls back otherwise.
        if (isown == MineBattleFightPanelScript.KuangState.SelfKuang && GameMgr.GamePlayer.UID != uid ||
            isown == MineBattleFightPanelScript.KuangState.EnemyKuang && isbattle)
        {
            OnTouchCanelBtn();
            return;
        }

        if (sureCallBack != null)
        {
            sureCallBack(this);
        }
    }
}

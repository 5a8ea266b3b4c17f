/*
 * A panel for an egg being hatched, showing one of three parts: countdown, failed or finished. The
 * part is chosen by the static s_inEggState, which callers set before Create. TimeCountTotalSecond
 * updates the label once a second, and at zero it switches the state to FINISH and starts the
 * finish animation on NfShoulanLogic. The finish button claims the result from the server, plays a
 * pet or soul animation and then reopens egg selection through finishShow. The other button swaps
 * this panel for the egg-select button. The panel closes itself when NfShoulanLogic raises
 * closeEvent.
 */
using LitJson;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class UiInEgging : MonoBehaviour
{

    public enum inEggState
    {
        IN = 0,
        FAILED = 1,
        FINISH = 2,
        NULL = 3
    }
    /// <summary>
    /// The state is shared across instances and read by setActive in Start, so it must be set
    /// before Start runs.
    /// </summary>
    public static inEggState s_inEggState = inEggState.NULL;

    public GameObject m_downCount;
    public GameObject m_failed;
    public GameObject m_finish;
    public UILabel m_downCountLabel;
    public UIButton m_ReFuhuaButton;
    public UIButton m_FinishButton;

    public static int s_finishEggId = -1;//孵化中的蛋id

    private NfShoulanLogic m_nfShoulanLogic;
    private int m_totalSeconds;

    public static UiInEgging Inst = null;
    public static GameObject Create()
    {
        GameObject obj = TalsaRiaMgr.LoadControl("UIs/EggPanel/Prefabs/InEgging");
        Inst = obj.GetComponent<UiInEgging>();
        return obj;
    }
    private void Start()
    {
        StartHandle();
    }
    public void StartHandle()
    {
        EventDelegate.Add(m_ReFuhuaButton.onClick, refuhua);
        EventDelegate.Add(m_FinishButton.onClick, finish);
        setActive();
        // The logic object is looked up by name, so a scene object called NfShoulanLogic with that
        // component must exist when Start runs.
        m_nfShoulanLogic = GameObject.Find("NfShoulanLogic").GetComponent<NfShoulanLogic>();
        m_nfShoulanLogic.closeEvent += close;
    }
    public void EndClear()
    {
        EventDelegate.Remove(m_ReFuhuaButton.onClick, refuhua);
        EventDelegate.Remove(m_FinishButton.onClick, finish);

        m_nfShoulanLogic.closeEvent -= close;
    }

    void OnDestroy()
    {
        // Removing the handler again after EndClear has already done so has no effect, since
        // removing a delegate that isn't subscribed leaves the event unchanged.
        m_nfShoulanLogic.closeEvent -= close;
    }

    void close()
    {
        EndClear();
        Resources.UnloadUnusedAssets();
        Destroy(gameObject);
    }

    public void setActive()
    {
        if(m_downCount != null)
            m_downCount.SetActive(s_inEggState == inEggState.IN);
        if(m_failed != null)
            m_failed.SetActive(s_inEggState == inEggState.FAILED);
        if(m_finish != null)
            m_finish.SetActive(s_inEggState == inEggState.FINISH);
    }

    float time;
    //输入总共多少秒
    public void TimeCountTotalSecond(int shengyu)
    {
        m_totalSeconds = shengyu;
        // The end time is fixed once and each tick recomputes the remainder from Time.time, so
        // late ticks don't make the display drift.
        time = Time.time + m_totalSeconds;
        InvokeRepeating("updateTimeCount", 0, 1.0f);
    }
    private void updateTimeCount()
    {
        float timepass = time - Time.time;
        m_totalSeconds = timepass >= 0 ? Mathf.CeilToInt(timepass) : 0;
        m_totalSeconds = Mathf.Clamp(m_totalSeconds, 0, m_totalSeconds);
        StringBuilder stb = new StringBuilder();
        int hour = (int)(m_totalSeconds / 3600.0f);
        // Adding 100 and dropping the first digit pads to two digits; e.g. 3725 seconds gives hour
        // 1, minute 62 % 60 = 2 and second 5, shown as "01:02:05".
        string hourTemp = (hour + 100).ToString().Substring(1);
        stb.Append(hourTemp);
        stb.Append(":");
        int min = ((int)(m_totalSeconds / 60.0f)) % 60;
        string minTemp = (min + 100).ToString().Substring(1);
        stb.Append(minTemp);
        stb.Append(":");
        int sec = (int)m_totalSeconds % 60;
        string secTemp = (sec + 100).ToString().Substring(1);
        stb.Append(secTemp);
        m_downCountLabel.text = stb.ToString();

        if (m_totalSeconds <= 0)
        {
            CancelInvoke("updateTimeCount");
            s_inEggState = inEggState.FINISH;
            m_nfShoulanLogic.StartCoroutine(m_nfShoulanLogic.RunFHFinishDanAnim());
        }
    }

    private void refuhua()
    {
        GameObject obj = TalsaRiaMgr.LoadControl("UIs/EggPanel/Prefabs/SelectEggButton");
        Resources.UnloadUnusedAssets();
        LocalData.SetFuDanWanFlag(true);
        GameMgr.isFuDanOver = false;
        close();
    }

    private void finish()
    {
        JsonData post = new JsonData();
        post["uid"] = GameMgr.GamePlayer.UID;
        post["id"] = s_finishEggId;
        LocalData.SetFuDanWanFlag(true);
        Message.Send("eggfinish", post, (JsonData jsd) =>
        {
            int error = (int)jsd["error"];
            if (error == 0)
            {
                m_nfShoulanLogic.fuHuaObj.SetActive(false);
                GameMgr.isFuDanOver = false;
                m_nfShoulanLogic.CloseEggInforShow();

                // The entry is kept while copies of that egg remain and removed once its number is
                // zero or less.
                if (GameMgr.GamePlayer.EggDic.ContainsKey(s_finishEggId))
                {
                    Player.Egg egg = GameMgr.GamePlayer.EggDic[s_finishEggId];
                    if (egg.number <= 0)
                    {
                        GameMgr.GamePlayer.EggDic.Remove(s_finishEggId);
                    }
                }

                if (jsd.ContainsKey("addpet"))
                {
                    JsonData petData = jsd["addpet"];
                    GameMgr.GamePlayer.addPet(petData);
                    // Only the first pet in the array drives the animation; finishShow is passed
                    // both to the animation and to TalsaRiaFuDanCloseUp as the callback.
                    if (petData.IsArray && petData.Count > 0)
                    {
                        int petGuid = (int)petData[0]["guid"];
                        int herId = (int)petData[0]["id"];
                        int quality = (int)petData[0]["q"];
                        TalsaRiaFuDanCloseUp.s_petGuid = petGuid;
                        TalsaRiaFuDanCloseUp.s_callback = finishShow;
                        m_nfShoulanLogic.StopAllCoroutines();
                        m_nfShoulanLogic.StartCoroutine(m_nfShoulanLogic.RunFHShouGeAnim(herId, finishShow, quality));
                        // The panel is only hidden here; finishShow later closes it after
                        // reopening the egg selection window.
                        this.gameObject.SetActive(false);
                    }
                }
                else if (jsd.ContainsKey("chip"))
                {
                    GameMgr.GamePlayer.addSouls(jsd["chip"]);
                    JsonData temp = jsd["chip"];
                    int soulId = (int)temp[0]["id"];
                    int num = (int)temp[0]["num"];
                    JsonData souldata = DataMgr.GetSoul(soulId);
                    TalsaRiaFuDanCloseUp.s_callback = finishShow;
                    m_nfShoulanLogic.StopAllCoroutines();
                    m_nfShoulanLogic.StartCoroutine(m_nfShoulanLogic.RunFuhuaSoulAnim((string)souldata["name"], soulId, num));
                    this.gameObject.SetActive(false);
                }
            }
        });
    }

    private void finishShow()
    {
        m_nfShoulanLogic.RunFHWuDanAnim();
        UiSelectEggWindow.Create();
        close();
    }
}

/*
 * Shows a guild sign-in reward window. On Awake it asks the server for the reward list, the
 * sign-in count and the player's own sign state, then fills the grid with reward cells and starts
 * a one-second countdown from the returned seconds. The sign button sends the sign-in request,
 * updates the sign state and count shared through GuildManager, and raises RefreshSignNumEvent so
 * an opener can refresh its own count. The button refresh and the guard against signing twice both
 * read that shared sign state.
 */
using UnityEngine;
using LitJson;

public class TalsaRiaGongGuiSignRewardScript : MonoBehaviour 
{
	public UILabel lblPanelTipsInfoString;
    public UILabel time;
    public UIButton stateBtn;
    public UIButton signBtn;
    public UIButton close;
    public UIGrid grid;
    public UIScrollView scrollview;
    public UILabel signLabel;
    public UISprite stated;

    /// <summary>
    /// Full server reply kept after a successful load; AddCell reads its "signshow" array and
    /// GetTimeValue reads its "second" value.
    /// </summary>
    private JsonData rewardJson;
    /// <summary>
    /// Remaining seconds shown in the time label, counted down once a second.
    /// </summary>
    private int times;
    public UILabel gongHuiCheckinNumLbl;

    #region CreateUi
    public delegate void RefreshSignNumDelegate();
    /// <summary>
    /// Raised only after a successful sign-in, so subscribers must attach before the user presses
    /// the sign button.
    /// </summary>
    public event RefreshSignNumDelegate RefreshSignNumEvent;

    public static TalsaRiaGongGuiSignRewardScript Create()
    {
        TalsaRiaGongGuiSignRewardScript script = TalsaRiaMgr.CreateWindow<TalsaRiaGongGuiSignRewardScript>("UIs/gonghui/GongHuiSignReward");
        return script;
    }
    #endregion

    /// <summary>
    /// Awake runs before Start, so the request goes out before the buttons are wired; the reply is
    /// handled whenever its callback fires.
    /// </summary>
    void Awake()
    {
        GetDataFromServer();
    }

    void Start()
    {
        EventDelegate.Add(stateBtn.onClick, StateEvent);
        EventDelegate.Add(signBtn.onClick, SignEvent);
        EventDelegate.Add(close.onClick, closeEvent);

		lblPanelTipsInfoString.text = DataMgr.GetString ( - 2279 );
    }

    void SetTime()
    {
        time.text = Helper.FormatSecondTimeToString(times);
    }

    void GetTimeValue()
    {
        times = (int)rewardJson["second"];
        // The 0 s delay runs UpDateTime at once and then every 1 s, so a reply of 90 first shows
        // 89.
        InvokeRepeating("UpDateTime", 0, 1);
    }

    void UpDateTime()
    {
        // Only a negative value from the server takes this return, and then the label stays unset;
        // from 0 the next line keeps the value at 0 and the label is redrawn each second.
        if (times < 0)
        {
            return;
        }
        // Decrements and then clamps: 1 becomes 0, and 0 would become -1 and is set back to 0.
        times = (--times < 0) ? 0 : times;

        SetTime();
    }

    void GetDataFromServer()
    {
        JsonData json = new JsonData();
        json["uid"] = GameMgr.GamePlayer.UID;
        Message.SendAsyn("guildshowsignreward", json, (jsd) =>
        {
            int error = (int)jsd["error"];

            if (error == 0)
            {
                // Both fields are optional; when one is absent the previous GuildManager value
                // stays and RefreshCheckinBtn shows it.
                if (jsd.ContainsKey("signputnum"))
                {
                    GuildManager.GetInstance().checkinNum = (int)jsd["signputnum"];

                }
                if (jsd.ContainsKey("ownsignputstate"))
                {
                    GuildManager.GetInstance().ownSignputState = ((int)jsd["ownsignputstate"]) > 0;

                }
                RefreshCheckinBtn();
                // Must be assigned before AddCell and GetTimeValue, which both read it.
                rewardJson = jsd;
                AddCell();
                GetTimeValue();
            }
            else
            {
                Debug.Log("服务器返回错误=====>>>" + DataMgr.GetString(error));
                Dialog.ShowBox(DataMgr.GetString(error));
            }
          
        });
    }

    void AddCell()
    {
        // If "signshow" is not an array, no cells are created and the scroll view keeps its prefab
        // state.
        if (rewardJson["signshow"].IsArray)
        {
            int count = rewardJson["signshow"].Count;
            for (int i = 0; i < count; i++)
            {
                TalsaRiaGongHuiRewardCell.Create(grid.gameObject, rewardJson["signshow"][i]);
            }
            scrollview.ResetPosition();
            grid.repositionNow = true;
            // Fewer than 4 cells fit without scrolling, so dragging is turned off: 3 rewards leave
            // the view fixed, and 4 or more enable it.
            if (count < 4)
            {
                scrollview.enabled = false;
            }
            else
            {
                scrollview.enabled = true;
            }
        }
    }

    void StateEvent()
    {
        TalsaRiaGongHuiSomeStateScript.Create(TalsaRiaGongHuiSomeStateScript.StateType.signState);
    }

    void SignEvent()
    {
        // Guard against signing twice: when the shared state already says signed, message 102 is
        // shown and no request is sent.
        if (GuildManager.GetInstance().ownSignputState)
        {
            Dialog.ShowBox(DataMgr.GetString(102));

            return;
        }

        JsonData json = Helper.GetNewJsonWithPlayerId();
        Message.Send("guildsignput", json, (jsd) =>
        {
            int error = (int)jsd["error"];
            if (error == 0)//点卯之后 
            { 
                TalsaRiaGongHuiScenceScript.UpdateDkpRewardTips(true);
                // Updates the shared state first, so the RefreshCheckinBtn call below swaps the
                // button for the signed marker and shows the new count.
                GuildManager.GetInstance().Checkin();
                RefreshCheckinBtn();

                if (RefreshSignNumEvent != null)
                {
                    RefreshSignNumEvent();
                }
            }
            else
            {
                Dialog.ShowBox(DataMgr.GetString(error));
            }
        });
    }

    void RefreshCheckinBtn()
    {
        // Signed shows the marker and hides the sign button, and unsigned does the reverse; each
        // object is null-checked, so the prefab may omit either one.
        if (GuildManager.GetInstance().ownSignputState)
        {
            if (stated != null)
            {
                stated.gameObject.SetActive(true);
            }
            if (signBtn != null)
            {
                signBtn.gameObject.SetActive(false);
            }
        }
        else
        {
            if (stated != null)
            {
                stated.gameObject.SetActive(false);
            }
            if (signBtn != null)
            {
                signBtn.gameObject.SetActive(true);
            }
        }

        if (gongHuiCheckinNumLbl != null)
        {
            gongHuiCheckinNumLbl.text = GuildManager.GetInstance().checkinNum.ToString();
        }
    }

    void closeEvent()
    {
        Destroy(this.gameObject);
    }
}

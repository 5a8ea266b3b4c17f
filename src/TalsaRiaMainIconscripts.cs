/*
 * Shows the player's main currency and stamina counters in the main screen's top bar, and keeps
 * them current. The server sends JSON, which the UpdateMainIconsDatas overloads copy into
 * GameMgr.GamePlayer. While copying, they record which values changed as bits in PlayType.
 * UpdataUi then writes the labels and plays a scale tween on each changed one. A timed
 * OverUilabeltextsN call stops that tween later. Labels live in the static s_uilabeltexts array,
 * filled in OnEnable, so static callers can refresh them without an instance. Each frame, Update
 * polls stamina and fills the stamina info panel that OnPress opens.
 */
using System;
using System.IO;
using System.Text;
using UnityEngine;
using LitJson;
using  SLua;

[CustomLuaClass]
public class TalsaRiaMainIconscripts : MonoBehaviour
{
    /// <summary>
    /// The last created or enabled instance. It is set by Create, CreateTieJiangPu or a name lookup
    /// in UpdataUi, and cleared in OnDisable.
    /// </summary>
    static public TalsaRiaMainIconscripts selfScript = null;
    public  GameObject paomapos;

	public UILabel[] uilabeltexts;
    public UILabel[] powerlabeltexts;
    public GameObject _powerinforpanel;

    /// <summary>
    /// Static copies of the inspector labels. Slots 0 to 4 must all be set before UpdataUi writes
    /// anything, and slot 5 is optional.
    /// </summary>
    static UILabel[] s_uilabeltexts = new UILabel[6];

    public UIButton addMoneyBtn;
    public UIButton addStrengthBtn;
    public UIButton addCrystalBtn;    

    public GameObject rlCoinObject;
    public UILabel rlCoinLabel;

    /// <summary>
    /// Panel depth recorded in Start, which ResetPanelLevel restores after SetPanelLevel raises it.
    /// </summary>
    private int startDepth;

    /// <summary>
    /// Starts at -1 so that the first Update always sees a change and refreshes the labels.
    /// </summary>
    private int lastPower = -1;

    /// <summary>
    /// Loads the prefab and makes its script the new selfScript, replacing any earlier one.
    /// </summary>
    [DoNotToLua]
    public static GameObject Create()
    {       
        selfScript = TalsaRiaMgr.LoadControl("UIs/MainScreen/MainIcons").GetComponent<TalsaRiaMainIconscripts>();
        return selfScript.gameObject;
    }

    [DoNotToLua]
    public static GameObject CreateTieJiangPu()
    {
        selfScript = TalsaRiaMgr.LoadControl("UIs/MainScreen/TieJiangPuMainIcons").GetComponent<TalsaRiaMainIconscripts>();
        return selfScript.gameObject;
    }



    /// <summary>
    /// Reads the depth from selfScript's panel rather than from this object, so it records the
    /// right value only while selfScript is this instance.
    /// </summary>
    private void SavePanelLevel()
    {
        if (selfScript != null)
        {
            UIPanel panel = selfScript.GetComponent<UIPanel>();
            if (panel != null)
            {
                startDepth = panel.depth;
            }
        }
    }

    //游戏界面销毁时候使用
    //重置PanelLevel
    [DoNotToLua]
    public static void ResetPanelLevel()
    {
        if (selfScript != null)
        {
            selfScript.GetComponent<UIPanel>().depth = selfScript.startDepth;
        }
    }

    //游戏界面创建时候使用，用于提高界面层级;
    [DoNotToLua]
    public static void SetPanelLevel(int lv)
    {
        // Assumes selfScript is set; calling this with no live instance throws a
        // NullReferenceException.
        selfScript.GetComponent<UIPanel>().depth = lv;
    }

	void OnEnable()
	{
		// On the very first enable the static slots are still empty, so this call returns at its
		// guard and the labels are copied only afterwards.
		UpdataUi ();
		s_uilabeltexts [0] = uilabeltexts[0];
		s_uilabeltexts [1] = uilabeltexts[1];
		s_uilabeltexts [2] = uilabeltexts[2];
		s_uilabeltexts [3] = uilabeltexts[3];
		s_uilabeltexts [4] = uilabeltexts[4];
	    // Slot 5 is filled only when the prefab supplies a sixth label; otherwise it keeps
	    // whatever it held before.
	    if (uilabeltexts.Length > 5)
	    {
		    s_uilabeltexts [5] = uilabeltexts[5];
	    }

	}

	void Start()
	{
        SavePanelLevel();
        UpdateMainIconsDatas();
        this._powerinforpanel.SetActive(false);

        if (addStrengthBtn != null)
        {
            EventDelegate.Add(addStrengthBtn.onClick, this.HandlTouchAddStrengthBtn);
        }
        if (addMoneyBtn != null)
        {
            EventDelegate.Add(addMoneyBtn.onClick, this.HandlTouchAddMoneyBtn);
        }
        // The crystal button gets a handler only when DataMgr.data_mainCondition.pay is true;
        // otherwise clicks do nothing.
        if (addCrystalBtn != null && DataMgr.data_mainCondition.pay)
        {
            EventDelegate.Add(addCrystalBtn.onClick, this.HandlTouchAddCrystalBtn);
        }


    }

    void Update()
    {
        updatePowerinforpanel();
    }

    void OnApplicationFocus(bool focusStatus)
    {
        // Calls PowerInterface only when the application regains focus, not when it loses it.
        if( focusStatus )
        {
            NfCommonInterface.PowerInterface();
        }
    }

    /// <summary>
    /// 主界面更新UI
    /// </summary>
    static public void UpdateMainIconsDatas()
    {
        UpdataUi();
    }

    static public void UpdateMainIconsDatas( string data )
    {
        // Parses the JSON text with LitJson and applies it with the same rules as the JsonData
        // overloads.
        JsonData dat = JsonMapper.ToObject(data);
        UpdateMainIconsDatas(dat,true);
    }

    [DoNotToLua]
    static public void UpdateMainIconsDatas(JsonData data)
    {
        UpdateMainIconsDatas(data,true);
    }

    [DoNotToLua]
    static public void UpdateMainIconsDatas( JsonData data,bool syncPower )
    {
        // Each key is optional, and a missing key leaves its GamePlayer field unchanged. The (int)
        // casts use LitJson's explicit conversion and expect integer values. When a value differs
        // from the stored one, its animation bit is set; for example, gamecoin 500 against COIN
        // 450 sets Money (0x0001).
        if (data.ContainsKey("gamecoin"))
        {
            int tmp = (int)data["gamecoin"];
            if (tmp != GameMgr.GamePlayer.COIN)
            {
                PlayType |= (int)AnimationType.Money;
            }
            GameMgr.GamePlayer.COIN = (int)data["gamecoin"];
        }
        if (data.ContainsKey("djcoin"))
        {
            GameMgr.GamePlayer.GoblinCoin = (int)data["djcoin"];
        }
        if (data.ContainsKey("rcoin"))
        {
            int tmp = (int)data["rcoin"];
            if (tmp != GameMgr.GamePlayer.RCoin)
            {
                PlayType |= (int)AnimationType.RLCoin;
            }
            GameMgr.GamePlayer.RCoin = (int)data["rcoin"];
        }
        // Both rcoin and rlcoin write GamePlayer.RCoin; if a message carries both, the later
        // rlcoin value wins.
        if (data.ContainsKey("rlcoin"))
        {
            int tmp = (int)data["rlcoin"];
            if (tmp != GameMgr.GamePlayer.RCoin)
            {
                PlayType |= (int)AnimationType.RLCoin;
            }
            GameMgr.GamePlayer.RCoin = (int)data["rlcoin"];
        }
        if (data.ContainsKey("yzcoin"))
        {
            int tmp = (int)data["yzcoin"];
            if (tmp != GameMgr.GamePlayer.RCoin)
            {
                PlayType |= (int)AnimationType.ZYCoin;
            }
            GameMgr.GamePlayer.yzcoin = (int)data["yzcoin"];
        }

        // Refreshed here and again at the end of UpdataUi, so the label also updates when UpdataUi
        // returns early at its null guard.
        if (selfScript != null && selfScript.rlCoinLabel != null)
        {
            selfScript.rlCoinLabel.text = GameMgr.GamePlayer.RCoin.ToString();
        }
    
        if (data.ContainsKey("crystal"))
        {
            int tmp = (int)data["crystal"];
            if (tmp != GameMgr.GamePlayer.CRYSTAL)
            {
                PlayType |= (int)AnimationType.Crystal;
            }
            GameMgr.GamePlayer.CRYSTAL = (int)data["crystal"];
        }
        if (data.ContainsKey("addexp"))
        {
            int tmp = (int)data["addexp"];
            if (tmp != GameMgr.GamePlayer.ADDEXP)
            {
                PlayType |= (int)AnimationType.AddExp;
            }
            GameMgr.GamePlayer.ADDEXP = (int)data["addexp"];
        }
        if (data.ContainsKey("addpopularity"))
            GameMgr.GamePlayer.HONOR = (int)data["addpopularity"];
        if (data.ContainsKey("power"))
        {
            int tmp = (int)data["power"];
            if (tmp != GameMgr.GamePlayer.POWER)
            {
                PlayType |= (int)AnimationType.Power;
            }
            GameMgr.GamePlayer.POWER = tmp;
        }
        if (data.ContainsKey("rolelv"))
            GameMgr.GamePlayer.LV = (int)data["rolelv"];
        if (data.ContainsKey("roleexp"))
            GameMgr.GamePlayer.EXP = (int)data["roleexp"];
        if (data.ContainsKey("pvetimes"))
            GameMgr.GamePlayer.FIGHTSWEEPTIMES = (int)data["pvetimes"];
        if (data.ContainsKey("fightcoin"))
            GameMgr.GamePlayer.ZHANGCHANGCOIN = (int)data["fightcoin"];

        if (data.ContainsKey("guildcoin"))
            GuildManager.GetInstance().guildCoin = (int)data["guildcoin"];

        if (data.ContainsKey("totalcrystal"))
            GameMgr.GamePlayer.UseTotalCrystal = (int)data["totalcrystal"];
        
        if (data.ContainsKey("vip"))
            GameMgr.GamePlayer.VIP = (int) data["vip"];

        
        if (data.ContainsKey("worldpower"))
            GameMgr.GamePlayer.worldpower = (int)data["worldpower"];
        if (data.ContainsKey("worldpowertimes"))
            GameMgr.GamePlayer.worldpowertimes = (int)data["worldpowertimes"];

        // PlayType is cleared right after the refresh, so change flags only drive the animations
        // of this one UI update.
        UpdataUi();
        PlayType = 0;
    }

    /// <summary>
    /// Bit flags combined with OR in PlayType, one for each animated counter.
    /// </summary>
    enum AnimationType
    {
        None    = 0,
        Money   = 0x0001,
        Crystal = 0x0002,
        AddExp  = 0x0004,
        Power   = 0x0008,
        RLCoin = 0x0010,
        ZYCoin = 0x0020,
    }

    static int PlayType = 0;
    /// <summary>
    /// Returns true when the flag's bit is set in PlayType.
    /// </summary>
    static bool HaveType(AnimationType type)
    {
        if ((PlayType & (int)type) != 0)
            return true;
        return false;
    }

    /// <summary>
    /// Clears the shared reference so static helpers stop using a disabled instance; UpdataUi can
    /// find a replacement by its object name.
    /// </summary>
    void OnDisable()
    {
        selfScript = null;
    }


    [DoNotToLua]
    public static void UpdataUi()
    {
        // Returns without updating anything if any of the first five labels, or its GameObject, is
        // missing.
        for (int i = 0; i < 5; ++i)
            if (s_uilabeltexts[i] == null || s_uilabeltexts[i].gameObject == null)
                return;
        if (selfScript == null)
        {
            GameObject gameobj = GameObject.Find("MainIcons");
            if (gameobj != null)
                selfScript = gameobj.GetComponent<TalsaRiaMainIconscripts>();
        }

        // Delay in seconds before the matching OverUilabeltextsN stops the tween and resets the
        // label's scale.
        float time = 0.6f;

        s_uilabeltexts[0].text = GameMgr.GamePlayer.COIN.ToString();
        // The tween runs only if the value changed, the label is active and an instance exists to
        // schedule the reset; the text is updated either way.
        if (HaveType(AnimationType.Money) && s_uilabeltexts[0].gameObject.activeSelf && selfScript != null)
        {
            s_uilabeltexts[0].gameObject.GetComponent<TweenScale>().ResetToBeginning();
            s_uilabeltexts[0].gameObject.GetComponent<TweenScale>().PlayForward();
            selfScript.Invoke("OverUilabeltexts0", time);
        }

        s_uilabeltexts[1].text = GameMgr.GamePlayer.CRYSTAL.ToString();
        if (HaveType(AnimationType.Crystal) && s_uilabeltexts[1].gameObject.activeSelf && selfScript != null)
        {
            s_uilabeltexts[1].gameObject.GetComponent<TweenScale>().ResetToBeginning();
            s_uilabeltexts[1].gameObject.GetComponent<TweenScale>().PlayForward();
            selfScript.Invoke("OverUilabeltexts1", time);
        }

        s_uilabeltexts[2].text = GameMgr.GamePlayer.ADDEXP.ToString();
        if (HaveType(AnimationType.AddExp) && s_uilabeltexts[2].gameObject.activeSelf && selfScript != null)
        {
            s_uilabeltexts[2].gameObject.GetComponent<TweenScale>().ResetToBeginning();
            s_uilabeltexts[2].gameObject.GetComponent<TweenScale>().PlayForward();
            selfScript.Invoke("OverUilabeltexts2", time);
        }

        s_uilabeltexts[3].text = GameMgr.GamePlayer.POWER.ToString();
        if (HaveType(AnimationType.Power) && s_uilabeltexts[3].gameObject.activeSelf && selfScript != null)
        {
            s_uilabeltexts[3].gameObject.GetComponent<TweenScale>().ResetToBeginning();
            s_uilabeltexts[3].gameObject.GetComponent<TweenScale>().PlayForward();
            selfScript.Invoke("OverUilabeltexts3", time);
        }

        if (s_uilabeltexts[4] != null)
        {
            // Slot 4 shows the stamina value from DataMgr.GetPower for the player's level. The
            // stamina label turns green when current stamina exceeds it; for example, 65 against
            // 60 is green, while 60 against 60 stays white.
            s_uilabeltexts[4].text = DataMgr.GetPower(GameMgr.GamePlayer.LV).ToString();

            if (GameMgr.GamePlayer.POWER > DataMgr.GetPower(GameMgr.GamePlayer.LV))
            {
                s_uilabeltexts[3].color = new Color(0f, 1f, 0f, 1f);
            }
            else
            {
                s_uilabeltexts[3].color = Color.white;
            }
        }

        if (s_uilabeltexts[5] != null)
        {
            s_uilabeltexts[5].text = GameMgr.GamePlayer.RCoin.ToString();
            if (HaveType(AnimationType.RLCoin) && s_uilabeltexts[5].gameObject.activeSelf && selfScript != null)
            {
                s_uilabeltexts[5].gameObject.GetComponent<TweenScale>().ResetToBeginning();
                s_uilabeltexts[5].gameObject.GetComponent<TweenScale>().PlayForward();
                selfScript.Invoke("OverUilabeltexts5", time);
            }
        }

        // Asks a scene object named Anchor2, if one exists, to run its InitPlayerInfo method.
        GameObject anchor2 = GameObject.Find("Anchor2");
        if (anchor2 != null)
        {
            anchor2.SendMessage("InitPlayerInfo");
        }


        if (selfScript != null && selfScript.rlCoinLabel != null)
        {
            selfScript.rlCoinLabel.text = GameMgr.GamePlayer.RCoin.ToString();
        }
    }
    
    /// <summary>
    /// Invoke target scheduled by UpdataUi: it disables the tween and restores normal scale so the
    /// label does not stay enlarged.
    /// </summary>
    [DoNotToLua]
    public void OverUilabeltexts0()
    {
        s_uilabeltexts[0].gameObject.GetComponent<TweenScale>().enabled = false;
        s_uilabeltexts[0].transform.localScale = Vector3.one;
    }

    [DoNotToLua]
    public void OverUilabeltexts1()
    {
        s_uilabeltexts[1].gameObject.GetComponent<TweenScale>().enabled = false;
        s_uilabeltexts[1].transform.localScale = Vector3.one;
    }

    [DoNotToLua]
    public void OverUilabeltexts2()
    {
        s_uilabeltexts[2].gameObject.GetComponent<TweenScale>().enabled = false;
        s_uilabeltexts[2].transform.localScale = Vector3.one;
    }

    [DoNotToLua]
    public void OverUilabeltexts3()
    {
        s_uilabeltexts[3].gameObject.GetComponent<TweenScale>().enabled = false;
        s_uilabeltexts[3].transform.localScale = Vector3.one;
    }

    [DoNotToLua]
    public void OverUilabeltexts4()
    {
        s_uilabeltexts[4].CancelInvoke();
        s_uilabeltexts[4].transform.localScale = Vector3.one;
    }
     
    [DoNotToLua]
    public void OverUilabeltexts5()
    {
        s_uilabeltexts[5].gameObject.GetComponent<TweenScale>().enabled = false;
        s_uilabeltexts[5].transform.localScale = Vector3.one;
    }
    void updatePowerinforpanel()
    {
        // The panel fields are recomputed every frame only while it is visible.
        if (this._powerinforpanel.activeSelf)
        {
            // Seconds until stamina is full: missing points times the per-point interval, minus
            // the time already elapsed on the current point. For example, MAXPOWER 100, POWER 97,
            // p_taptime 300 and nexttimes 120 give 3*300 - (300-120) = 720.
            int second = (int)( (GameMgr.GamePlayer.MAXPOWER - GameMgr.GamePlayer.POWER) * GameMgr.m_powerinfor.p_taptime - (GameMgr.m_powerinfor.p_taptime - GameMgr.m_powerinfor.nexttimes));
            // Clamped at zero; a zero result shows string -2087 instead of a time.
            second = second <= 0 ? 0 : second;
            this.powerlabeltexts[0].text = Helper.FormatSecondTimeToString(GameMgr.m_powerinfor.nexttimes);
            this.powerlabeltexts[1].text = second == 0 ? DataMgr.GetString(-2087) : Helper.FormatSecondTimeToString(second);
            this.powerlabeltexts[2].text = GameMgr.GamePlayer.buyPowerCount.ToString();
            // p_taptime is in seconds; integer division gives whole minutes, so 300 shows as 5.
            this.powerlabeltexts[3].text = (GameMgr.m_powerinfor.p_taptime / 60).ToString() + DataMgr.GetString(-51);
            DateTime t = DateTime.Now;
            // Current local time, passed to the formatter as seconds since midnight.
            this.powerlabeltexts[4].text = Helper.FormatSecondTimeToString(t.Hour * 3600 + t.Minute * 60 + t.Second);
        }

        // Polls stamina every frame so the top bar also refreshes when it changes outside
        // UpdateMainIconsDatas.
        if (lastPower != GameMgr.GamePlayer.POWER)
        {
            lastPower = GameMgr.GamePlayer.POWER;
            UpdataUi();
        }


    }
	/// <summary>
	/// Opens the info panel only if it is closed. It calls PowerInterface, then fills the panel at
	/// once instead of waiting for the next Update.
	/// </summary>
	void OnPress(GameObject obj)
	{	
		if(this._powerinforpanel.activeSelf==false)
		{
            NfCommonInterface.PowerInterface();
			this._powerinforpanel.SetActive(true);
			this.updatePowerinforpanel ();
		}
	}

	void closeUI()
	{
		if (this._powerinforpanel.activeSelf)
			this._powerinforpanel.SetActive (false);
	}

    void HandlTouchAddMoneyBtn()
    {
        TalsaRiaCrystalForGoldScript.Create();
    }

    static TalsaRiaShopRefeshScript.OnClickSureDelegate akd;

    void HandlTouchAddStrengthBtn()
    {
        // Opens the refresh window in stamina mode and, when the player confirms, records
        // obj.useNum through StatisticsScript as a BuyPower crystal use.
        TalsaRiaShopRefeshScript.Create(TalsaRiaShopRefeshScript.ShowType.RefeshPower).OnClickSureDelegateEvent +=
            delegate(TalsaRiaShopRefeshScript obj)
            {
                StatisticsScript.UseCrystalOnce(StatisticsScript.UseCrystalType.BuyPower, obj.useNum);
            };
    }

    void HandlTouchAddCrystalBtn()
    {
        VipInfoWin.Create(true);
    }
}

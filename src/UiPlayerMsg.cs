/*
 * Shows the player profile window. StartHandle stores the instance in the static selfPoint, wires
 * the buttons, and fills the labels from GameMgr.GamePlayer and the guild name. The static
 * RefreshHeadIcon and RefreshPlayerName update this window if it is open and then always forward
 * to TalsaRiaPlayInfoScript's static refreshes. clickClose clears selfPoint before destroying the
 * window.
 */
using UnityEngine;
using System.Text;
/// <summary>
/// 人物信息
/// </summary>
public class UiPlayerMsg : MonoBehaviour
{
    public UILabel m_playerName;
    public UILabel m_ID;
    public UILabel m_teamLv;
    public UILabel m_exp;
    public UILabel m_bangpai;
    public UIButton m_close;
    public UIButton m_setting;
    public UIButton m_key;
    public UIButton m_change;
    public UIButton m_changePassword;
    public UIButton changeName;
    public UISprite m_icon;
    public GameObject monthCardSprite;
    public GameObject monthSuperCardSprite;
    public UIButton vipBtn;
    public UIButton logoutBtn;
    /// <summary>
    /// Set in StartHandle and cleared in clickClose. The if (selfPoint) checks use Unity's object
    /// bool, which is also false once the object has been destroyed.
    /// </summary>
    private static UiPlayerMsg selfPoint = null;
    public static GameObject Create()
    {
        return TalsaRiaMgr.CreateWindow("UIs/MainScreen/PlayerMsg");
    }

    void Start()
    {
        StartHandle();
        // The exchange-code button is shown only when server choice is enabled.
        m_key.gameObject.SetActive(GameMgr.canChooseSever);
    }

    void OnTouchChangeName()
    {
        // Renaming needs the pvp unlock level. Example: need 15 at level 12 shows the tip
        // formatted with 15.
        int need = DataMgr.data_mainCondition.pvp;
        if (need > GameMgr.GamePlayer.LV)
        {
            string tip = string.Format(DataMgr.GetString(-2024), need);
            Dialog.ShowBox(tip);
        }
        else
        {
            TalsaRiaChangeNameScript.Create();
        }
    }
    void StartHandle()
    {
        selfPoint = this;
        EventDelegate.Add(m_close.onClick, clickClose);
        EventDelegate.Add(m_change.onClick, clickChange);
        EventDelegate.Add(m_setting.onClick, clickSetting);
        EventDelegate.Add(m_key.onClick, clickKey);
        EventDelegate.Add(vipBtn.onClick, clickVip);
        EventDelegate.Add(changeName.onClick, OnTouchChangeName);
        EventDelegate.Add(logoutBtn.onClick, OnClickLogout);
        if (m_changePassword != null)
        {
            EventDelegate.Add(m_changePassword.onClick, OnTouchChangePassword);
        }

        SetPlayerName(GameMgr.GamePlayer.NAME);
        SetID(GameMgr.GamePlayer.UID.ToString());
        SetTeamLv(GameMgr.GamePlayer.LV);

        int lv = GameMgr.GamePlayer.LV;
        int expMax = DataMgr.GetPlayGrade(lv);
        // A max of 0 or less displays as 1.
        int exp = expMax > 0 ? expMax : 1;
        setExp(GameMgr.GamePlayer.EXP, exp);
        setGonghuiName(GuildManager.GetInstance().guildName);
        setIcon(GameMgr.GamePlayer.HEADID.ToString() + "");
        SetMonthCard();
        SetSuperMonthCard();

    }

    void clickClose()
    {
        // Cleared first so the static refreshes stop targeting this window.
        UiPlayerMsg.selfPoint = null;
        Resources.UnloadUnusedAssets();
        Destroy(this.gameObject);
    }
    void SetMonthCard()
    {
        monthCardSprite.SetActive(GameMgr.GamePlayer.IsMonthCard);
    }
    void SetSuperMonthCard()
    {
        monthSuperCardSprite.SetActive(GameMgr.GamePlayer.IsSuperMonthCard);
    }

    public static void RefreshHeadIcon()
    {
        if (selfPoint)
        {
            selfPoint.m_icon.spriteName = GameMgr.GamePlayer.HEADID.ToString();
        }
        TalsaRiaPlayInfoScript.RefreshHeadIcon();
    }
    public static void RefreshPlayerName()
    {
        if (selfPoint)
        {
            selfPoint.m_playerName.text = GameMgr.GamePlayer.NAME;
        }
        TalsaRiaPlayInfoScript.RefreshUiPlayerName();
    }
    void clickSetting()
    {
        SystemSetting.Create();
    }
    void clickKey()
    {
        TalsaRiaExchangeCodeScript.Create();
    }
    void clickChange()
    {
        SelectHeadIconPanelScript.Create();
    }

    void SetPlayerName(string name)
    {
        m_playerName.text = name;
    }
    void SetID(string userId)
    {
        m_ID.text = userId;
    }
    void SetTeamLv(int lv)
    {
        m_teamLv.text = lv.ToString();
    }
    void setExp(int currExp, int maxExp)
    {
        // Produces text such as "50/200".
        StringBuilder sb = new StringBuilder();
        sb.Append(currExp);
        sb.Append("/");
        sb.Append(maxExp);

        m_exp.text = sb.ToString();
    }
    void setGonghuiName(string name)
    {
        m_bangpai.text = name;
    }
    void setIcon(string spriteName)
    {
        m_icon.spriteName = spriteName;
    }
    void clickVip()
    {
        VipInfoWin.Create(false);
    }
    void OnClickLogout()
    {
        // Logout is called with argument 0.
        Global.Logout(0);
    }

    void OnTouchChangePassword()
    {
        TalsaRiaChangePasswordPanel.Create();
    }
}

/*
 * Guild level-up window that shows the current and next level side by side with the cost of
 * upgrading. Start fills both info panels from DataMgr.ghLvlupInfo at guildLv and guildLv + 1. It
 * shows the required guild total value and coins next to what the guild and player own, and
 * darkens the button when either falls short. A successful upgrade request applies the server's
 * new level, coin and total value, then closes this window and the manager panel given to Create
 * and refreshes the member panel's guild info.
 */
using UnityEngine;
using LitJson;

public class TalsaRiaGonghuiLvUpPanel : MonoBehaviour
{
    public UILabel playerMoneyNum;
    public UILabel guildTotalNum;
    public UIButton addMoneyBtn;
    public UIButton closeBtn;
    public UIButton shenjiBtn;

    //消耗的公会总战力；
    public UILabel activeNum;
    //消耗的元宝数量；
    public UILabel moneyNum;
    //当前界面的信息；
    public TalsaRiaGonghuiLvupInfoScript leftInfo;
    //下一级的信息界面（升级全部完成后隐藏该对象）
    public TalsaRiaGonghuiLvupInfoScript rightInfo;

    private TalsaRiaGongHuiManageScript ManagerPanel;
    private TalsaRiaGongHuiMemberPanelScript ListPanel;

    /// <summary>
    /// ManagerPanel is set only here, and OnTouchShenjiBtn calls CloseEvent on it after a
    /// successful upgrade, so the window should be opened through Create.
    /// </summary>
    public static  TalsaRiaGonghuiLvUpPanel Create(TalsaRiaGongHuiManageScript ManagerPanel)
    {
        TalsaRiaGonghuiLvUpPanel lvUpPanl = TalsaRiaMgr.CreateWindow<TalsaRiaGonghuiLvUpPanel>("UIs/gonghui/Lvup/GonghuiLvUpPanel");
        lvUpPanl.ManagerPanel = ManagerPanel;
        return lvUpPanl;
    }

    /// <summary>
    /// A shortfall turns the button black and the matching cost label red but does not disable the
    /// button; the click handler repeats the checks and shows a message instead. When guildLv has
    /// reached ghLvlupInfo.Count, the costs and the button are hidden.
    /// </summary>
    void RefreshShenJiBtn()
    {
        GhlvupData info = DataMgr.ghLvlupInfo[GuildManager.GetInstance().guildLv + 1];
        if (GuildManager.GetInstance().guildTotalValue < info.paygtp)
        {
            Helper.SetButtonBackGropuImageColor(shenjiBtn, Color.black);
            activeNum.color = Color.red;
        }
        if(GameMgr.GamePlayer.COIN < info.gamecoin)
        {
            Helper.SetButtonBackGropuImageColor(shenjiBtn, Color.black);
            moneyNum.color = Color.red;
        }
        if (GuildManager.GetInstance().guildLv >= DataMgr.ghLvlupInfo.Count)
        {
            moneyNum.transform.parent.gameObject.SetActive(false);
            activeNum.transform.parent.gameObject.SetActive(false);
            shenjiBtn.gameObject.SetActive(false);
        }
    }

    void Start()
    {
        EventDelegate.Add(closeBtn.onClick, () =>
        {
            Destroy(gameObject);
        });

        EventDelegate.Add(addMoneyBtn.onClick, () =>
        {
            TalsaRiaCrystalForGoldScript.Create();
        });

        EventDelegate.Add(shenjiBtn.onClick, OnTouchShenjiBtn);

        GhlvupData leftInfo = DataMgr.ghLvlupInfo[GuildManager.GetInstance().guildLv];
        GhlvupData rightInfo = DataMgr.ghLvlupInfo[GuildManager.GetInstance().guildLv+1];
        this.leftInfo.RefreshInfo(leftInfo);
        this.rightInfo.RefreshInfo(rightInfo);

        activeNum.text = rightInfo.paygtp.ToString();
        moneyNum.text = rightInfo.gamecoin.ToString();
        playerMoneyNum.text = GameMgr.GamePlayer.COIN.ToString();
        guildTotalNum.text = GuildManager.GetInstance().guildTotalValue.ToString();
        RefreshShenJiBtn();
    }

    /// <summary>
    /// Checks run in order: guild total value, then coins, then maximum level, stopping at the
    /// first failure with its own message. If the server still refuses, its error code is shown.
    /// </summary>
    void OnTouchShenjiBtn()
    {
        GhlvupData info = DataMgr.ghLvlupInfo[GuildManager.GetInstance().guildLv+1];
        if (GuildManager.GetInstance().guildTotalValue < info.paygtp)
        {
            Dialog.ShowBox(DataMgr.GetString(183));
            return;
        }
        if (GameMgr.GamePlayer.COIN < info.gamecoin)
        {
            Dialog.ShowBox(DataMgr.GetString(22));
            return;
        }

        if (GuildManager.GetInstance().guildLv >= DataMgr.ghLvlupInfo.Count)
        {
            Dialog.ShowBox(DataMgr.GetString(-2278));
            return;
        }
        JsonData data = Helper.GetNewJsonWithPlayerId();
        Message.Send("guildlvup", data, (JsonData jsd) =>
        {
            int state = (int)jsd["error"];
            if (state == 0)
            {
                
                //刷新资源
                GuildManager.GetInstance().guildLv = (int)jsd["guildlv"];
                GameMgr.GamePlayer.COIN = (int)jsd["gamecoin"];
                GuildManager.GetInstance().guildTotalValue = (int)jsd["guildtotalpoint"];
                GuildManager.GetInstance().RefreshGuilidMaxNum();
                Dialog.ShowBox(DataMgr.GetString(-2277));
                // Destroy takes effect at the end of the frame, so the calls after it still run.
                Destroy(gameObject);
                ManagerPanel.CloseEvent();
                TalsaRiaGongHuiMemberPanelScript.RefresGuildInfoUi();
            }
            else
            {
                Dialog.ShowBox( DataMgr.GetString(state));
            }
        });
    }
}

/*
 * A mail composer with three modes: with no member it sends a guild-wide mail, and with a member
 * it mails that player as either a guild mail or a friend mail, depending on isFromGongHui. Start
 * wires the buttons and shows the recipient's name. OnModifyBtn checks the title and body lengths,
 * builds the request and closes the window on success. Closing refreshes the guild member panel
 * only when the window was opened from the guild.
 */
using UnityEngine;
using LitJson;

public class TalsaRiaGongHuiAllMailScript : MonoBehaviour 
{
    public UILabel lbl_name;
	public UIButton modifyBtn;
	public UIButton closeBtn;
    public UIButton backBtn;
	public UIInput mailTitleControl;
    public UIInput mailContextControl;
    private GuildMember member;

    /// <summary>
    /// Defaults to true, so the one- and two-argument Create overloads take the guild path; only
    /// the three-argument overload can set it to false.
    /// </summary>
    private bool isFromGongHui = true;

    #region CreateUi
    public static TalsaRiaGongHuiAllMailScript Create(GameObject tag, GuildMember member, bool isFromGongHui)
    {
        // Fields are set right after loading and before Unity calls Start, so Start sees them.
        TalsaRiaGongHuiAllMailScript script = Create(tag, member);
        script.member = member;
        script.isFromGongHui = isFromGongHui;
        return script;
    }
 

    public static TalsaRiaGongHuiAllMailScript Create(GameObject tag, GuildMember member)
    {
        TalsaRiaGongHuiAllMailScript script = TalsaRiaMgr.LoadControl<TalsaRiaGongHuiAllMailScript>(tag, "UIs/gonghui/GongHuiAllMail");

        script.member = member;
        return script;
    }

    public static TalsaRiaGongHuiAllMailScript Create(GameObject tag)
    {
        TalsaRiaGongHuiAllMailScript script = TalsaRiaMgr.LoadControl<TalsaRiaGongHuiAllMailScript>(tag, "UIs/gonghui/GongHuiAllMail");
        return script;
    }
    #endregion

    void Start()
    {
        EventDelegate.Add(backBtn.onClick, OnClose);
        EventDelegate.Add(closeBtn.onClick, OnClose);
        EventDelegate.Add(modifyBtn.onClick, OnModifyBtn);
     
        // member is null when the window comes from the one-argument overload, and the name label
        // then keeps its prefab text.
        if (member != null)
        {
            lbl_name.text = member.memberName;
        }
    }

    void OnClose()
    {
        if (isFromGongHui)
        {
            TalsaRiaGongHuiMemberPanelScript.RefresGuildUi();
        }
        Destroy(this.gameObject);
    }
    void OnModifyBtn()
    {
          if (mailTitleControl.value.Length == 0)
        {
            Dialog.ShowBox(DataMgr.GetString(5006));
            return;
        }
        // The title must be 1 to 10 characters; 11 characters are rejected with message 5007.
        int maxTitleCount = 10;
        if (mailTitleControl.value.Length > maxTitleCount)
        {
            Dialog.ShowBox(DataMgr.GetString(5007));
            return;
        }
        if (mailContextControl.value.Length == 0)
        {
            Dialog.ShowBox(DataMgr.GetString(5008));
            return;
        }
        int maxContextCount = 60;
        // This check uses >=, so the body accepts 1 to 59 characters: 59 passes and 60 is rejected
        // with message 5009.
        if (mailContextControl.value.Length >= maxContextCount)
        {
            Dialog.ShowBox(DataMgr.GetString(5009));
            return;
        }

        JsonData json = Helper.GetNewJsonWithPlayerId();
        json["title"] = mailTitleControl.value;
        json["information"] = mailContextControl.value;

        string message = string.Empty;
        // No member sends "guildsendmail"; a member with isFromGongHui sends "guildmailto"; any
        // other member sends "friendmailto". Only the member paths add "otheruid".
        if (member != null)
        {
            json["otheruid"] = member.playerId;
            if (isFromGongHui)
            {
                message = "guildmailto";
            }
            else
            {
                message = "friendmailto";
            }
          
        }
        else
        {
            message = "guildsendmail";
        }
        Message.Send(message, json, (jsd) =>
        {
            int error = (int)jsd["error"];
            if (error == 0)
            {
                // Success closes through OnClose, so the guild refresh rule applies; on an error
                // the window stays open and keeps the typed text.
                OnClose();

            }
            else
            {
                Dialog.ShowBox(DataMgr.GetString(error));
            }
        });
    }
}

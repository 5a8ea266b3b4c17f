/*
 * Shows one guild member's details and actions. Create first asks the server for the member's
 * contribution record and builds the panel only if that succeeds. The host's member panel script
 * and the viewer's own member entry are captured only when the host has that script. Start fills
 * the labels and enables or greys buttons by comparing the viewer with the member. The friend,
 * mail, kick/leave and rank-change handlers then act on the stored member.
 */
using UnityEngine;
using LitJson;

public class TalsaRiaGongHuiMemberInfoScript : MonoBehaviour {

	public UIButton closeXBtn;
	public UIButton addFirendBtn;
	public UIButton sendMailBtn;
	public UIButton kickBtn;
	public UIButton changeMemberTypeBtn;
	public UIButton closeBtn;
	
 
	public UISprite memberIcon;
	public UILabel memberName;
	public UILabel memberLv;
    public UILabel master;
	public UILabel lastTime;

	GuildMember member;
    GuildMember selfInfo = null;
    TalsaRiaGongHuiMemberPanelScript parentScript = null;
    int gongxianValue = 0;

	public static void Create(GameObject obj, GuildMember member)
	{
        JsonData jsd = Helper.GetNewJsonWithPlayerId();

        jsd["otheruid"] = member.playerId;

        // The panel is instantiated inside the reply callback, so nothing appears until the server
        // answers.
        Message.Send("showguildpoint", jsd, delegate(JsonData json)
        {
            if (Helper.CheckBackMessageError(json))
            {
                TalsaRiaGongHuiMemberInfoScript tran = TalsaRiaMgr.LoadControl<TalsaRiaGongHuiMemberInfoScript>(obj, "UIs/gonghui/GongHuiMemberInfoPanel");
                tran.member = member;
                tran.parentScript = obj.GetComponent<TalsaRiaGongHuiMemberPanelScript>();
                // selfInfo stays null when the host object has no member panel script. In that
                // case Start skips the permission checks for other members.
                if (tran.parentScript != null)
                    tran.selfInfo = GuildManager.GetInstance().GetMember(GameMgr.GamePlayer.UID);
                tran.gongxianValue = (int)json["guildpointrecord"];
            }
            else
            {
                int con = Helper.GetErrorId(json);
                // Error 21 is shown with string -2042. Every other error id is used as its own
                // string id.
                Dialog.ShowBox(DataMgr.GetString(con == 21 ? -2042 : con));
            }
        });
		
	}
	
	void OnClose ()
    {
        GameObject.Destroy(this.gameObject);
	}

    public void RefreshTitile()
    {
        master.gameObject.SetActive(member.type != GuildManager.Permissions.Permissions_normal);

        if (member.type == GuildManager.Permissions.Permissions_viceMaster)
        {
            master.text = string.Format("({0})", DataMgr.GetString(5013));
        }
        else if (member.type == GuildManager.Permissions.Permissions_hight)
        {
            master.text = string.Format("({0})", DataMgr.GetString(5015));
        }
        else if (member.type == GuildManager.Permissions.Permissions_Master)
        {
            master.text = string.Format("({0})", DataMgr.GetString(5024));
        }
    }

	void Start () 
	{
		EventDelegate.Add (closeXBtn.onClick, new EventDelegate.Callback(OnClose));

		EventDelegate.Add (closeBtn.onClick, new EventDelegate.Callback(OnClose));
		
		EventDelegate.Add (addFirendBtn.onClick, new EventDelegate.Callback(OnAddFirendBtn));
		
		EventDelegate.Add (sendMailBtn.onClick, new EventDelegate.Callback(OnSendMailBtn));
		
		EventDelegate.Add (kickBtn.onClick, new EventDelegate.Callback(OnKickBtn));
		
		EventDelegate.Add(changeMemberTypeBtn.onClick, new EventDelegate.Callback(OnChangeMemberTypeBtn));

        memberName.text = member.memberName;
        memberIcon.spriteName = member.iconId.ToString();
        memberLv.text = member.lv.ToString();
        RefreshTitile();
        // This label shows the contribution value fetched in Create through a format string.
        lastTime.text = string.Format(DataMgr.GetString(-2115), gongxianValue);

        SetAddFriend();

        // When viewing oneself, friend, mail and rank change are disabled, and the kick button is
        // relabelled for leaving.
        if (GameMgr.GamePlayer.UID == member.playerId)
        {
            addFirendBtn.enabled = false;
            addFirendBtn.GetComponent<BoxCollider>().enabled = false;
            Helper.SetButtonBackGropuImageColor(addFirendBtn, Color.black);

            sendMailBtn.enabled = false;
            sendMailBtn.GetComponent<BoxCollider>().enabled = false;
            Helper.SetButtonBackGropuImageColor(sendMailBtn, Color.black);

            changeMemberTypeBtn.enabled = false;
            changeMemberTypeBtn.GetComponent<BoxCollider>().enabled = false;
            Helper.SetButtonBackGropuImageColor(changeMemberTypeBtn, Color.black);

            if (member.type == GuildManager.Permissions.Permissions_Master)
            {
                // A master viewing themself only gets a greyed kick button, with no disabled
                // collider. OnKickBtn then refuses with a message.
                Helper.SetButtonBackGropuImageColor(kickBtn, Color.black);
            }
            kickBtn.GetComponentInChildren<UILabel>().text = DataMgr.GetString(5010);
        }
        else if(selfInfo != null)
        {
            // Only a master may change ranks.
            if (!selfInfo.IsMaster())
            {
                changeMemberTypeBtn.enabled = false;
                changeMemberTypeBtn.GetComponent<BoxCollider>().enabled = false;
                Helper.SetButtonBackGropuImageColor(changeMemberTypeBtn, Color.black);
            }


            // Only a master or vice master may kick.
            if (!selfInfo.IsMaster() && selfInfo.type != GuildManager.Permissions.Permissions_viceMaster)
            {
                kickBtn.enabled = false;
                kickBtn.GetComponent<BoxCollider>().enabled = false;
                Helper.SetButtonBackGropuImageColor(kickBtn, Color.black);
            }

            // Kicking is also disabled when the viewer's permission value is greater than the
            // member's, comparing the enum's underlying numbers.
            if (selfInfo.type > member.type)
            {
                kickBtn.enabled = false;
                kickBtn.GetComponent<BoxCollider>().enabled = false;
                Helper.SetButtonBackGropuImageColor(kickBtn, Color.black);
            }
        }
	}

    void SetAddFriend()
    {
        if (member.isFriend)
        {
            // The label text is a fixed string, not a localized id.
            addFirendBtn.GetComponentInChildren<UILabel>().text = "已是好友";
            Helper.SetButtonBackGropuImageColor(addFirendBtn, Color.black);
        }
    }

	void OnAddFirendBtn()
	{
        if (member.isFriend)
        {
            return;
        }
        // The add-friend request is sent only after the confirmation's OK.
        TalsaRiaShopRefeshScript script  = TalsaRiaShopRefeshScript.Create (TalsaRiaShopRefeshScript.ShowType.ReqAddFriend,member.memberName);
		script.OnClickSureDelegateEvent+=delegate(TalsaRiaShopRefeshScript obj) 
		{

            var jsd = Helper.GetNewJsonWithPlayerId();
            jsd["otheruid"] = this.member.playerId;

            Message.Send("addfriend", jsd, delegate(JsonData json)
            {
                if (Helper.CheckBackMessageError(json))
                {
                }
                else
                {
                    int con = Helper.GetErrorId(json);
                    Dialog.ShowBox(DataMgr.GetString(con));
                    // Error 121 is the one failure after which the member is marked as a friend
                    // and the button greyed.
                    if (con == 121)
                    {
                        this.member.isFriend = true;
                        this.SetAddFriend();
                    }
                }
            });
			

        };
	}

	void OnSendMailBtn()
	{
        // Self is detected here by comparing names, unlike the uid checks elsewhere.
        if (GameMgr.GamePlayer.NAME == member.memberName)
        {
            return;
        }
		TalsaRiaGongHuiAllMailScript.Create (this.gameObject, member);
	}

	void OnKickBtn()
	{
        // The target id is chosen by case. Viewing oneself targets one's own uid, so the player
        // leaves, unless they are the master. A master or vice master targets the member. Anyone
        // else is refused.
        int tagID = 0;
        if (GameMgr.GamePlayer.UID == member.playerId)
        {
            if (member.type == GuildManager.Permissions.Permissions_Master)
            {
                Dialog.ShowBox(DataMgr.GetString(5012));
                return;
            }
            tagID = GameMgr.GamePlayer.UID;
        }
        else if(selfInfo.IsMaster() || selfInfo.type == GuildManager.Permissions.Permissions_viceMaster)
        {
            tagID = member.playerId;
        }
        else
        {
            Dialog.ShowBox(DataMgr.GetString(96));
            return;
        }
        TalsaRiaShopRefeshScript script = TalsaRiaShopRefeshScript.Create(TalsaRiaShopRefeshScript.ShowType.NotifyExitGuild);
        script.OnClickSureDelegateEvent += delegate(TalsaRiaShopRefeshScript obj)
        {
            // Kicking and leaving both send Permissions_kick. The callback receives only a success
            // flag.
            TalsaRiaGongHuiMemberPanelScript.SendGuildSetPermissions(tagID, GuildManager.Permissions.Permissions_kick, delegate(bool ok) 
            {
                if (ok)
                {
                    // If someone else was removed, they are dropped from local data and the guild
                    // UI is refreshed. If the player left, the member panel is destroyed and local
                    // guild state cleared.
                    if (GameMgr.GamePlayer.UID != member.playerId)
                    {
                        GuildManager.GetInstance().RemoveByUID(member.playerId);
                        OnClose();
                        TalsaRiaGongHuiMemberPanelScript.RefresGuildUi();
                    }
                    else
                    {
                        OnClose();
                        if (parentScript != null)
                            GameObject.Destroy(parentScript.gameObject);
                        GuildManager.GetInstance().DisGuild();
                    }

                    if (TalsaRiaGongHuiScenceScript.self != null)
                    {
                        TalsaRiaGongHuiScenceScript.self.UpDateGongHuiPaiZi();
                    }

                    // The message depends on whether the player left or removed another member.
                    if (member.playerId == GameMgr.GamePlayer.UID)
                    {
                        Dialog.ShowBox(DataMgr.GetString(5021));
                    }
                    else
                    {
                        Dialog.ShowBox(DataMgr.GetString(5022));
                    }
                }
            });
        };
	}

	void OnChangeMemberTypeBtn()
	{
        // The rank-change panel gets the host member panel's object as well as this one.
        TalsaRiaGongHuiChangeTypeScript.Create(this.gameObject, parentScript.gameObject, member);
	}
}

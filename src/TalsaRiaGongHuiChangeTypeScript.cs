/*
 * Lets a guild officer pick a new rank for a member. The left and right buttons step a pending
 * rank through the Permissions enum within limits and refresh the title and description text for
 * it. The confirm button sends the change through the member panel. On success it copies the new
 * rank into GuildManager's local member data, sets the local player to vice master when Master is
 * handed over, refreshes the member info window and closes.
 */
using UnityEngine;
using LitJson;

public class TalsaRiaGongHuiChangeTypeScript : MonoBehaviour 
{
	public UIButton leftBtn;
	public UIButton rightBtn;
	public UIButton closeBtn;
    public UIButton backCloseBtn;
    public UIButton sureBtn;
	public UILabel titleStr;
	public UILabel contextStr;
    /// <summary>
    /// The pending rank, starting at the member's current rank; it is sent only when it differs
    /// from member.type.
    /// </summary>
    private GuildManager.Permissions permissionsTag;
    GuildMember member;
    GameObject parent;

    #region CreateUi   
    public static TalsaRiaGongHuiChangeTypeScript Create(GameObject tag,GameObject mainParent, GuildMember member)
    {
        TalsaRiaGongHuiChangeTypeScript script = TalsaRiaMgr.LoadControl<TalsaRiaGongHuiChangeTypeScript>(tag, "UIs/gonghui/GongHuiChangeType");
		// parent is the tag argument, under which the window is loaded, and it later receives the
		// RefreshTitile call.
		script.parent = tag;
        script.member = member;
        script.permissionsTag = member.type;
        return script;
    }
    #endregion

    /// <summary>
    /// Maps each rank to a pair of string ids, such as vice master to 5013/5014; an unlisted rank
    /// leaves both ids unchanged, which means 0 when called from RefreshTitleAndContext.
    /// </summary>
    void GetTitleIdAndContextIdByPermissions(GuildManager.Permissions tag,ref int titleId,ref int contextId)
    {
        switch (tag)
        {
            case GuildManager.Permissions.Permissions_Master:
                {
                    titleId = 5019;
                    contextId = 5020;
                    break;
                }
            case GuildManager.Permissions.Permissions_viceMaster:
                {
                    titleId = 5013;
                    contextId = 5014;
                    break;
                }
            case GuildManager.Permissions.Permissions_hight:
                {
                    titleId = 5015;
                    contextId = 5016;
                    break;
                }
            case GuildManager.Permissions.Permissions_normal:
                {
                    titleId = 5017;
                    contextId = 5018;
                    break;
                }
            default:
                break;
        }
    }

    void RefreshTitleAndContext(GuildManager.Permissions pTag)
    {
        int titleId = 0;
        int contextId = 0;
        GetTitleIdAndContextIdByPermissions(pTag, ref titleId, ref contextId);
        titleStr.text = DataMgr.GetString(titleId);
        contextStr.text = DataMgr.GetString(contextId);
    }

    void Start()
    {
        EventDelegate.Add(closeBtn.onClick, OnClose);
        EventDelegate.Add(backCloseBtn.onClick, OnClose);
        EventDelegate.Add(sureBtn.onClick, OnSureBtn);
        EventDelegate.Add(leftBtn.onClick, OnLeftBtn);
        EventDelegate.Add(rightBtn.onClick, OnRightBtn);
        RefreshTitleAndContext(member.type);
    }
    void OnLeftBtn()
    {
        // The enum is stepped with -- and ++ between Permissions_Master at the low end and
        // Permissions_normal at the high end.
        GuildManager.Permissions minTag;
   
        // Only a current vice master can be moved to Master; anyone else stops at vice master. For
        // example, a "hight" member steps left once to viceMaster, and the next press does
        // nothing.
        if (member.type == GuildManager.Permissions.Permissions_viceMaster)
        {
            minTag = GuildManager.Permissions.Permissions_Master;
        }
        else
        {
            minTag = GuildManager.Permissions.Permissions_viceMaster;
        }

        if (permissionsTag > minTag)
        {
            permissionsTag--;
            RefreshTitleAndContext(permissionsTag);
        }
        
        
    }
    void OnRightBtn()
    {
        // Steps to the right stop at Permissions_normal.
        if (permissionsTag < GuildManager.Permissions.Permissions_normal)
        {
            permissionsTag++;
            RefreshTitleAndContext(permissionsTag);
        }
    }

    void OnSureBtn()
    {
        if (permissionsTag == member.type)//没改变 返回
        {
            OnClose();
            return;
        }

        TalsaRiaGongHuiMemberPanelScript.SendGuildSetPermissions(member.playerId, permissionsTag, (Ok) => 
        {
            if (Ok)
            {

                // The local copy changes only after the server confirms, and only if GuildManager
                // still finds the member.
                GuildMember localMember = GuildManager.GetInstance().GetMember(member.playerId);
                if (localMember != null)
                {
                    localMember.type = permissionsTag;
                }
                // Choosing Master for another member means the local player gives up that rank, so
                // the player's local entry becomes vice master.
                if (permissionsTag == GuildManager.Permissions.Permissions_Master)
                {
                    GuildMember selfMember = GuildManager.GetInstance().GetMember(GameMgr.GamePlayer.UID);
                    if (selfMember != null)
                    {

                        selfMember.type = GuildManager.Permissions.Permissions_viceMaster;
                    }
                }
                Dialog.ShowBox(DataMgr.GetString(-2114));


				// The tag passed to Create must carry TalsaRiaGongHuiMemberInfoScript, or this call
				// throws.
				parent.GetComponent<TalsaRiaGongHuiMemberInfoScript>().RefreshTitile();

                // The member panel is refreshed here and again inside OnClose.
                TalsaRiaGongHuiMemberPanelScript.RefresGuildUi();

                OnClose();
            }
        });
    }

    void OnClose()
    {
        // Also refreshes the member panel when the window closes without a change.
        TalsaRiaGongHuiMemberPanelScript.RefresGuildUi();
        if (this.gameObject != null)
        {
            Destroy(this.gameObject);
        }
    }

}

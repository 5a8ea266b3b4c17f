/*
 * Shows one row of the guild member list. Create stores the member and the panel that should host
 * the detail popup. Start hooks the tap and draws the row. RefreshInfo can be called again with
 * new data, and it replaces the stored member so a tap always opens the latest one.
 */
using UnityEngine;

public class TalsaRiaGongHuiMemberCellScript : MonoBehaviour
{

	private GuildMember member;

    public Color selfColor;
	public UISprite backgroupImg;
	public UISprite memberIcon;
	public UILabel memberName;
	public UILabel memberLv;
	public UILabel lastTime;
	public UILabel gonexian;
    public UILabel isMaster; 
    public UISprite isFightUI;
	public UIButton touchBtn; 
    private GameObject parent = null;

	public static TalsaRiaGongHuiMemberCellScript Create(GameObject parent, GuildMember member, GameObject mainParent)
	{
		// mainParent differs from the row's own parent. It is where OnTouchCell opens the detail
		// popup.
		TalsaRiaGongHuiMemberCellScript tran = TalsaRiaMgr.LoadControl<TalsaRiaGongHuiMemberCellScript> (parent, "Uis/gonghui/GongHuiMemberCell");
		tran.member = member;
        tran.parent = mainParent;
        return tran;
	}

    public void RefreshInfo(GuildMember tagMember)
    {
        memberIcon.spriteName = tagMember.iconId.ToString();

        memberName.text = tagMember.memberName;
        memberLv.text = tagMember.lv.ToString();
        lastTime.text = tagMember.lastTime + DataMgr.GetString(-2111);
        gonexian.text = tagMember.gongXianValue.ToString();

        // The title label is hidden for normal members. Each of the other three ranks gets its own
        // text.
        isMaster.gameObject.SetActive(tagMember.type != GuildManager.Permissions.Permissions_normal);
        if (tagMember.type == GuildManager.Permissions.Permissions_viceMaster)
        {
            isMaster.text = string.Format("{0}", DataMgr.GetString(5013));
        }
        else if (tagMember.type == GuildManager.Permissions.Permissions_hight)
        {
            isMaster.text = string.Format("{0}", DataMgr.GetString(5015));
        }
        else if (tagMember.type == GuildManager.Permissions.Permissions_Master)
        {
            isMaster.text = string.Format("{0}", DataMgr.GetString(5024));
        }

        // The player's own row takes selfColor. Other rows are reset to white so a row refreshed
        // with a different member doesn't keep the tint.
        if (GameMgr.GamePlayer.UID == tagMember.playerId)
        {
            backgroupImg.color = selfColor;
        }
        else
        {
            backgroupImg.color = Color.white;
        }
        
        isFightUI.gameObject.SetActive(tagMember.isAddGuildFight);
        // The member is stored last, so OnTouchCell uses the data most recently drawn.
        member = tagMember;
    }

	void Start()
	{
		EventDelegate.Add (touchBtn.onClick, new EventDelegate.Callback(OnTouchCell));
        RefreshInfo(member);
	}

	void OnTouchCell()
	{
		TalsaRiaGongHuiMemberInfoScript.Create (parent, member);
	}
}

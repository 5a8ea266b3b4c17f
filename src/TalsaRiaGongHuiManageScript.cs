/*
 * Runs the guild management menu. Create stores the pending join requests and the viewer's
 * permission level before Start runs. Start wires up the buttons, shows the request badge when
 * requests exist, and limits the buttons by permission. Most buttons open sub-panels on this
 * object. Disbanding first shows a confirmation, then sends a permissions request aimed at the
 * guild master, and on success tears down the member panel and clears guild state.
 */
using UnityEngine;
using LitJson;
using System.Collections.Generic;

public class TalsaRiaGongHuiManageScript : MonoBehaviour {
	public UIButton applyJoin;
	public UIButton memberMana;
	public UIButton allMail;
	public UIButton gonghuiSet;
	public UIButton gonghuiUp;
	public UIButton gonghuiOver;
	public UIButton closeBtn;
	public GameObject tips;

    private List <JsonData>jsonNewMember;

	private GuildManager.Permissions _type;

	public static void Create(GameObject parent,List <JsonData>jsd, GuildManager.Permissions type)
	{
		TalsaRiaGongHuiManageScript tran = TalsaRiaMgr.LoadControl<TalsaRiaGongHuiManageScript> (parent, "UIs/gonghui/GongHuiManage");
		tran.jsonNewMember = jsd;
		tran._type = type;
	}


	// Use this for initialization
	void Start () {
		EventDelegate.Add (applyJoin.onClick, new EventDelegate.Callback(ApplyJoinEvent));
		
		EventDelegate.Add (memberMana.onClick, new EventDelegate.Callback(MemeberManageEvent));
		
		EventDelegate.Add (allMail.onClick, new EventDelegate.Callback(AllMailEvent));
		
		EventDelegate.Add (gonghuiSet.onClick, new EventDelegate.Callback(GongHuiSetEvent));
		
		EventDelegate.Add (gonghuiUp.onClick, new EventDelegate.Callback(GongHuiUpEvent));
		
		EventDelegate.Add (gonghuiOver.onClick, new EventDelegate.Callback(GongHuiOverEvent));
		
		EventDelegate.Add (closeBtn.onClick, new EventDelegate.Callback(CloseEvent));

        TipState();
        buttonState();
	}

	public void TipState()
	{
		// The badge is shown only when at least one join request is pending.
		if (jsonNewMember.Count > 0)
		{
			tips.SetActive(true);
		}
		else
		{
			tips.SetActive(false);
		}
	}
	
	void buttonState()
	{
		// The child named "Sprite" under the upgrade button is visible only to the master. The
		// master case below hides it again once the guild is at maximum level.
		GameObject imagebj = Helper.FindFirstAllItemByName (gonghuiUp.transform.gameObject, "Sprite");
		imagebj.SetActive(_type == GuildManager.Permissions.Permissions_Master);


		
		switch (_type) {
		case GuildManager.Permissions.Permissions_Master:
        {
            // A guild level at or above the count of level-up entries counts as maximum level. For
            // example, with 10 entries and level 10, the button is greyed, its sprite hidden and
            // its label replaced.
            if (GuildManager.GetInstance().guildLv >= DataMgr.ghLvlupInfo.Count)
            {
                Helper.SetButtonBackGropuImageColor(gonghuiUp, Color.black);
                imagebj.SetActive(false);
                gonghuiUp.GetComponentInChildren<UILabel>().text = DataMgr.GetString(184);
            }
					
		}
			break;
		// Vice masters lose the mail, upgrade and disband buttons by disabling their colliders.
		// Greying the upgrade button only changes its colour.
		case GuildManager.Permissions.Permissions_viceMaster:
		{
			allMail.transform.gameObject.GetComponent<BoxCollider>().enabled = false;
			gonghuiUp.transform.gameObject.GetComponent<BoxCollider>().enabled = false;
            Helper.SetButtonBackGropuImageColor(gonghuiUp, Color.black);
            gonghuiOver.transform.gameObject.GetComponent<BoxCollider>().enabled = false;
		}
			break;
		// This rank loses member management and settings as well as everything vice masters lose.
		case GuildManager.Permissions.Permissions_hight:
		{
			memberMana.transform.gameObject.GetComponent<BoxCollider>().enabled = false;
			gonghuiSet.transform.gameObject.GetComponent<BoxCollider>().enabled = false;
			allMail.transform.gameObject.GetComponent<BoxCollider>().enabled = false;
			gonghuiUp.transform.gameObject.GetComponent<BoxCollider>().enabled = false;
            Helper.SetButtonBackGropuImageColor(gonghuiUp, Color.black);
            gonghuiOver.transform.gameObject.GetComponent<BoxCollider>().enabled = false;
		}
			break;
		// Normal members only get a greyed upgrade button. Its collider stays enabled, so clicks
		// still reach GongHuiUpEvent.
		case GuildManager.Permissions.Permissions_normal:
		{
            Helper.SetButtonBackGropuImageColor(gonghuiUp, Color.black);
		}
			break;
		default:
			break;
		}
	}
	void ApplyJoinEvent()
	{
        // With no pending requests, a message is shown instead of opening the application list.
        if(jsonNewMember.Count > 0)
        {
            TalsaRiaGongHuiApplyScript.Create(this.gameObject, jsonNewMember);
        }
        else
        {
            Dialog.ShowBox(DataMgr.GetString(-2108));
        }
	}
	
	void MemeberManageEvent()
	{
	}
	
	void AllMailEvent()
	{
		TalsaRiaGongHuiAllMailScript.Create (this.gameObject);
	}
	
	void GongHuiSetEvent()
	{
		TalsaRiaGongHuiModifyScript.Create (this.gameObject);
	}
	
	void GongHuiUpEvent()
	{
        // This is the same maximum-level test as in buttonState, so a click at maximum level shows
        // a message rather than the level-up panel.
        if (GuildManager.GetInstance().guildLv >= DataMgr.ghLvlupInfo.Count)
        {
            Dialog.ShowBox(DataMgr.GetString(-2278));
            return;
        }
		TalsaRiaGonghuiLvUpPanel.Create (this);
	}
	
	void GongHuiOverEvent()
	{
		TalsaRiaShopRefeshScript scirpt = TalsaRiaShopRefeshScript.Create (this.gameObject, TalsaRiaShopRefeshScript.ShowType.NotifyDisGuild, (string)null);
        // The request is sent only when the confirmation's OK is clicked. Closing the dialog
        // another way sends nothing.
        scirpt.OnClickSureDelegateEvent += HandleOnClickSureDelegateEvent;

	}

    void HandleOnClickSureDelegateEvent(TalsaRiaShopRefeshScript obj)
    {
        JsonData data = Helper.GetNewJsonWithPlayerId();
        // Disbanding is sent as a permissions change of type -1 targeting the guild master's
        // player id.
        data["otheruid"] = GuildManager.GetInstance().GetGuildMaster().playerId;
        data["type"] = (int)-1;
        Message.SendAsyn("guildsetpermissions", data, delegate(JsonData json)
                                     {
            int error = (int)json["error"];
            if (error == 0)
            {
                // The enclosing member panel is found by walking up the parent chain and
                // destroyed. This menu goes with it as a descendant.
                GameObject child = this.gameObject.GetComponentInParent<TalsaRiaGongHuiMemberPanelScript>().gameObject;
                if (child != null)
                {
                    Destroy(child);
                }
                Dialog.ShowBox(DataMgr.GetString(5021));
                // Local guild state is cleared before the scene's guild sign is refreshed.
                GuildManager.GetInstance().DisGuild();
                if (TalsaRiaGongHuiScenceScript.self != null)
                {
                    TalsaRiaGongHuiScenceScript.self.UpDateGongHuiPaiZi();
                }
            }
            else
            {
                Debug.Log("服务器返回错误=====>>>" + DataMgr.GetString(error));
                Dialog.ShowBox(DataMgr.GetString(error));
            }
        });
    }
	
	public void CloseEvent()
	{
		Destroy(this.gameObject);
	}
}

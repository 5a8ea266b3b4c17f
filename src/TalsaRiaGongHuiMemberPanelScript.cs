/*
 * Shows the guild window for a player who belongs to a guild. A static Create either asks the
 * server with "openguild" or takes a reply the caller already has, opens the window, keeps it in a
 * static reference and loads the reply into the GuildManager singleton. Start wires the buttons,
 * then draws the guild header, the member list and the check-in button colours from that manager,
 * and hides management buttons by the player's own rank. Button handlers send requests, update the
 * manager on success and redraw. Other classes call the static refresh methods, which reach the
 * open window through the static reference, and on destroy the window asks a parent scene object
 * to update its own display.
 */
using UnityEngine;
using LitJson;

// -------------------------------------------------------------------------------
// 公会主界面 
// -------------------------------------------------------------------------------
public class TalsaRiaGongHuiMemberPanelScript : MonoBehaviour
{
    public UIButton activeShuoMingBtn;
    //编辑公会信息按钮
    public UIButton editGonghuiInfoBtn;
    //公会管理信息按钮
    public UIButton gongHuiManagerInfoBtn;
    //签到按钮
    public UIButton checkinBtn;
    //签到奖励按钮
    public UIButton checkinRewardBtn;
    //贡献按钮
    public UIButton gongXianBtn;
    //公会每日记录按钮
    public UIButton gongHuiDailyRecord;
    // 关闭按钮
    public UIButton closeBtn;
    // 公会名字
    public UILabel gongHuiNameLbl;
    // 公会id
    public UILabel gongHuiIdLbl;
    // 公会等级
    public UILabel gongHuiLvLbl;
    // 公会贡献
    public UILabel gongHuiGongXianLbl;
    // 公会宣言
    public UILabel gongHuiXuanYanLbl;
    // 成员数量
    public UILabel gongHuiMemberNumLbl;
    // 签到数量
    public UILabel gongHuiCheckinNumLbl;
    // 今日贡献
    public UILabel todayGongXianNumLbl;
    //公会商店按钮
    public UIButton gonghuiShopBtn;
    //公会技能按钮
    public UIButton gonghuiSkillBtn;
    //矿产按钮
    public UIButton kuangchanBtn;
    //公会副本按钮
    public UIButton fubenBtn;
    //公会战按钮
    public UIButton gonghuizhanBtn;

    //公会图标节点
    public UISprite guildIcon;
    //公会提示
    public UISprite guildTips;
    // 列表
    public UIGrid UIGridList;

    /// <summary>
    /// Window opened by the last Create call; the static refresh methods draw through it, and
    /// RefresGuildUi does nothing while it is null.
    /// </summary>
    private static TalsaRiaGongHuiMemberPanelScript self;

    /// <summary>
    /// Prefab loaded by both Create overloads.
    /// </summary>
    private static string prefabsPath = "UIs/gonghui/GongHuiListPanel";

    void Start()
    {
        EventDelegate.Add(closeBtn.onClick, OnClose);
        EventDelegate.Add(editGonghuiInfoBtn.onClick, OnEditGonghuiInfoBtn);
        EventDelegate.Add(gongHuiManagerInfoBtn.onClick, OnGongHuiManagerInfoBtn);
        EventDelegate.Add(checkinBtn.onClick, OnCheckinBtn);
        EventDelegate.Add(checkinRewardBtn.onClick, OnCheckinRewardBtn);
        EventDelegate.Add(gongXianBtn.onClick, OnGongXianBtn);
        EventDelegate.Add(gongHuiDailyRecord.onClick, GongHuiDailyRecordEvent);
        EventDelegate.Add(gonghuiShopBtn.onClick, GongHuiShopEvent);
        // The rules button opens a text box built from two fixed string-table entries.
        EventDelegate.Add(activeShuoMingBtn.onClick, delegate()
        {
            TalsaRiaGongHuiSomeStateScript.Create(DataMgr.GetString(-2280), DataMgr.GetString(-2281));
        });
        // Both Create overloads call Parse right after creating the window and Start runs on a
        // later step, so this first draw sees the parsed data.
        RefresGuildUi();

        // SetVisBtn looks up the player's own member entry, so the member list must already hold
        // the current player.
        SetVisBtn();
    }


    /// <summary>
    /// Tells the caller whether a permission request was accepted.
    /// </summary>
    public delegate void SendMessageCallBack(bool ok);

    /// <summary>
    /// 设置公会权限
    /// </summary>
    public static void SendGuildSetPermissions(int tagetId, GuildManager.Permissions type, SendMessageCallBack back)
    {

        JsonData json = Helper.GetNewJsonWithPlayerId();
        // The request carries the player id from the helper, the target member's uid and the new
        // rank as its integer value.
        json["otheruid"] = tagetId;
        json["type"] = (int)type;
        Message.Send("guildsetpermissions", json, delegate(JsonData jsd)
        {
            int error = (int)jsd["error"];
            // Error 0 means success; any other code is also a string-table id, shown in a message
            // box after the callback gets false.
            if (error == 0)
            {
                // A null callback is allowed on both branches.
                if (back != null)
                {
                    back(true);
                }
                
            }
            else
            {
                if (back != null)
                {
                    back(false);
                }
                Dialog.ShowBox(DataMgr.GetString(error));
            }


        });
    }

    public static void Create()
    {
        JsonData json = Helper.GetNewJsonWithPlayerId();
        Message.Send("openguild", json, delegate(JsonData jsd)
        {
            int error = (int)jsd["error"];
            if (error == 0)
            {
                // The window is created before Parse, but its Start runs later, so it draws the
                // parsed data.
                self = TalsaRiaMgr.CreateWindow<TalsaRiaGongHuiMemberPanelScript>(prefabsPath);
                GuildManager.GetInstance().Parse(jsd);
            }
            else
            {
				// On failure no window is opened; the code's text is logged and shown.
				Debug.Log ("服务器返回错误=====>>>" + DataMgr.GetString(error));
                Dialog.ShowBox(DataMgr.GetString(error));
            }
        });
    }

    /// <summary>
    /// Opens the window from a reply the caller already holds, without sending "openguild".
    /// </summary>
    public static void Create(JsonData json)
    {
        self = TalsaRiaMgr.CreateWindow<TalsaRiaGongHuiMemberPanelScript>(prefabsPath);
        GuildManager.GetInstance().Parse(json);
    }

    public static void RefresGuildInfoUi()
    {
        // Redraws only the header fields, through the static window reference.
        self.RefreshGongHuiInfo();
    }

    // 刷新公会UI
    public static void RefresGuildUi()
    {
        // Lets other windows call this whether or not the panel is open.
        if (self == null)
        {
            return;
        }
        // Members are sorted first because RefreshMember pairs cell index i with member index i.
        GuildManager.GetInstance().SortMember();
        self.RefreshGongHuiInfo();
        self.RefreshMember();
        self.RefreshCheckinBtn();
    }

    /********************* private method **********************************/
    private void RefreshGongHuiInfo()
    {
        // The icon id is used directly as the sprite name in the atlas.
        guildIcon.spriteName = GuildManager.GetInstance().guildIconId.ToString();
        gongHuiNameLbl.text = GuildManager.GetInstance().guildName;
        gongHuiIdLbl.text = GuildManager.GetInstance().guildId.ToString();
        gongHuiLvLbl.text = GuildManager.GetInstance().guildLv.ToString();
        gongHuiGongXianLbl.text = GuildManager.GetInstance().guildTotalValue.ToString();
        // Shown as current/maximum, e.g. 18/30.
        gongHuiMemberNumLbl.text = string.Format("{0}/{1}", GuildManager.GetInstance().guildNum, GuildManager.GetInstance().guildMaxNum);
        gongHuiCheckinNumLbl.text = GuildManager.GetInstance().checkinNum.ToString();
        todayGongXianNumLbl.text = GuildManager.GetInstance().ownGuildPoint;
        gongHuiXuanYanLbl.text = GuildManager.GetInstance().guildXuanYan;
        // The tips sprite is hidden when no join requests are pending.
        if (GuildManager.GetInstance().reqAddGongHuiList.Count == 0)
        {
            guildTips.gameObject.SetActive(false);
        }
    }
    private void SetVisBtn()
    {
        // This local named self is the player's own member record, not the static window field.
        GuildMember self = GuildManager.GetInstance().GetMember(GameMgr.GamePlayer.UID);
        // Normal members lose both the edit and the management buttons, rank Permissions_hight
        // loses only the edit button, and every other rank keeps both.
        switch (self.type)
        {
            case GuildManager.Permissions.Permissions_normal:
                editGonghuiInfoBtn.gameObject.SetActive(false);
                gongHuiManagerInfoBtn.gameObject.SetActive(false);
                break;
            case GuildManager.Permissions.Permissions_hight:
                editGonghuiInfoBtn.gameObject.SetActive(false);
                break;
            default:
                break;
        }
    }

    private void RefreshCheckinBtn()
    {
        // Black marks that the player has already checked in or donated; white means the action is
        // still open.
        if (GuildManager.GetInstance().ownSignputState)
        {
            Helper.SetButtonBackGropuImageColor(checkinBtn, Color.black);
        }
        else
        {
            Helper.SetButtonBackGropuImageColor(checkinBtn, Color.white);
        }
        if (GuildManager.GetInstance().ownguildpresent)
        {
            Helper.SetButtonBackGropuImageColor(gongXianBtn, Color.black);
        }
        else
        {
            Helper.SetButtonBackGropuImageColor(gongXianBtn, Color.white);
        }
    }

    private void RefreshMember()
    {
        // i is declared outside the loop because the second loop continues from where the first
        // stopped.
        int i;
        // Existing cells are reused: cell i is refilled with member i instead of rebuilding the
        // list.
        for (i = 0; i < UIGridList.transform.childCount; i++)
        {
            Transform child = UIGridList.transform.GetChild(i);
            TalsaRiaGongHuiMemberCellScript script = child.gameObject.GetComponent<TalsaRiaGongHuiMemberCellScript>();
            GuildMember member = GuildManager.GetInstance().GetGuildMemberByIndex(i);
            if (member == null)
            {
                // DestroyImmediate removes the child at once, so the next child moves into index i
                // and childCount drops; i-- makes the loop check that index again. With 5 cells
                // and 3 members, cells 0-2 are refilled and the two surplus cells are each removed
                // at index 3.
                GameObject.DestroyImmediate(child.gameObject);
                i--;
            }
            else
            {
                script.RefreshInfo(member);
            }
        }

        // With fewer cells than members, new cells are made for the rest; e.g. 2 cells and 4
        // members refill cells 0 and 1 and create cells for members 2 and 3.
        if (i < GuildManager.GetInstance().GetMemberCount())
        {
            for (; i < GuildManager.GetInstance().GetMemberCount(); i++)
            {
                GuildMember member = GuildManager.GetInstance().GetGuildMemberByIndex(i);
                TalsaRiaGongHuiMemberCellScript.Create(UIGridList.gameObject, member, gameObject);
            }
        }
        // The grid's parent must carry a UIScrollView; the view is moved back to its start and the
        // grid is laid out again after cells were added or removed.
        UIGridList.transform.parent.GetComponent<UIScrollView>().ResetPosition();
        UIGridList.repositionNow = true;
    }
    private void OnEditGonghuiInfoBtn()
    {
        TalsaRiaModifyPanelScript.Create(gameObject, TalsaRiaModifyPanelScript.TalsaRiaModifyPanelScriptType.GongHuiModifyXuanYan);
    }
    private void OnGongHuiManagerInfoBtn()
    {
        // Normal members cannot open the management window; other ranks get it with the pending
        // join requests and their own rank.
        if (GuildManager.GetInstance().selfType != GuildManager.Permissions.Permissions_normal)
        {
            TalsaRiaGongHuiManageScript.Create(gameObject, GuildManager.GetInstance().reqAddGongHuiList, GuildManager.GetInstance().selfType);
        }
    }
    // 签到
    private void OnCheckinBtn()
    {
        // An already checked-in player gets a message and no request is sent.
        if (GuildManager.GetInstance().ownSignputState)
        {
            Dialog.ShowBox(DataMgr.GetString(102));
            return;
        }


        JsonData json = Helper.GetNewJsonWithPlayerId();
        Message.Send("guildsignput", json, delegate(JsonData jsd)
        {
            int error = (int)jsd["error"];
            if (error == 0)
            {
                // Checkin updates the manager's local state, so the button colour and count label
                // are redrawn without reloading the guild.
                GuildManager.GetInstance().Checkin();
                RefreshCheckinBtn();
                gongHuiCheckinNumLbl.text = GuildManager.GetInstance().checkinNum.ToString();
            }
            else
            {
                Dialog.ShowBox(DataMgr.GetString(error));
            }
        });
    }

    private void RefreshGongHuiCheckinNumLbl()
    {
        gongHuiCheckinNumLbl.text = GuildManager.GetInstance().checkinNum.ToString();
    }

    // 签到奖励
    private void OnCheckinRewardBtn()
    {
        // The reward window raises RefreshSignNumEvent, and this window then redraws only the
        // check-in count label.
        TalsaRiaGongGuiSignRewardScript.Create().RefreshSignNumEvent += RefreshGongHuiCheckinNumLbl;
    }
    // 贡献
    private void OnGongXianBtn()
    {
        // Same guard as check-in: a player who already donated gets a message and no request is
        // sent.
        if (GuildManager.GetInstance().ownguildpresent)
        {
            Dialog.ShowBox(DataMgr.GetString(111));
            return;
        }

        JsonData json = Helper.GetNewJsonWithPlayerId();
        Message.Send("guildpresent", json, delegate(JsonData json2)
        {
            int error = (int)json2["error"];
            if (error == 0)
            {
                // The reply opens the donate window; when it raises donateEvent, RefeshGongHuiData
                // reloads the guild from the data it passes.
                TalsaRiaGongHuiDonateScript.Create(json2).donateEvent += RefeshGongHuiData;
            }
            else
            {
                Debug.Log("服务器返回错误=====>>>" + DataMgr.GetString(error));
                Dialog.ShowBox(DataMgr.GetString(error));
            }
        });
    }

    // 公会每日记录
    private void GongHuiDailyRecordEvent()
    {
        JsonData json = Helper.GetNewJsonWithPlayerId();
        Message.SendAsyn("showguildnote", json, delegate(JsonData json2)
        {
            int error = (int)json2["error"];
            if (error == 0)
            {
                // Only the "showguildnote" part of the reply is passed to the record window.
                TalsaRiaGongHuiDailyRecordScript.Create(json2["showguildnote"]);
            }
            else
            {
                Debug.Log("服务器返回错误=====>>>" + DataMgr.GetString(error));
                Dialog.ShowBox(DataMgr.GetString(error));
            }
        });
    }

    private void OnClose()
    {
        // Destroying the window triggers OnDestroy below.
        Object.Destroy(gameObject);
    }

    void OnDestroy()
    {
        // Looks up the scene script on this object or a parent; without one nothing is sent.
        TalsaRiaGongHuiScenceScript self = gameObject.GetComponentInParent<TalsaRiaGongHuiScenceScript>();
        if (self != null)
        {
            var go = self.gameObject;
            // SendMessage calls these methods by name on the scene object, so renaming them there
            // breaks these calls.
            go.SendMessage("UpDateSignLingState");
            go.SendMessage("UpDateGongHuiPaiZi");
        }
    }

    // 更新贡献值   申请加入，列表信息
    private void RefeshGongHuiData(JsonData json)
    {
        // The donate data is parsed like an "openguild" reply, then the player's own contribution
        // is set from its "guildpoint" value and the whole window is redrawn.
        GuildManager.GetInstance().Parse(json);
        GuildManager.GetInstance().GetMember(GameMgr.GamePlayer.UID).gongXianValue = (int)json["guildpoint"];
        RefresGuildUi();
    }

    //进入公会商店
    private void GongHuiShopEvent()
    {
        // The shop reads its type from GameMgr, so it is set before the shop is opened.
        GameMgr.GameShop = ShopType.GONGHUISHOP;
        UiShopScript.CreateNetWork(true);
    }
}

/*
 * Edits the guild's settings: join type, minimum join level and icon. Start copies the current
 * values from GuildManager into local fields, and the arrow buttons and icon picker change only
 * those copies. The confirm button sends them with "updateguild"; on success they are written back
 * to GuildManager and the window closes, redrawing the guild panel and icon. Closing without
 * confirming drops the changes.
 */
using UnityEngine;
using LitJson;

public class TalsaRiaGongHuiModifyScript : MonoBehaviour
{
    public UIButton closeBtn;
    public UIButton ensureBtn;

    public UIButton modifyBtn;

    public UIButton type_LeftBtn;
    public UIButton typt_rightBtn;
    public UIButton limit_leftBtn;
    public UIButton limit_rightBtn;
    public UILabel typeString;
    public UILabel limit;
    /// <summary>
    /// The arrow handlers keep type in 0..2 and intLimit between the two config bounds.
    /// </summary>
    private int type;
    private int intLimit;

    public static void Create(GameObject parent)
    {
        // Loads the settings prefab under parent.
        TalsaRiaMgr.LoadControl(parent, "UIs/gonghui/GongHuiModify");
    }

    public UISprite icon;
    public UISprite qua;

    private int iconId;

    void Start ()
	{
	    EventDelegate.Add(closeBtn.onClick,closeEvent);
        EventDelegate.Add(ensureBtn.onClick, ensureEvent);
        EventDelegate.Add(modifyBtn.onClick, modifyEvent);
        EventDelegate.Add(type_LeftBtn.onClick, typeLeftEvent);
        EventDelegate.Add(typt_rightBtn.onClick, typeRightEvent);
        EventDelegate.Add(limit_leftBtn.onClick, limitLeftEvent);
        EventDelegate.Add(limit_rightBtn.onClick, limitRightEvent);
        type = (int)GuildManager.GetInstance().type;
        intLimit = GuildManager.GetInstance().guildLimitLv;
        InitData();
	    iconId = GuildManager.GetInstance().guildIconId;
        SetIcon();

    }

    private void InitData()
    {
        // Types 0, 1 and 2 read string ids -2098, -2099 and -2100.
        typeString.text = DataMgr.GetString(-2098 - type);
        limit.text = intLimit.ToString();
    }

    private void SetIcon()
    {
        icon.spriteName = iconId.ToString();
    }

    private void closeEvent()
    {
        // RefresGuildUi returns at once if the guild panel is not open.
        TalsaRiaGongHuiMemberPanelScript.RefresGuildUi();
        if (TalsaRiaGongHuiSomethingScript.inst != null)
        {
            TalsaRiaGongHuiSomethingScript.inst.RefreshIcon();
        }
        if(gameObject != null)
            Destroy(gameObject);
    }

    private void modifyEvent()
    {
        // The picker reports the chosen id; only the local copy and the preview change until
        // confirm.
        TalsaRiaGongHuiIconSelectScript.Create(gameObject).chanageEvent += (id) =>

        {
            iconId = id;
            SetIcon();
        };
    }

    private void ensureEvent()
    {
        // The request carries all three settings, including unchanged ones.
        JsonData json = new JsonData();
        json["uid"] = GameMgr.GamePlayer.UID;
        json["guildtype"] = type;
        json["guildlimitlv"] = intLimit;
        json["guildicon"] = iconId;
        Message.SendAsyn("updateguild", json, delegate(JsonData json2)
        {
            int error = (int)json2["error"];
            if (error == 0)
            { 
                //更新本地数据
                GuildManager.GetInstance().guildIconId = iconId;
                // Local data changes only after the server accepts, then closeEvent redraws the
                // open guild views.
                GuildManager.GetInstance().type = (GuildManager.GuildType)type;
                GuildManager.GetInstance().guildLimitLv = intLimit;
                if (TalsaRiaGongHuiSomethingScript.inst != null)
                {
                    TalsaRiaGongHuiSomethingScript.inst.RefreshIcon();
                }
                closeEvent();
                Dialog.ShowBox(DataMgr.GetString(-2114));
            }
            else
            {
                Debug.Log("服务器返回错误=====>>>" + DataMgr.GetString(error));
                Dialog.ShowBox(DataMgr.GetString(error));
            }
        });
    }

    private void typeLeftEvent()
    {
        // Steps back with wrap-around: 0 becomes -1 and wraps to 2, 2 becomes 1.
        type = (type -= 1) < 0 ? 2 : type;
        InitData();
    }

    private void typeRightEvent()
    {
        // Steps forward with wrap-around: 2 becomes 3 and wraps to 0.
        type = (type += 1) > 2 ? 0 : type;
        InitData();
    }

    private void limitLeftEvent()
    {
        // Index 0 of the "gonghuilvlimit" config holds the lowest allowed level; at that bound the
        // value stays and a message is shown.
        if (intLimit > (int)DataMgr.Config["gonghuilvlimit"][0])
        {
            intLimit--;
            InitData();
        }
        else
        {
            Dialog.ShowBox(DataMgr.GetString(-2102));
        }
    }

    private void limitRightEvent()
    {
        // Index 1 holds the highest; e.g. with bounds 10 and 50, a limit of 50 cannot rise
        // further.
        if (intLimit < (int)DataMgr.Config["gonghuilvlimit"][1])
        {
            intLimit++;
            InitData();
        }
        else
        {
            Dialog.ShowBox(DataMgr.GetString(-2101));
        }
    }
    
}

/*
 * Shows one guild entry from a server JSON record in a list cell and lets the player join that
 * guild. Create loads the cell under the given parent and stores the record and the parent. Start
 * runs afterwards, so the record is already set when it wires the join button and fills the
 * labels. The record's guildtype picks the button caption and whether the button stays clickable.
 * A click sends joinguild; on success a type 0 guild opens the member panel and closes the
 * enclosing guild panel, while a type 1 guild switches the button to state 3.
 */
using UnityEngine;
using JsonExSerializableClass;
using LitJson;
using NG;

public class NfUigonghuiCellScript : MonoBehaviour
{

    public UISprite icon; //图标
    public UILabel _name; //名字
    public UILabel id;
    public UILabel num;
    public UILabel info;  //信息等级
    public UIButton joinBtn;
    public UILabel buttonLabel;
    public BoxCollider buttonBox;
    private JsonData _json;
    private GameObject _parent;
    /// <summary>
    /// Caption string id chosen by buttonState and read back at the end of that method to set the
    /// button label.
    /// </summary>
    private int errtype;

    public static void Create(GameObject parent, JsonData json)
    {
        // Start has not run yet when LoadControl returns, so the record and parent are stored
        // before InitData reads them.
        NfUigonghuiCellScript g = TalsaRiaMgr.LoadControl<NfUigonghuiCellScript>(parent, "UIs/gonghui/gonghuiCell");
        g._json = json;
        g._parent = parent;
    }

    void Start()
    {
        EventDelegate.Add(joinBtn.onClick, joinEvent);
        InitData();
    }

    void InitData()
    {
        icon.spriteName =_json["guildicon"].ToString();
        _name.text = _json["guildname"].ToString();
        id.text = _json["guildid"].ToString();
        num.text = string.Format(DataMgr.GetString(-2089), _json["guildpeople"].ToString());
        info.text = string.Format(DataMgr.GetString(-2090), _json["guildlimitlv"].ToString()); //     信息等级
        // guildtype is cast to int, so the record must hold it as a JSON integer; a value outside
        // 0 to 4 leaves errtype unchanged, which is 0 on the first call.
        buttonState((int)_json["guildtype"]);
    }

    void joinEvent()
    {
        int GuildType = (int)_json["guildtype"];
        int GuildId = (int)_json["guildid"];
        if (GuildType == 0 || GuildType == 1)
        {
            //申请加入公会
            JsonData joinData = new JsonData();
            joinData["uid"] = GameMgr.GamePlayer.UID;
            joinData["guildid"] = GuildId;
            // The reply arrives later; GuildType is captured so the branch uses the type read at
            // click time.
            Message.SendAsyn("joinguild", joinData, (JsonData json) =>
            {
                
                int error = (int)json["error"];
                if (error == 0)
                {
                    if (GuildType == 0)
                    {
                        TalsaRiaGongHuiMemberPanelScript.Create(json);
                        // The member panel is created first, then the guild panel holding this
                        // list is destroyed, then the scene's guild sign is refreshed if the scene
                        // script exists.
                        closeEvent();
                        if (TalsaRiaGongHuiScenceScript.self!=null)
                        {
                            TalsaRiaGongHuiScenceScript.self.UpDateGongHuiPaiZi();
                        }                       
                    }
                    else if (GuildType == 1)
                    {
                        buttonState(3);
                    }
                }
                else
                {
                    Debug.Log("服务器返回错误=====>>>" + DataMgr.GetString(error));
                    Dialog.ShowBox(DataMgr.GetString(error));
                }
            });
        }
    }
    void closeEvent()
    {
        // Searches upward from the parent passed to Create and destroys the whole guild panel
        // object, taking this cell with it.
        GameObject g = _parent.GetComponentInParent<TalsaRiaGongHuiPanelScript>().gameObject;
        if (g != null)
        {
            Destroy(g);
        }
    }
    void buttonState(int type)
    {
        switch (type)
        { 
            case 0: //    直接加入
                errtype = -2093;
                break;
            case 1: //    申请加入
                errtype =-2094;
                break;
            case 2:
                buttonBox.enabled = false;
                errtype = -2095;
                break;
            case 3:
                buttonBox.enabled = false;
                errtype = -2096;
                break;
            case 4:
                buttonBox.enabled = false;
                errtype = -2097;
                break;
        }
        buttonLabel.text = DataMgr.GetString(errtype);

        // States 2, 3 and 4 disable the collider and darken the button sprite; buttonState never
        // re-enables the collider, so a cell cannot become clickable again.
        if (!buttonBox.enabled)
        {
            joinBtn.GetComponent<UISprite>().color = Color.black;
        }
    }

}

/*
 * One row in the guild join-request list. Create stores the applicant's JSON, and Start fills the
 * labels from it and wires the refuse and accept buttons, which both send "guildaccept" with a
 * different type. On a handled reply the row destroys itself and raises refeshEvent with its own
 * JSON, so the owning list can drop that entry.
 */
using UnityEngine;
using LitJson;

public class TalsaRiaGongHuiApplyCell : MonoBehaviour 
{
    public UILabel _name;
    public UILabel level;
    public UILabel time;
    public UILabel requestLabel;
    public UIButton refuseBtn;
    public UIButton okBtn;


    public delegate void RefeshDelegate(JsonData json);
    public event RefeshDelegate refeshEvent;

    /// <summary>
    /// Applicant data from the server; InitData reads "name", "lv", "logintime" and "deletetime",
    /// and ServerMessage reads "uid".
    /// </summary>
    public JsonData _json;


    #region CreateUi
     
    public static TalsaRiaGongHuiApplyCell Create(GameObject parent, JsonData json)
    {
        TalsaRiaGongHuiApplyCell script = TalsaRiaMgr.LoadControl<TalsaRiaGongHuiApplyCell>(parent, "UIs/gonghui/GongHuiApplyCell");

        script._json = json;
        return script;
    }
    #endregion

	void Start () 
    {
        EventDelegate.Add(refuseBtn.onClick, refuseEvent);
        EventDelegate.Add(okBtn.onClick, okEvent);
        InitData();
	}

    void InitData()
    {
        _name.text = _json["name"].ToString();
        level.text = _json["lv"].ToString();
        time.text = _json["logintime"].ToString() + DataMgr.GetString(-2111);
        requestLabel.text = string.Format(DataMgr.GetString(-2103), _json["deletetime"].ToString());
    }

    void refuseEvent()
    {
        ServerMessage(0);
    }

    void okEvent()
    {
        ServerMessage(1);
    }

    /// <summary>
    /// 协议guildaccept
    /// </summary>
    /// <param name="type"> 0拒绝 1通过</param>
    void ServerMessage(int type)
    {
        JsonData json = new JsonData();
        json["uid"] = GameMgr.GamePlayer.UID;
        // The cast requires the applicant's uid to be stored as an int in the JSON.
        json["otheruid"] = (int)_json["uid"];
        json["type"] = type;

        Message.SendAsyn("guildaccept", json, (jsd) =>
        {
            int error = (int)jsd["error"];
            // Error 93 is treated like success for the row: the row is removed and the list is
            // told, but the server's message is shown instead of a guild info refresh.
            if (error == 0 || error == 93)
            {
                if(this.gameObject != null)
                {
                    // The row is removed at once, before refeshEvent lets the owning list update
                    // its count and layout.
                    DestroyImmediate(this.gameObject);
                }

                if (error == 93)
                {
                    Dialog.ShowBox(DataMgr.GetString(error));
                }
                else
                {
                    GuildManager.GetInstance().ReqRefreshGuildInfo();

                    TalsaRiaGongHuiMemberPanelScript.RefresGuildUi();
                }

                if (refeshEvent != null)
                {
                    // Passes back the same JSON object the list gave to Create, so the list can
                    // remove that entry from its own collection.
                    refeshEvent(_json);
                }
            }
            else
            {
                // Any other error keeps the row, so the user can try again.
                Debug.Log("服务器返回错误=====>>>" + DataMgr.GetString(error));
                Dialog.ShowBox(DataMgr.GetString(error));
            }
           
        });
    }

}

/*
 * One row in the friend-power list. It shows a friend's name, head icon, level, fighting value,
 * login time and VIP level from a JSON record, and asks the server for that friend's power when
 * the row or its button is tapped. On success it updates the shared Friend data and the main
 * icons, shows the remaining count, then raises UpdateCellEvent so the owning list can rebuild.
 */
using System.Text;
using UnityEngine;
using LitJson;

public class TalsaRiaGetPowerCell : MonoBehaviour
{
    public UILabel  ghName;
    public UISprite ghIcon;
	public UILabel  vip;
    public UILabel  fighting;
    public UILabel  lv;
    public UILabel    time;
    public UIButton getPowerBtn;
    public UIButton bgBtn;
	public JsonData getPowerJosn;

    public delegate void UpDateCellDelegate(JsonData json);
    public event UpDateCellDelegate UpdateCellEvent;

    /// <summary>
    /// getPowerJosn must be set before Unity runs Start, because InitData reads it there; Create
    /// sets it right after loading.
    /// </summary>
    public static TalsaRiaGetPowerCell Create(GameObject parent,JsonData json)
    {
        TalsaRiaGetPowerCell getPowerCell = TalsaRiaMgr.LoadControl<TalsaRiaGetPowerCell>(
            parent, "UIs/gonghui/gonghuifriend/GongHuiGetPowerCell");
        getPowerCell.getPowerJosn = json;
        return getPowerCell;
    }
    void Start()
    {
        // The background and the button share one handler, so tapping either sends the same
        // request.
        EventDelegate.Add(bgBtn.onClick, GetPowerEvent);
        EventDelegate.Add(getPowerBtn.onClick, GetPowerEvent);

        InitData();
    }
    
    void InitData()
    {

        ghName.text =getPowerJosn["name"].ToString();
        ghIcon.spriteName = getPowerJosn["headid"].ToString();
        lv.text = getPowerJosn["lv"].ToString();
        fighting.text = getPowerJosn["attack"].ToString();
        time.text = getPowerJosn["logintime"].ToString() + DataMgr.GetString(-2134);
        int vipInt = (int)getPowerJosn["vip"];
        // A VIP level of 0 or below hides the label's parent object instead of showing 0.
        if (vipInt>0)
        {
            vip.text = vipInt.ToString();
        }
        else
        {
            vip.transform.parent.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Sends this friend's uid as otheruid. A non-zero error code only shows a message and leaves
    /// Friend data untouched without raising the event.
    /// </summary>
    void GetPowerEvent()
    {
        JsonData client = new JsonData();
        client["uid"] =  GameMgr.GamePlayer.UID;
        client["otheruid"] = (int)getPowerJosn["uid"];

        Message.SendAsyn("friendgetpower", client, (JsonData json) =>
        {

            int error =(int)json["error"];
            if (error == 0)
            {
                //刷新主界面的收取友情点的体力数值
                TalsaRiaMainIconscripts.UpdateMainIconsDatas(json);   
                Friend.GetInstance().InitFriendPowerList(json);
                Friend.GetInstance().SetPowerTime(json);
                Dialog.ShowBox(string.Format(DataMgr.GetString(-2136), Friend.GetInstance().UsePowerTime));

                if (UpdateCellEvent!=null)
                {
                    UpdateCellEvent(json);
                }
            }
            else
            {
                Debug.Log("服务器返回错误=====>>>" + DataMgr.GetString(error));
                Dialog.ShowInfo(DataMgr.GetString(error));
            }   
            });
    }
}

/*
 * Shows the popup for a mail that has text only and marks that mail as read on the server.
 * initmailinfor fills the title and body from entry index of GameMgr.GamePlayer.JsonMailData,
 * sizes the body label and enables dragging only for long texts. For an unread mail it also adds
 * readmailinterface to the close button. That call sends "readmail", and on success it sets
 * isread, moves the entry to the end of the list, rebuilds the mail list and updates the new-mail
 * flag and animation.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;

public class TalsaRiaSingalInforTextScript : MonoBehaviour
{
    public UILabel mainname;
    public UILabel mailinfor;
    public UIButton uibuttonclose;
    int item_jsdmaildata;
    public UIButton uibg;
	public UIScrollView _uidragscrollview;

    private Vector2 rect_info;
    void Start()
    {
        // When initmailinfor is called right after instantiation, it adds its handler before Start
        // runs, so for unread mail the close button first sends readmail and then closes.
        EventDelegate.Add(uibuttonclose.onClick, onClosed);
        EventDelegate.Add(uibg.onClick, onClosed);
    }
    public void initmailinfor(int index)
    {
        item_jsdmaildata = index;
        if (GameMgr.GamePlayer.JsonMailData[index]["title"].IsInt)
            mainname.text = DataMgr.GetString((int)GameMgr.GamePlayer.JsonMailData[index]["title"]);
        else
            mainname.text = GameMgr.GamePlayer.JsonMailData[index]["title"].ToString();
        string str = GameMgr.GamePlayer.JsonMailData[index]["infor"].ToString();
        mailinfor.text = str;
        int type = (int)GameMgr.GamePlayer.JsonMailData[index]["type"];
        // Types 3 and 5 shrink their text to fit the label instead of letting it grow.
        if (type == 3|| type == 5)
        {
            mailinfor.overflowMethod = UILabel.Overflow.ShrinkContent;

        }
        GUIStyle style = new GUIStyle();
        style.font = mailinfor.trueTypeFont;
        style.fontSize = mailinfor.fontSize;
        // CalcSize measures the text as one line. Lines needed is that width over the label width,
        // rounded up: 1000 over 400 gives 3 lines, height 3 line heights, and dragging stays off
        // because 3 is under 4.
        rect_info = style.CalcSize(new GUIContent(str));
		float count = Mathf.Ceil(rect_info.x / mailinfor.width);
        mailinfor.height = (int)(count * rect_info.y);
		if (count < 4)
		{
			_uidragscrollview.enabled = false;
		}
		else
		{
			_uidragscrollview.enabled = true;
		}
        // Read mail only closes; unread mail also reports the read when closed.
        if ((int)GameMgr.GamePlayer.JsonMailData[item_jsdmaildata]["isread"] == 1)
            EventDelegate.Add(uibuttonclose.onClick, onClosed);
        else
            EventDelegate.Add(uibuttonclose.onClick, readmailinterface);
    }

    void onClosed()
    {
        Destroy(gameObject);
    }

    void readmailinterface()
    {
        JsonData jsd = new JsonData();
        jsd["uid"] = GameMgr.GamePlayer.UID;
        jsd["id"] = (int)GameMgr.GamePlayer.JsonMailData[item_jsdmaildata]["id"];
        Message.Send("readmail", jsd, (JsonData json_data) =>
        {
            int error = (int)json_data["error"];
            if (0 == error)
            {
                Debug.Log(" readmail 接口成功 ");
                // The read mail is marked, then taken out and added back, which moves it to the
                // end of the list.
                GameMgr.GamePlayer.JsonMailData[item_jsdmaildata]["isread"] = 1;
                JsonData cache_mail_data = GameMgr.GamePlayer.JsonMailData[item_jsdmaildata];
                GameMgr.GamePlayer.JsonMailData.Remove(cache_mail_data);
                GameMgr.GamePlayer.JsonMailData.Add(cache_mail_data);

                TalsaRiaMailScript mailscript = GameObject.Find("mail_scroll(Clone)").GetComponent<TalsaRiaMailScript>();
                mailscript.create_allMailInfo();
                Main.HasNewMail = (bool)json_data["havenewmail"];
                // The new-mail animation follows the server's havenewmail flag.
                Main.inst.PlayMailAnimation(Main.HasNewMail);
                if (Main.HasNewMail)
                {
                    NfCommonInterface.GetMailInterface(1, true);
                }
            }
            else
            {
                Dialog.ShowBox(DataMgr.GetString(error));
            }
        });
    }
}

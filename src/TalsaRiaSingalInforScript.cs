/*
 * Shows the detail popup for a mail that carries rewards and claims those rewards from the server.
 * init reads entry index of GameMgr.GamePlayer.JsonMailData, fills the title and body (an int is
 * looked up as a string-table id, anything else is shown as text), sizes the body label, places
 * the reward area under it and builds one reward icon per reward. The claim button runs sendRead,
 * which sends "getrewardmail" only after init has stored the mail's reward data. On success it
 * updates bags, records statistics by mail type, removes the mail from the list, rebuilds the mail
 * list and destroys the popup.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

public class TalsaRiaSingalInforScript : MonoBehaviour
{
    public UILabel mailid;
    public UILabel mailinfor;
    public UILabel getstate;
    public GameObject uispriterewards;
    public UIButton uibuttonDestory;
    public GameObject rewards_parent;
    public UIButton uibg;

	public UIScrollView scrollview;
	public UIGrid grid;
    public UIGrid grid1;
    public UIGrid grid2;
    /// <summary>
    /// Mail id stored by init and sent as "id" by getrewardmail.
    /// </summary>
    private int id_mailcurrent;
    /// <summary>
    /// Set by initmailreward; sendRead checks it, so claiming only works after init has run.
    /// </summary>
    private JsonData json_rewardmail;
    private Vector2 rect_info;
    private List<CardidInfor> showicon = new List<CardidInfor>();
    public struct CardidInfor
    {
        public int id;
        public int num;
    }
    void Start()
    {
        // The claim button goes through sendRead, while the background click only closes the popup
        // without claiming.
        EventDelegate.Add(uibuttonDestory.onClick, sendRead);
        EventDelegate.Add(uibg.onClick, close);
    }
    public void init(int index,bool state)
    {
        id_mailcurrent = (int)GameMgr.GamePlayer.JsonMailData[index]["id"];
        if (GameMgr.GamePlayer.JsonMailData[index]["title"].IsInt)
            mailid.text = DataMgr.GetString((int)GameMgr.GamePlayer.JsonMailData[index]["title"]);
        else
            mailid.text = GameMgr.GamePlayer.JsonMailData[index]["title"].ToString();

        if (GameMgr.GamePlayer.JsonMailData[index]["infor"].IsInt)
        {
            // With "values" present, the first two entries fill placeholders {0} and {1} of the
            // string-table text.
            if (GameMgr.GamePlayer.JsonMailData[index].ContainsKey("values"))
                mailinfor.text = string.Format(DataMgr.GetString((int)GameMgr.GamePlayer.JsonMailData[index]["infor"]), GameMgr.GamePlayer.JsonMailData[index]["values"][0].ToString(), GameMgr.GamePlayer.JsonMailData[index]["values"][1].ToString());
            else
                mailinfor.text = DataMgr.GetString((int)GameMgr.GamePlayer.JsonMailData[index]["infor"]);
        }
        else
            mailinfor.text = GameMgr.GamePlayer.JsonMailData[index]["infor"].ToString();

		GUIStyle style = new GUIStyle();
		style.font = mailinfor.trueTypeFont;
		style.fontSize = mailinfor.fontSize;
		// The height starts at 7 lines plus one per "\r\n" in the body: two line breaks with
		// fontSize 20 give res 9 and height 180.
		int res = 7;
		string newString = "\r\n";            //换行符
		int index1 = 0;                            //首次出现下标
		while (index1 < mailinfor.text.Length)
		{
			int i = mailinfor.text.IndexOf(newString, index1);
			if (i == -1)
			{
				break;
			}
			//若有换行符，先截取含换行符的字符串
			string temp = mailinfor.text.Substring(index1, (i - index1));
			// The search resumes after the separator, so each "\r\n" is counted once.
			index1 = i + newString.Length;
			res++;
		}
		mailinfor.height = mailinfor.fontSize * res;

        // Keeps x and moves the reward sprite to half the label's height below the label's
        // position, so rewards follow a taller body.
        uispriterewards.transform.localPosition = new Vector3(uispriterewards.transform.localPosition.x, mailinfor.transform.localPosition.y - mailinfor.height / 2, 0);
        initmailreward(index);

        // The caller's state picks which of two string-table entries getstate shows.
        if (state)
        {
            getstate.text = DataMgr.GetString(-2038);
        }
        else
            getstate.text = DataMgr.GetString(-2039);
		scrollview.ResetPosition();
    }
    void initmailreward(int currentid)
    {
        // The same rewardid data is later read again by getrewardmail when it records statistics.
        json_rewardmail = GameMgr.GamePlayer.JsonMailData[currentid]["rewardid"];
        List<ItemReward> itemrewards;
        itemrewards = DataMgr.GetRewardDataFromJson(json_rewardmail);
        for(int i=0;i<itemrewards.Count;i++)
        {
            // Each reward becomes one child of grid1, created by
            // TalsaRiaEveryDayRewardScript.CreateMail.
            TalsaRiaEveryDayRewardScript.CreateMail(grid1.gameObject, itemrewards[i]);
        }
    }
    void initIconShow()
    {
        grid2 = NGUITools.AddChild<UIGrid>(grid1.gameObject);
        GameObject icon = Resources.Load("UIs/task/mail/MailRewardIcon") as GameObject;
        for(int k = 0; k < showicon.Count; k++)
        {
            GameObject iconshow = NGUITools.AddChild(grid2.gameObject, icon);
            iconshow.GetComponent<TalsaRiaMailRewardInforScript>().initrewardinfor(showicon[k].num, showicon[k].id);
        }
        grid2.Reposition();
    }
    /// <summary>
    /// 领取邮件
    /// </summary>
    void getrewardmail()
    {
        // The request carries only the player uid and the stored mail id.
        JsonData send = new JsonData();
        send["uid"] = GameMgr.GamePlayer.UID;
        
        send["id"] = id_mailcurrent;
        Message.Send("getrewardmail", send, (JsonData jsd) =>
        {
            // error 0 means success; any other value is shown as the string-table text for that
            // code.
            int error = (int)jsd["error"];
            if (0 == error)
            {
				// Icons and bags are updated from the response before the mail is removed from the
				// list.
				TalsaRiaMainIconscripts.UpdateMainIconsDatas(jsd);
				GameMgr.GamePlayer.UpdatePlayerBags(jsd);

                foreach (var jsdmail in GameMgr.GamePlayer.JsonMailData)
                {
                    // The mail is looked up by its stored id; break right after Remove stops the
                    // loop once the list has changed.
                    if (id_mailcurrent == (int)jsdmail["id"])
                    {
                        int type = (int)jsdmail["type"];
                        // Coins and crystals default to 0 when the reward has no such key, so
                        // statistics get 0 for them.
                        int value = 0;
                        if (jsdmail["rewardid"].ContainsKey("gamecoin"))
                        {
                            value = (int)jsdmail["rewardid"]["gamecoin"];
                        }
                        int crystal = 0;
                        if (jsdmail["rewardid"].ContainsKey("crystal"))
                        {
                            crystal = (int)jsdmail["rewardid"]["crystal"];
                        }
                        // Type 1 counts as a system event, 2 as arena mail and 3 as guild sign.
                        // Type 3 also logs each hero, pet, item and petegg entry. Other types
                        // record nothing, but the mail is still removed.
                        switch (type)
                        {
                            case 1:
                                StatisticsScript.GetCrystal(crystal, StatisticsScript.GetCrystalType.SystemEvent);
                                StatisticsScript.GetMoney(value, StatisticsScript.GetMoneyType.SystemEvent);
                                break;
                            case 2:
                                StatisticsScript.GetCrystal(crystal, StatisticsScript.GetCrystalType.JJCMailReward);
                                StatisticsScript.GetMoney(value, StatisticsScript.GetMoneyType.JJCMail);
                                break;
                            case 3:
                                StatisticsScript.GetCrystal(crystal, StatisticsScript.GetCrystalType.GuildSign);
                                StatisticsScript.GetMoney(value, StatisticsScript.GetMoneyType.GuildSign);
                                // For each entry under the key, the id comes from "id", else
                                // "guid", else 0. The count is 1 unless the key is item or petegg
                                // with a "num": {id:5,num:3} under item logs 3, but under hero it
                                // logs 1.
                                System.Action<string> action = delegate (string key)
                                {
                                    if (jsdmail["rewardid"].ContainsKey(key))
                                    {
                                        for (int i = 0; i < jsdmail["rewardid"][key].Count; ++i)
                                        {
                                            int id = 0;
                                            if (jsdmail["rewardid"][key][i].ContainsKey("id"))
                                            {
                                                id = (int)jsdmail["rewardid"][key][i]["id"];

                                            }
                                            else if (jsdmail["rewardid"][key][i].ContainsKey("guid"))
                                            {
                                                id = (int)jsdmail["rewardid"][key][i]["guid"];
                                            }
                                            int num = 1;
                                            if (key == "item" || key == "petegg")
                                            {
                                                if (jsdmail["rewardid"][key][i].ContainsKey("num"))
                                                    num = (int)jsdmail["rewardid"][key][i]["num"];
                                                else
                                                    num = 1;
                                            }
                                            StatisticsScript.GetItem(DataMgr.GetItemName(id), num);
                                        }
                                    }
                                };
                                action("hero");
                                action("pet");
                                action("item");
                                action("petegg");
                                break;
                            default:
                                break;
                        }
                        GameMgr.GamePlayer.JsonMailData.Remove(jsdmail);
                        break;
                    }
                }

                // The mail list is found by its clone name and rebuilt, so its rows match the
                // shortened list.
                TalsaRiaMailScript mailscript = GameObject.Find("mail_scroll(Clone)").GetComponent<TalsaRiaMailScript>();
                mailscript.create_allMailInfo();
                // The server's havenewmail flag updates Main.HasNewMail, and when it is true the
                // mail interface is requested again before the popup closes.
                Main.HasNewMail = (bool)jsd["havenewmail"];
                if (Main.HasNewMail)
                {
                    NfCommonInterface.GetMailInterface(1, true);
                }
                Main.inst.CheckMail();
                close();
            }
            else
            {
                Dialog.ShowBox(DataMgr.GetString(error));
            }
        });
    }
    /// <summary>
    /// 判断该邮件是否已读状态或者是没有奖励的文字邮件
    /// </summary>
    void sendRead()
    {
        if (json_rewardmail != null)
        {
            getrewardmail();
        }
    }
    void close()
    {
        // Destroys only this popup; the mail entry stays in the list unless getrewardmail removed
        // it.
        if (gameObject != null)
        {
            Destroy(gameObject);
        }
    }
}

/*
 * Fills one row of the mail list and opens that mail's popup when the row is clicked.
 * initsingalmailinfo stores the mail's position in GameMgr.GamePlayer.JsonMailData. It sets title,
 * sender, creation time, an optional expiry label and a type icon, and tints the background for
 * read mail. createmailinformation picks the reward popup when the mail's rewardid is non-null,
 * otherwise the text popup, and passes the same index and the read state. Because rows hold list
 * positions, the popups rebuild the list after they change it.
 */
using UnityEngine;
using LitJson;

public class TalsaRiaSingalMailScript : MonoBehaviour
{
    public UILabel uiOutTime;
    public UILabel uilabeltitle;
    public UILabel uilabelcreator;
    public UILabel uilabelcreateime;
    public UISprite uimailIcon;
    public UISprite uimailIconK;
    public UIButton mailbackgroundbtn;
    public UISprite mailbackgrond;
    public Color isreadcolor;
    int currentid;
    bool isreadstate;
    void Start()
    {
        EventDelegate.Add(mailbackgroundbtn.onClick, createmailinformation);
    }

    public void initsingalmailinfo(int index)
    {
        // Position in JsonMailData; the popup opened by createmailinformation reads the same
        // entry.
        currentid = index;
        if (GameMgr.GamePlayer.JsonMailData[index]["title"].IsInt)
            uilabeltitle.text = DataMgr.GetString((int)GameMgr.GamePlayer.JsonMailData[index]["title"]);
        else
            uilabeltitle.text = GameMgr.GamePlayer.JsonMailData[index]["title"].ToString();
        uilabelcreator.text = GameMgr.GamePlayer.JsonMailData[index]["createuser"].ToString();
        uilabelcreateime.text = GameMgr.GamePlayer.JsonMailData[index]["createtime"].ToString();
        // The expiry label shows only when "deletetime" exists, and it is read as a JSON string.
        if (GameMgr.GamePlayer.JsonMailData[index].ContainsKey("deletetime"))
        {
            uiOutTime.gameObject.SetActive(true);
            uiOutTime.text = (string)GameMgr.GamePlayer.JsonMailData[index]["deletetime"];
        }
        else
        {
            uiOutTime.gameObject.SetActive(false);
        }


        if (GameMgr.GamePlayer.JsonMailData[index].ContainsKey("type"))
        {
            int type = (int)GameMgr.GamePlayer.JsonMailData[index]["type"];
            // Types 2, 3 and 4 replace the icon with a sprite from TalsaRiaMgr.MainAltas; types 1,
            // 5, 6 and any other value keep the prefab's icon.
            switch (type)
            {
                case 1:
                    break;
                case 2:
                    uimailIcon.atlas = TalsaRiaMgr.MainAltas;
                    uimailIcon.spriteName = "mail_pvp";
                    break;
                case 3:
                    uimailIcon.atlas = TalsaRiaMgr.MainAltas;
                    uimailIcon.spriteName = "mail_gh";
                    break;
                case 4:
                    uimailIcon.atlas = TalsaRiaMgr.MainAltas;
                    uimailIcon.spriteName = "qiangd_dan";
                    uimailIcon.MakePixelPerfect();
                    // Type 4 is sized to the sprite's own pixels and then doubled in scale.
                    uimailIcon.transform.localScale = new Vector3(2, 2, 2);
                    break;
                case 5:
                    break;
                case 6:
                    break;
            }
        }
        // The read state tints the row and is passed to the reward popup, which uses it to pick
        // its status text.
        if ((int)(GameMgr.GamePlayer.JsonMailData[index]["isread"]) == 1)
        {
            mailbackgrond.color = isreadcolor;
            isreadstate = true;
        }
        else
        {
            isreadstate = false;
        }
    }

    void createmailinformation()
    {
        JsonData jsdinfo = GameMgr.GamePlayer.JsonMailData[currentid]["rewardid"];
        string path;
        // A non-null rewardid means a reward mail, so the same check picks both the prefab path
        // and the init call below.
        if (jsdinfo != null)
        {
            path = "UIs/task/mail/MailInfo";
        }
        else
        {
            path = "UIs/task/mail/MailInfoText";
        }
        GameObject mail = (GameObject)(Instantiate(Resources.Load(path)));
        // The popup is parented under "UI Root" and given local scale one, so it shows at UI
        // scale.
        mail.transform.parent = GameObject.Find("UI Root").transform;
        mail.transform.localPosition = Vector3.one;
        mail.transform.localScale = Vector3.one;
        if (jsdinfo != null)
        {
            mail.GetComponent<TalsaRiaSingalInforScript>().init(currentid, isreadstate);
        }
        else
        {
            mail.GetComponent<TalsaRiaSingalInforTextScript>().initmailinfor(currentid);
        }
    }
}

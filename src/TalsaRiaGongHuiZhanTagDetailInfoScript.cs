/*
 * Shows one entry of a guild-war list: a numbered name and level, plus the blood, attack and
 * defence bonuses read from the JSON array `info` at `index`. `Create` stores the list, the
 * selected index and the support (`guwuData`) counts after the window is built. `OnEnable` and
 * `Start` both run `ReshInfo` and the two button checks. Which buttons show depends on the guild
 * fight state and on whether the entry's uid is the current player. The encourage button opens a
 * child panel that is tracked so it can be removed on refresh or destroy. The view button asks the
 * server for that player's data and opens a formation viewer.
 */
using UnityEngine;
using LitJson;

public class TalsaRiaGongHuiZhanTagDetailInfoScript : MonoBehaviour {
	public UIButton leftBtn;             
    public UIButton rightBtn;            
    public UIButton guwuBtn;             
    public UIButton chakanZhangXingBtn;  
    public UIButton mondifyBtn;
    public UILabel gname;
    public UILabel attack;
    public UILabel def;
    public UILabel Hp;
    JsonData info;
    JsonData guwuData;
    /// <summary>
    /// Starts as `DataMgr.invalidValue`; `ReshInfo` maps that value to 0, so the first entry is
    /// shown by default.
    /// </summary>
    int index = DataMgr.invalidValue;

    /// <summary>
    /// Holds the encourage panel opened by `OnClickGuWuBtn`, so `ReshInfo` and `OnDestroy` can
    /// remove it.
    /// </summary>
    GameObject childPanel;
    void DestoryChildPanel()
    {
        if (childPanel != null)
        {
            GameObject.Destroy(childPanel);
            childPanel = null;
        }
    }
    void OnDestroy()
    {
        DestoryChildPanel();
    }

    /// <summary>
    /// The fields are assigned only after `CreateWindow` returns. If `OnEnable` runs before that,
    /// `ReshInfo` returns early on a null `info`, and `Start` refreshes again once the data is
    /// present.
    /// </summary>
    public static TalsaRiaGongHuiZhanTagDetailInfoScript Create(JsonData showinfo, int index, JsonData guwuData)
    {
        TalsaRiaGongHuiZhanTagDetailInfoScript s = TalsaRiaMgr.CreateWindow<TalsaRiaGongHuiZhanTagDetailInfoScript>("UIs/gonghui/gongHuiBattle/GongHuiZhanTagDetailInfo");
        s.info = showinfo;
        s.index = index;
        s.guwuData = guwuData;
        return s;
    }


    void OnEnable()
    {
        CheckShowTiaoZhengBtn();
        CheckGuWuBtnState();
        ReshInfo(index, guwuData);
    }

    /// <summary>
    /// Returns with nothing changed when either `info` or `guwuData` is null. For example, `sel` =
    /// 2 shows entry 2, and its label reads position 3 because of `index + 1`.
    /// </summary>
    public void ReshInfo(int sel,JsonData guwuData)
    {
        if (info == null || guwuData == null)
            return;

        if (sel == DataMgr.invalidValue)
            sel = 0;

        // Removes any encourage panel opened for the previously shown entry before the labels
        // switch.
        DestoryChildPanel();

        this.guwuData = guwuData;

        index = sel;

        CheckShowTiaoZhengBtn();
        CheckGuWuBtnState();

        gname.text = string.Format(DataMgr.GetString(-2180), index + 1, (string)info[index]["name"],info[index]["lv"]);
        Hp.text = ((int)info[index]["addblood"]).ToString();
        attack.text = ((int)info[index]["addattack"]).ToString();
        def.text = ((int)info[index]["adddef"]).ToString();;
    }

    /// <summary>
    /// Returns true as soon as either count equals its limit exactly. It reads `guwuData` directly,
    /// so callers must have a non-null `guwuData`.
    /// </summary>
    bool CheckGoWuCountMax()
    {
        int ownSupport = (int)guwuData["ownsupport"];
        int beSupport = (int)guwuData["otherbesupport"];

        if (beSupport == DataMgr.GetGuildWarGuWuCount() || ownSupport == DataMgr.GetGuildWarBeiGuWuMaxCount(GuildManager.GetInstance().guildLv))
        {
            return true;
        }
        return false;
    }

    void CheckGuWuBtnState()
    {
        if (guwuData== null)
            return;
        // A black tint only marks the limit; the button stays clickable, and a click then shows a
        // message instead of opening the panel.
        if (CheckGoWuCountMax())
        {
            Helper.SetButtonBackGropuImageColor(guwuBtn, Color.black);
        }
        else
        {
            Helper.SetButtonBackGropuImageColor(guwuBtn,Color.white);
        }
    }

    void CheckShowTiaoZhengBtn()
    {
        if (info == null)
            return;

        // There are three cases. During battle, only the view button shows. On the player's own
        // entry, only the modify button shows. On anyone else's entry, both encourage and view
        // show.
        if (GuildManager.GetInstance().guildfightstate == GuildManager.guildfightstateEnum.battle)
        {
            mondifyBtn.gameObject.SetActive(false);
            guwuBtn.gameObject.SetActive(false);
            chakanZhangXingBtn.gameObject.SetActive(true);
        }
        else if (GameMgr.GamePlayer.UID == (int)info[index]["uid"])
        {
            guwuBtn.gameObject.SetActive(false);
            chakanZhangXingBtn.gameObject.SetActive(false);
            mondifyBtn.gameObject.SetActive(true);
        }
        else
        {
            guwuBtn.gameObject.SetActive(true);
            chakanZhangXingBtn.gameObject.SetActive(true);
            mondifyBtn.gameObject.SetActive(false);
        }
    }
    void Start()
    {
        EventDelegate.Add(leftBtn.onClick, OnClickLeftBtn);
		EventDelegate.Add(rightBtn.onClick, OnClickRightBtn);
        EventDelegate.Add(guwuBtn.onClick, OnClickGuWuBtn);
        EventDelegate.Add(chakanZhangXingBtn.onClick, OnClickChakanZhangXingBtn);
        EventDelegate.Add(mondifyBtn.onClick, OnClickModifyBtn);
        ReshInfo(index, guwuData);
        CheckShowTiaoZhengBtn();
        CheckGuWuBtnState();
	}

    /// <summary>
    /// Opens the formation editor in defend mode and hands it this window's object as `m_arenaObj`.
    /// </summary>
    void OnClickModifyBtn()
    {
        UiFormation.s_entryScene = UiFormation.entryScene.GongHuiZhanBuZhen_Defend;
        GameObject obj = UiFormation.Create();
        UiFormation uiformation = obj.GetComponent<UiFormation>();
        uiformation.m_arenaObj = this.gameObject;
    }
    void OnClickLeftBtn()
    {
        
    }
    void OnClickRightBtn()
    {
        
    }
    void OnClickGuWuBtn()
    {

        if (CheckGoWuCountMax())
        {
            Dialog.ShowBox(DataMgr.GetString(-2205));
            return;
        }

        // Passes the selected entry and the current support counts to the encourage panel.
        childPanel = TalsaRiaEncourageFightPanelScript.Create(gameObject, info[index],guwuData).gameObject;
    }

    void OnClickChakanZhangXingBtn()
    {
        Player player = null;
        JsonData dta = new JsonData();
        dta["uid"] = GameMgr.GamePlayer.UID;
        dta["otheruid"] = (int)info[index]["uid"];
        dta["type"] = 5;
        // The callback reads `index` when the response arrives, so the title uses whatever entry
        // is selected at that moment.
        Message.SendAsyn("showplayerinfor", dta, (JsonData jsd) =>
        {
            int error = (int)jsd["error"];
            if (error == 0)
            {
                player = new Player();
                player.InitPlayerData(jsd);
                player.NAME = string.Format(DataMgr.GetString(-2180), index + 1, (string)info[index]["name"],info[index]["lv"]);
                TalsaRiaSeeFormationScriopt.CreateGongHuiZhanChaKan(player);
            }
            else
            {
                Dialog.ShowBox(DataMgr.GetString(error));
            }
        });
    }
}

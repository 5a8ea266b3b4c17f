/*
 * Shows the attack record for one entry of `refListData`: who attacked it and with what score,
 * whom it attacked, and its rewards. It also offers attack and view actions. `ReqTagInfo` fetches
 * the record and `RefreshInfo` writes it into the labels, sets the attack button's state and
 * copies team totals into the shared `allInfo`. `RefreshInfo` then calls the scene's
 * `RefreshTopUi`. `Start` hides the window with alpha 0 and placeholder text until the first
 * response arrives. `selectIndex` is shared by the request path and every click handler, so it
 * always names the entry being acted on.
 */
using UnityEngine;
using LitJson;
public class TalsaRiaGongHuiZhanTagInfoScript : MonoBehaviour {
    public UIButton leftBtn;
    public UIButton rightBtn;
    public UIButton attackBtn;
    public UIButton chakanBtn;

    public UILabel tagName;
    public UILabel memberName;
    public UILabel countStr;
    public UILabel fenshu;
    public UILabel coinStr;
    public UILabel powerStr;
    public UILabel dkpStr;

    public UILabel fristSorce;
    public UILabel secondSorce;
    public UILabel fristTagStr;
    public UILabel secondTagStr;
    public UILabel noAttackStr;
    /// <summary>
    /// `refListData` is an array of entries, each read for `uid`, `name` and `lv`. `allInfo` is a
    /// shared object that `RefreshInfo` writes into and `SelfInAttackList` reads from.
    /// </summary>
    JsonData refListData;
    JsonData allInfo;
    int selectIndex;

    /// <summary>
    /// Sets `selectIndex` after the window is created; the other overload leaves it at its default
    /// of 0.
    /// </summary>
    public static TalsaRiaGongHuiZhanTagInfoScript Create(JsonData array,int uid,JsonData allInfo, int selectId)
    {
        TalsaRiaGongHuiZhanTagInfoScript s = Create(array, uid, allInfo);
        s.selectIndex = selectId;
        return s;
    }

    public static TalsaRiaGongHuiZhanTagInfoScript Create(JsonData array, int uid, JsonData allInfo)
    {
        TalsaRiaGongHuiZhanTagInfoScript tagInfoScript = TalsaRiaMgr.CreateWindow<TalsaRiaGongHuiZhanTagInfoScript>("UIs/gonghui/gongHuiBattle/GongHuiZhanTagInfo");
        tagInfoScript.refListData = array;
        tagInfoScript.allInfo = allInfo;
        return tagInfoScript;
    }

    //向服务器请求特定Tag_和SubTag_的详细信息并重新刷新页面
    public void ReqInfoAndReshInfo(int index)
    {
        ReqTagInfo(index, (JsonData data) =>
        {

            RefreshInfo(index, data);
        });
    }

    //向服务器请求特定Tag_和SubTag_的详细信息
    private delegate void ReturnFunc(JsonData data);
    /// <summary>
    /// Sets `selectIndex` before the request is sent, so the button handlers target the new entry
    /// even while the response is pending. An invalid index falls back to 0.
    /// </summary>
    private void ReqTagInfo(int index, ReturnFunc func)
    {
        if (index == DataMgr.invalidValue)
            index = 0;
        selectIndex = index;

        JsonData json = Helper.GetNewJsonWithPlayerId();
        json["otheruid"] = (int)refListData[selectIndex]["uid"];

        // The small-battle record is requested only when small-battle mode is on and the small
        // fight is in its battle phase; every other case uses the guild fight record.
        if (GameMgr.isSmallBattle && GuildManager.GetInstance().smallFightState == GuildManager.SmallFightStateEnum.battle)
        {
            Message.Send("smallfightrecord", json, (JsonData json1) =>
            {
                if (func != null)
                {
                    func(json1);
                }
            });
        }
        else {
            Message.Send("guildfightrecord", json, (JsonData json1) =>
            {
                if (func != null)
                {
                    func(json1);
                }
            });
        }
    }

    void OnClickLeftBtn()
    {
    }
    void OnClickRightBtn()
    {
    }
    /// <summary>
    /// Outside the battle phase, only a message is shown. Otherwise the target player's data is
    /// fetched, turned into an enemy `Player`, and the formation screen opens in guild-war mode
    /// with that enemy.
    /// </summary>
    void OnClickAttackBtn()
    {
        //检查当前状态是否允许挑战
        if (GuildManager.GetInstance().guildfightstate != GuildManager.guildfightstateEnum.battle)
        {
            Dialog.ShowBox(DataMgr.GetString(-2192));
            return;
        }

        Player player = null;
        JsonData dta = new JsonData();
        dta["uid"] = GameMgr.GamePlayer.UID;
        dta["otheruid"] = (int)refListData[selectIndex]["uid"];
        dta["type"] = 5;
        Message.SendAsyn("showplayerinfor", dta, (JsonData jsd) =>
        {
            int error = (int)jsd["error"];
            if (error == 0)
            {
                player = new Player();
                player.InitPlayerData(jsd);
                player.NAME = string.Format(DataMgr.GetString(-2180), selectIndex + 1, (string)refListData[selectIndex]["name"],refListData[selectIndex]["lv"]);
                GameMgr.gameData.levelId = 10003;
                UiFormation.s_entryScene = UiFormation.entryScene.GongHuiZhan;
                GameObject obj = UiFormation.Create();
                UiFormation uiformation = obj.GetComponent<UiFormation>();
                uiformation.m_arenaObj = this.gameObject;
                uiformation.m_enemyPlayer = player;
            }
            else {
                Dialog.ShowBox(DataMgr.GetString(error));
            }
        });


    }
    /// <summary>
    /// When the viewer raises its attack event, the viewer is destroyed first and then the same
    /// attack path runs, so the battle-phase check still applies.
    /// </summary>
    void OnClickChakanBtn()
    {
        Player player = null;
        JsonData dta = new JsonData();
        dta["uid"] = GameMgr.GamePlayer.UID;
        dta["otheruid"] = (int)refListData[selectIndex]["uid"];
        dta["type"] = 5;
        Message.SendAsyn("showplayerinfor", dta, (JsonData jsd) =>
        {
            int error = (int)jsd["error"];
            if (error == 0)
            {
                player = new Player();
                player.InitPlayerData(jsd);
                player.NAME = string.Format(DataMgr.GetString(-2180), selectIndex + 1, (string)refListData[selectIndex]["name"],refListData[selectIndex]["lv"]);

                TalsaRiaSeeFormationScriopt obj = TalsaRiaSeeFormationScriopt.CreateGongHuiZhanChaKan(player);
                obj.TouchAttackBtnEvent += (TalsaRiaSeeFormationScriopt obj1) =>
                {
                    GameObject.Destroy(obj1.gameObject);
                    OnClickAttackBtn();
                };
            }
            else
            {
                Dialog.ShowBox(DataMgr.GetString(error));
            }
        });

    }

    /// <summary>
    /// Returns null for any index outside 0 to `Count` − 1.
    /// </summary>
    JsonData GetDataByIndex(int index)
    {
        if (index >= refListData.Count || index < 0)
        {
            return null;
        }
        return refListData[index];
    }

    /// <summary>
    /// Returns the matching position wrapped in a `JsonData`, not the entry itself. For example, a
    /// uid found at position 3 gives `JsonData(3)`; no match gives null.
    /// </summary>
    JsonData GetDataByUID(int UID)
    {
        for (int i = 0; i < refListData.Count; i++)
        {
            if ((int)refListData[i]["uid"] == UID)
            {
                return new JsonData(i);
            }
        }
        return null;
    }

    /// <summary>
    /// Skips the request while `refListData` is still unset; otherwise it re-requests the record
    /// every time the window is enabled again.
    /// </summary>
    void OnEnable()
    {
        if (refListData == null)
            return;
        ReqInfoAndReshInfo(selectIndex);
    }

    /// <summary>
    /// Placeholders and alpha 0 hide the window until the first RefreshInfo sets alpha back to 1.
    /// Loads the entry at selectIndex.
    /// </summary>
    void Start()
    {
        EventDelegate.Add(leftBtn.onClick, OnClickLeftBtn);
        EventDelegate.Add(rightBtn.onClick, OnClickRightBtn);
        EventDelegate.Add(attackBtn.onClick, OnClickAttackBtn);
        EventDelegate.Add(chakanBtn.onClick, OnClickChakanBtn);
        memberName.transform.parent.gameObject.SetActive(false);
        noAttackStr.gameObject.SetActive(true);
        fristTagStr.text = DataMgr.GetString(-2177);
        secondTagStr.text = DataMgr.GetString(-2177);
        gameObject.GetComponent<UIPanel>().alpha = 0;
       
        ReqInfoAndReshInfo(selectIndex);

        // `RefreshInfo` sets the tint again by its own conditions when the response arrives.
        if (GuildManager.GetInstance().guildfightstate != GuildManager.guildfightstateEnum.battle)
        {
            Helper.SetButtonBackGropuImageColor(attackBtn, Color.black);
        }
        
    }

    /// <summary>
    /// Searches `allInfo["ownfightmember"]` for the current player's UID.
    /// </summary>
    bool SelfInAttackList()
    {
        JsonData list = allInfo["ownfightmember"];

        for (int i = 0; i < list.Count; ++i)
        {
            int uid = (int)list[i]["uid"];
            if(uid == GameMgr.GamePlayer.UID)
            {
                return true;
            }
        }
        return false;
    }

    private void RefreshInfo(int index, JsonData info)
    {
        if (info == null)
            return;
        if (index == DataMgr.invalidValue)
            index = 0;

        selectIndex = index;

        tagName.text = string.Format(DataMgr.GetString(-2180), index + 1, (string)refListData[index]["name"], refListData[selectIndex]["lv"]);

        // Two attacks are treated as the maximum. For example, `haveattacktimes` 0 stores 2 in
        // `ownfightstate`, and 2 stores 0.
        int attackTimes = (int)info["haveattacktimes"];

        GuildManager.GetInstance().ownfightstate = 2 - attackTimes;

        bool isattact = (int)info["isattack"] == 1;
        // The button is disabled when the entry is already marked attacked, when two attacks are
        // used, or when the scene says the player is not in the attack list. Turning off the
        // collider is what actually stops clicks.
        if (isattact ||
            attackTimes == 2 ||
            !TalsaRiaGongHuiZhanScenceScript.SelfInAttackList())
        {
            Helper.SetButtonBackGropuImageColor(attackBtn, Color.black);
            attackBtn.GetComponent<BoxCollider>().enabled = false;
        }
        else
        {
            Helper.SetButtonBackGropuImageColor(attackBtn, Color.white);
            attackBtn.GetComponent<BoxCollider>().enabled = true;
        }


        // An empty attacker name shows the placeholder and hides that score row; otherwise the
        // name is wrapped in the attacker format string.
        fristSorce.text = ((int)info["otherattackscore1"]).ToString();
        fristTagStr.text = (string)info["otherattackname1"];
        if (fristTagStr.text == string.Empty)
        {
            fristTagStr.text = DataMgr.GetString(-2177);
            fristSorce.transform.parent.gameObject.SetActive(false);
        }
        else
        {
            fristSorce.transform.parent.gameObject.SetActive(true);
            fristTagStr.text = string.Format(DataMgr.GetString(-2178), fristTagStr.text);
        }
        secondSorce.text = ((int)info["otherattackscore2"]).ToString();
        secondTagStr.text = (string)info["otherattackname2"];
        if (secondTagStr.text == string.Empty)
        {
            secondTagStr.text = DataMgr.GetString(-2177);
            secondSorce.transform.parent.gameObject.SetActive(false);
        }
        else
        {
            secondTagStr.text = string.Format(DataMgr.GetString(-2178), secondTagStr.text);
            secondSorce.transform.parent.gameObject.SetActive(true);
        }

        // An empty name hides the member row and shows `noAttackStr`; otherwise the name and
        // `otherbeattackscore` are shown.
        string attackMemberName = (string)info["otherbeattackname"];
        if (attackMemberName == string.Empty)
        {
            memberName.transform.parent.gameObject.SetActive(false);
            noAttackStr.gameObject.SetActive(true);
        }
        else
        {
            noAttackStr.gameObject.SetActive(false);

            memberName.transform.parent.gameObject.SetActive(true);
            memberName.text = attackMemberName;
            fenshu.text = ((int)info["otherbeattackscore"]).ToString();
        }
        JsonData reward = info["rewardid"];
        coinStr.text = ((int)reward["gamecoin"]).ToString();
        powerStr.text = ((int)reward["addexp"]).ToString();
        dkpStr.text = ((int)reward["guildcoin"]).ToString();

        // The team totals are written into `allInfo` before `RefreshTopUi` runs.
        allInfo["ownattacktimes"] = (int)info["ownattacktimes"];
        allInfo["ownscore"] = (int)info["ownscore"];
        allInfo["enemyattacktimes"] = (int)info["enemyattacktimes"];
        allInfo["enemyscore"] = (int)info["enemyscore"];
        // Makes the window visible again after `Start` set its alpha to 0.
        gameObject.GetComponent<UIPanel>().alpha = 1;
        TalsaRiaGongHuiZhanScenceScript.RefreshTopUi();
    }
}

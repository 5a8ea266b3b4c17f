/*
 * Drives one row of a ranking list. One of several setter methods fills the row's labels and
 * sprites, usually from a server JSON row and for guild small battles from a member record. The
 * setter also stores the list type, rank, uid, index and sometimes the zone. Start then reads
 * those stored values to pick the medal sprite and background colour and to highlight the local
 * player's own row, so the setter has to run before Start. Clicking the row goes through
 * onBtnClick, which, depending on the type, does nothing, raises TouchEvent, or sends a server
 * request and opens the other player's formation view.
 */
using System;
using UnityEngine;
using LitJson;

public class TalsaRiaArenaRankCell : MonoBehaviour
{
    #region UI Data
    public UILabel level;
    public UILabel battleTitleStr;
    public UILabel peopleNum;
    public UILabel charName;
    public UILabel grade;
    public UILabel rankString;

    public UISprite charIcon;
    public UISprite title;
    public UISprite gradeImage;
    public UISprite backGroupImage;
    public UISprite starIcon;
    public UILabel infoAssistLabel;
    public UILabel infoAssistLabelGuildSmallBattle;
    public UILabel battleTitleStr2;
    public UILabel battleTitleStr2Num;
    public Color m_firstColor;
    public Color m_secondColor;
    public Color m_thirdColor;
    public Color m_lastColor;

    [HideInInspector]
    public int index = DataMgr.invalidValue;
    private int rank;
    /// <summary>
    /// Only SetTianTiPvp sets this. Start compares it with the local player's zone, and the
    /// findpvpplayer request sends it as otherzone.
    /// </summary>
    private int zoneId = DataMgr.invalidValue;
    private int iconId;
    [HideInInspector]
    public int uid;
    private int peoplenum;
    /// <summary>
    /// Only SetTianTiPvp sets this, from "atk". onBtnClick copies it into the viewed player and the
    /// fighting label.
    /// </summary>
    int fightValue = DataMgr.invalidValue;
    
    #endregion

    /// <summary>
    /// List kind written by the last setter called. Start and onBtnClick branch on it.
    /// </summary>
    private TalsaRiaArenaRankDialog.type type;
    /// <summary>
    /// Display state of a small-battle member, read from info.showState.
    /// </summary>
    public enum smallBattleState
    {
        nor = 0,
        win = 1,
        lost = 2,
    }
    /// <summary>
    /// Raised only for ghxiaobattle rows when clicked, with this cell as the argument.
    /// </summary>
    public event Action<TalsaRiaArenaRankCell> TouchEvent;

    /// <summary>
    /// Fills a guild small-battle row. The enemy flag decides whether the icon can show and whether
    /// win/lost text replaces the attack count.
    /// </summary>
    public void SetGHXiaoBattleCellInfo(ShowGhXiaoBattleMemberInfo info, int sindex, bool enemy)
    {
        uid = info.uid;
        level.text = info.Lv.ToString();
        charName.text = info.name;
        index = sindex;

        if (enemy)
        {
            // For enemies, the icon is visible only when info.allDead is true.
            charIcon.gameObject.SetActive(info.allDead);
        }
        else
        {
            charIcon.gameObject.SetActive(false);
        }

        // The nor state always shows the attack count. Win and lost show string 5473 or 5474 only
        // on the own side; enemy rows keep the attack count.
        switch (info.showState)
        {
            case smallBattleState.nor:
                infoAssistLabelGuildSmallBattle.gameObject.SetActive(false);
                grade.transform.parent.gameObject.SetActive(true);
                grade.text = info.attackNum.ToString();
                break;
            case smallBattleState.win:
                if (!enemy)
                {
                    grade.transform.parent.gameObject.SetActive(false);
                    infoAssistLabelGuildSmallBattle.gameObject.SetActive(true);
                    infoAssistLabelGuildSmallBattle.text = DataMgr.GetString(5473);    
                }
                else
                {
                    infoAssistLabelGuildSmallBattle.gameObject.SetActive(false);
                    grade.transform.parent.gameObject.SetActive(true);
                    grade.text = info.attackNum.ToString();
                }
                break;
            case smallBattleState.lost:
                infoAssistLabelGuildSmallBattle.gameObject.SetActive(true);
                grade.transform.parent.gameObject.SetActive(false);
                if (!enemy)
                {
                    infoAssistLabelGuildSmallBattle.gameObject.SetActive(true);
                    grade.transform.parent.gameObject.SetActive(false);
                    infoAssistLabelGuildSmallBattle.text = DataMgr.GetString(5474);
                }
                else
                {
                    infoAssistLabelGuildSmallBattle.gameObject.SetActive(false);
                    grade.transform.parent.gameObject.SetActive(true);
                    grade.text = info.attackNum.ToString();
                }
                break;
            default:
                break;
        }

        // Start returns early for this type, so the colours set below are not overwritten by rank
        // colouring.
        type = TalsaRiaArenaRankDialog.type.ghxiaobattle;

        // Own uid gets m_lastColor and others get m_firstColor, but enemy rows are overridden to
        // m_secondColor even when the uid matches.
        if (uid == GameMgr.GamePlayer.UID)
        {
            backGroupImage.color = m_lastColor;
        }
        else
        {
            backGroupImage.color = m_firstColor;
        }
        if (enemy)
        {
            backGroupImage.color = m_secondColor;
        }
    }

    /// <summary>
    /// Fills a guild row. If info is null it logs and returns, leaving type and all fields
    /// unchanged.
    /// </summary>
    public void setGuildInfo(JsonData info,int index)
    {
        if (info == null)
        {
            Debug.LogError("TalsaRiaArenaRankCell JsonData = null");
            return;
        }

        this.index = index;

        Log.d(info["guildname"].ToString());

        charName.text = info["guildname"].ToString();
        level.text = info["lv"].ToString();
        grade.text = info["score"].ToString();
        // The cast requires "icon" to be a JSON integer. "rank" and "guildid" go through ToString
        // and int.Parse, so either a number or a numeric string works there.
        charIcon.spriteName = ((int)info["icon"]).ToString();
        rank = int.Parse(info["rank"].ToString());
        uid = int.Parse(info["guildid"].ToString());
        battleTitleStr.text = DataMgr.GetString(5236);
        // String 5235 is used as a format pattern filled with the guild's headcount.
        peopleNum.text = string.Format(DataMgr.GetString(5235), (int)info["guildpeople"]);

        type = TalsaRiaArenaRankDialog.type.guild;
    }

    /// <summary>
    /// Fills a personal arena row. The "attack" value placed in grade is later parsed back by
    /// ReqTagPlayerInfo.
    /// </summary>
    public void setInfo(JsonData info,int index)
    {

        if (info == null)
        {
            Debug.LogError("TalsaRiaArenaRankCell JsonData = null");
            return;
        }

        this.index = index;

        Debug.Log(info["name"].ToString());

        charName.text = info["name"].ToString();
        level.text = info["lv"].ToString();
        grade.text = info["attack"].ToString();
        title.spriteName = info["title"].ToString();
        charIcon.spriteName = info["headid"].ToString();
        rank = int.Parse(info["rank"].ToString());
        uid = int.Parse(info["uid"].ToString());
        type = TalsaRiaArenaRankDialog.type.personal;
    }

    /// <summary>
    /// When jinbang is true, fills a TianTi row. When false, it only hides the name group and shows
    /// infoAssistLabel, so rank and uid keep their defaults. With rank 0, Start hides the medal and
    /// shows "0" in rankString.
    /// </summary>
    public void SetTianTiPvp(JsonData info,bool jinbang)
    {
        if (jinbang)
        {
            if(infoAssistLabel != null)
            {
                infoAssistLabel.gameObject.SetActive(false);
            }
            
            battleTitleStr2Num.text = ((int)info["vip"]).ToString();
            zoneId = (int)info["zone"];
            // Uses the server's zone name when present; otherwise formats string 5585 with the
            // zone id.
            if(info.ContainsKey("zonename"))
            {
                battleTitleStr2.text = (string)info["zonename"];
            }
            else
            {
                battleTitleStr2.text = String.Format(DataMgr.GetString(5585), zoneId);
            }
            peopleNum.text = ((int)info["allpvpscore"]).ToString();
            rank = int.Parse(info["rank"].ToString());
            charName.text = info["name"].ToString();
            charIcon.spriteName = ((int)info["headid"]).ToString();
            level.text = ((int)info["lv"]).ToString();
            uid = (int)info["uid"];
            fightValue = (int)info["atk"];
            // Index takes the rank, so ChangeCellColor's "index > 3" test depends on rank for
            // these rows.
            index = rank;
        }
        else
        {
            if (infoAssistLabel != null)
            {
                infoAssistLabel.gameObject.SetActive(true);
            } 
            charName.transform.parent.gameObject.SetActive(false);
        }
        type = TalsaRiaArenaRankDialog.type.tianTiPvp;
    }

    /// <summary>
    /// Fills a star-ranking row with the star count in grade and hides peopleNum. Start shows
    /// starIcon only for this type.
    /// </summary>
    public void setJYStarInfo(JsonData info, int index)
    {
        if (info == null)
        {
            Debug.LogError("TalsaRiaArenaRankCell JsonData = null");
            return;
        }
        battleTitleStr.text = DataMgr.GetString(5438);
        this.index = index;

        Debug.Log(info["name"].ToString());

        charName.text = info["name"].ToString();
        level.text = info["lv"].ToString();
        grade.text = info["star"].ToString();
        charIcon.spriteName = info["headid"].ToString();
        rank = int.Parse(info["rank"].ToString());
        uid = int.Parse(info["uid"].ToString());
        peopleNum.gameObject.SetActive(false);
        type = TalsaRiaArenaRankDialog.type.jyStar;
    }

    /// <summary>
    /// Fills a combat-power row from "atk" and hides the title and peopleNum. Start shows
    /// infoAssistLabel only for this type.
    /// </summary>
    public void setZDLInfo(JsonData info, int index)
    {
        if (info == null)
        {
            Debug.LogError("TalsaRiaArenaRankCell JsonData = null");
            return;
        }
        battleTitleStr.text = DataMgr.GetString(5439);
        this.index = index;

        Debug.Log(info["name"].ToString());

        charName.text = info["name"].ToString();
        level.text = info["lv"].ToString();
        grade.text = info["atk"].ToString();
        title.gameObject.SetActive(false);
        charIcon.spriteName = info["headid"].ToString();
        rank = int.Parse(info["rank"].ToString());
        uid = int.Parse(info["uid"].ToString());
        peopleNum.gameObject.SetActive(false);
        type = TalsaRiaArenaRankDialog.type.zdl;
    }

    /// <summary>
    /// Fills a row with win count in grade and "hp" in the second value label, each under its own
    /// caption string.
    /// </summary>
    public void setBMPKInfo(JsonData info, int index)
    {
        if (info == null)
        {
            Debug.LogError("TalsaRiaArenaRankCell JsonData = null");
            return;
        }
        battleTitleStr.text = DataMgr.GetString(5441);
        battleTitleStr2.text = DataMgr.GetString(5442);
        this.index = index;

        Debug.Log(info["name"].ToString());

        charName.text = info["name"].ToString();
        level.text = info["lv"].ToString();
        grade.text = info["wintimes"].ToString();
        battleTitleStr2Num.text = info["hp"].ToString();

        title.gameObject.SetActive(false);
        charIcon.spriteName = info["headid"].ToString();
        rank = int.Parse(info["rank"].ToString());
        uid = int.Parse(info["uid"].ToString());
        type = TalsaRiaArenaRankDialog.type.bmpk;
    }

    /// <summary>
    /// Disabling the collider stops the row from receiving touches.
    /// </summary>
    public void CloseBox()
    {
        BoxCollider box = GetComponent<BoxCollider>();
        box.enabled = false;
    }

    /// <summary>
    /// Stops only the press-scale effect. The UIButton click handler stays registered.
    /// </summary>
    public void CloseTouch()
    {
        UIButtonScale button = GetComponent<UIButtonScale>();
        button.enabled = false;
    }

	void Start () 
	{
        if (starIcon != null)
        {
            starIcon.gameObject.SetActive(type == TalsaRiaArenaRankDialog.type.jyStar);
        }
	    // TianTi rows are skipped because SetTianTiPvp already decided infoAssistLabel's
	    // visibility.
	    if(infoAssistLabel != null && type != TalsaRiaArenaRankDialog.type.tianTiPvp)
	    {
	        infoAssistLabel.gameObject.SetActive(type == TalsaRiaArenaRankDialog.type.zdl);
	    }

        // Requires a UIButton on the same object.
        EventDelegate.Add(gameObject.GetComponent<UIButton>().onClick, onBtnClick);

        // Small-battle rows keep the colours from their setter and get no rank badge.
        if (type == TalsaRiaArenaRankDialog.type.ghxiaobattle)
            return;

        // Ranks 1–3 get a medal sprite and matching colour. Rank 0 or below falls to the default
        // case, where rankString shows the number and stays visible. For example, rank 2 gives
        // "no2", m_secondColor and a hidden rankString. Rank 7 goes to the else branch, which
        // hides the medal and writes "7".
        if (rank <= 3)
        {
            switch (rank)
            {
                case 1:
                    gradeImage.spriteName = "no1";
                    backGroupImage.color = m_firstColor;
                    break;
                case 2:
                    gradeImage.spriteName = "no2";
                    backGroupImage.color = m_secondColor;
                    break;
                case 3:
                    gradeImage.spriteName = "no3";
                    backGroupImage.color = m_thirdColor;
                    break;
                default:
                    gradeImage.gameObject.SetActive(false);
                    rankString.text = rank.ToString();
                    break;

            }

            rankString.gameObject.SetActive((rank <= 0));
        }
        else
        {
            gradeImage.gameObject.SetActive(false);
            rankString.text = rank.ToString();

        }
        // The own guild is highlighted only outside the top three (index > 3). The return keeps
        // the player-uid check below from comparing guild ids.
        if(type == TalsaRiaArenaRankDialog.type.guild)
        {
            if (GuildManager.GetInstance().guildId == uid && index > 3)
            {
                backGroupImage.color = m_lastColor;
            }
            return;
        }
       
        if(GameMgr.GamePlayer.UID == uid)
        {
            // TianTi rows also require the zone to match the local player's zone before
            // highlighting.
            if (type == TalsaRiaArenaRankDialog.type.tianTiPvp)
            {
                if(GameMgr.GamePlayer.ZoneId == zoneId)
                {
                    ChangeCellColor();
                }
            }
            else
            {
                ChangeCellColor();
            }
        }
    }

    /// <summary>
    /// Switches to m_lastColor when the row is past index 3 or is not inside a UIGrid, so top-three
    /// grid rows keep their medal colour. The icon is always replaced with the local player's head
    /// id.
    /// </summary>
    void ChangeCellColor()
    {
        if (index > 3 || transform.parent.GetComponent<UIGrid>() == null)
        {
            backGroupImage.color = m_lastColor;
        }
        charIcon.spriteName = GameMgr.GamePlayer.HEADID.ToString(); 
    }

    /// <summary>
    /// Guild, star, combat-power and bmpk rows ignore clicks. Small-battle rows only raise
    /// TouchEvent.
    /// </summary>
    public void onBtnClick()
    {
        if (type == TalsaRiaArenaRankDialog.type.guild)
            return;
        if(type == TalsaRiaArenaRankDialog.type.ghxiaobattle)
        {
            if (TouchEvent != null)
            {
                TouchEvent(this);
            }
            return;
        }
        if (type == TalsaRiaArenaRankDialog.type.jyStar || type == TalsaRiaArenaRankDialog.type.zdl ||
            type == TalsaRiaArenaRankDialog.type.bmpk)
            return;

        //点天梯排行榜时调用天梯协议
        if(type == TalsaRiaArenaRankDialog.type.tianTiPvp)
        {
            // Sends the other player's uid and zone. On error 0 it builds a Player whose total
            // attack and last rank come from this row, then opens the view with the challenge
            // button hidden. Any other error code is shown as a string id.
            LitJson.JsonData jsd = Helper.GetNewJsonWithPlayerId();
            jsd["otheruid"] = uid;
            jsd["otherzone"] = zoneId;
            Message.Send("findpvpplayer", jsd, (LitJson.JsonData info) =>
            {
                int error = (int)info["error"];
                if (error == 0)
                {
                    Player p = new Player();
                    p.InitPlayerData(info);
                    p.TOTALATK = fightValue;
                    p.LASTRANK = rank;
                    TalsaRiaSeeFormationScriopt show = TalsaRiaSeeFormationScriopt.Create(p);
                    show.ChallengeBtn.gameObject.SetActive(false);
                    show.fighting.text = fightValue.ToString();
                }
                else
                {
                    Dialog.ShowBox(DataMgr.GetString(error));
                }
            });
        }
        else
        {
            // Remaining rows, such as personal ones, request details with type 1.
            ReqTagPlayerInfo(1);
        }
    }

    /// <summary>
    /// Sends the local uid, the row's uid and reqType. On success it builds the Player and opens
    /// the detail view; otherwise it shows the error code's string.
    /// </summary>
    private void ReqTagPlayerInfo(int reqType)
    {
        LitJson.JsonData jsdata = new LitJson.JsonData();
        jsdata["uid"] = GameMgr.GamePlayer.UID;
        jsdata["otheruid"] = uid;
        jsdata["type"] = reqType;
        Message.Send("showplayerinfor", jsdata,
        (LitJson.JsonData jsonData) =>
        {
            int error = (int)jsonData["error"];
            if (error == 0)
            {
                Player p = new Player();
                p.InitPlayerData(jsonData);
                // Total attack is parsed from grade's text, so grade must hold a plain integer
                // here or int.Parse throws.
                p.TOTALATK = int.Parse(grade.text);
                CreateOhterRankDetailInfo(p);
            }
            else
            {
                Dialog.ShowBox(DataMgr.GetString(error));
            }
            return;
        }
        );
    }
    /// <summary>
    /// Opens the formation view for p with the challenge button hidden.
    /// </summary>
    public void CreateOhterRankDetailInfo(Player p)
    {
        TalsaRiaSeeFormationScriopt show = TalsaRiaSeeFormationScriopt.Create(p);
        show.ChallengeBtn.gameObject.SetActive(false);
    }
}

/*
 * Runs the defeat screen after a fight. On Start it wires the buttons, reports the loss to the
 * server for raid and arena fights, and sets the title label according to GameMgr.s_fightType.
 * Ladder and boss fights only set a title and return early, so they skip the level-name lookup and
 * the squad-battle section. For a squad battle in the result state it fills score and reward
 * labels from rewardJson, which must be assigned before Start runs. Close either restarts the
 * squad-battle panel or unloads assets and reloads UiFormation.loadedLevelName, and the upgrade
 * buttons first set GameMgr.FightOpenUi for the scene that loads next.
 */
using UnityEngine;
using LitJson;

public class UIFightLost : MonoBehaviour
{
    /// <summary>
    /// Coin amount from the last successful OnFunction reply, which is added to the player's COIN
    /// rather than replacing it.
    /// </summary>
    int getcoin = 0;

    public UILabel uiFightName;
    public UIButton closed_lost;
    public GameObject bg;
    public GameObject scalebg;
    public UIButton UpDataFormation;
    public UIButton UpSkill;
    public UIButton UpEquip;

    public UILabel bifenStrLbl;
    public UILabel selfSorce;
    public UILabel tagSorce;
    public UILabel rewardCoin;
    public UILabel rewardGuildCoin;
    public UILabel smallBattleString;//小队战得分和局数

    [HideInInspector]
    public JsonData rewardJson;

    //天梯结算天梯结果.
    public static void SendTianTiPvpLost()
    {
        JsonData jsdmsg = Helper.GetNewJsonWithPlayerId();
        // A result of 0 reports a loss, the same as in the other two report methods.
        jsdmsg["result"] = (int)0;
        Message.SendAsyn("worldpkresult", jsdmsg, delegate(JsonData jsd)
        {
            int error = (int)jsd["error"];
            if (error != 0)
            {
                Dialog.ShowBox(DataMgr.GetString(error));
            }
            else
            {
                if ((int)GameMgr.EveryDayOpenUi != 0)
                {
                    GameMgr.IsHaveEveryDayActivity = true;
                }
            }
        });
        // This is set right after the request is queued, not in the callback, so it is set even
        // when the server replies with an error.
        GameMgr.ArenaRefresh = 1;
    }
    //发送中途退出游戏的时候给我的pvp对战数据
    public static void SendPvpLost()
    {
        // Unlike the ladder report, this message is built by hand from the player UID and the
        // opponent UID kept in s_fightEggPlayerUID.
        JsonData jsdmsg = new JsonData();
        jsdmsg["uid"] = (int)GameMgr.GamePlayer.UID;
        jsdmsg["otheruid"] = (int)GameMgr.s_fightEggPlayerUID;
        jsdmsg["result"] = (int)0;
        Message.SendAsyn("pvppkend", jsdmsg, delegate(JsonData jsd)
        {
            int error = (int)jsd["error"];
            if (error != 0)
            {
                Dialog.ShowBox(DataMgr.GetString(error));
            }
            else
            {
                if ((int)GameMgr.EveryDayOpenUi != 0)
                {
                    GameMgr.IsHaveEveryDayActivity = true;
                }
            }
        });
        GameMgr.ArenaRefresh = 1;
    }
    /// <summary>
    /// Raid loss report, which also sends s_fightEggId and, unlike the other two, sets neither
    /// ArenaRefresh nor the daily-activity flag.
    /// </summary>
    public static void SendEggLost()
    {
        JsonData jsdmsg = new JsonData();
        jsdmsg["uid"] = (int)GameMgr.GamePlayer.UID;
        jsdmsg["otheruid"] = (int)GameMgr.s_fightEggPlayerUID;
        jsdmsg["id"] = (int)GameMgr.s_fightEggId;
        jsdmsg["result"] = (int)0;
        Message.SendAsyn("looteggpk", jsdmsg, delegate(JsonData jsd)
        {
            int error = (int)jsd["error"];
            if (error != 0)
            {
                Dialog.ShowBox(DataMgr.GetString(error));
            }
        });
    }

    void Start()
    {
        EventDelegate.Add(closed_lost.onClick, Close);
        if (UpDataFormation != null)
        {
            EventDelegate.Add(UpDataFormation.onClick, FUpDataFormation);
        }
        if (UpSkill != null)
        {
            EventDelegate.Add(UpSkill.onClick, FUpSkill);
        }
        if (UpEquip != null)
        {
            EventDelegate.Add(UpEquip.onClick, FUpEquip);
        }
        // RAID and ARENA_PVP send their report and then fall through to the title lookup, while
        // TianTiPvp and BossFight only set a title and return.
        FightType fightType = GameMgr.s_fightType;
        if (fightType == FightType.RAID)
        {
            SendEggLost();
        }
        else if (fightType == FightType.ARENA_PVP)
        {
            // For arena the daily-activity flag is set here at once, and the SendPvpLost callback
            // may set it again when EveryDayOpenUi is non-zero.
            if (GameMgr.EveryDayOpenUi == OpenUI.Arena)
            {
                GameMgr.IsHaveEveryDayActivity = true;
            }
            SendPvpLost();
        }
        else if (fightType == FightType.TianTiPvp)
        {
            LadderPVPPanelScript.needRefHero = false;
            if (uiFightName != null)
            {
                uiFightName.text = DataMgr.GetString(5587);
            }
            return;
        }
        else if (fightType == FightType.BossFight)
        {
            if (uiFightName != null)
            {
                uiFightName.text = DataMgr.GetString(5780);
            }
            return;
        }

        // Tower fights take their name from the guild-level table, and a null name falls back to
        // string -6.
        if (GameMgr.s_fightType == FightType.QianCengTa)
        {
            GhlevelData ghlevel = DataMgr.GetGHLevel(GameMgr.gameData.levelId);
            uiFightName.text = ghlevel.name ?? DataMgr.GetString(-6);
        }
        else
        {
            // If the level cannot be found, the title falls back to string -6, and a missing label
            // or level is only logged.
            LevelData chaper = DataMgr.GetLevel(GameMgr.gameData.levelId);
            if (uiFightName != null && chaper != null)
            {
                uiFightName.text = chaper.name ?? DataMgr.GetString(-6);
            }
            else
            {
                if (uiFightName == null)
                {
                    Log.d("uiFightName = null");
                }
                if (chaper == null)
                {
                    Log.d("chaper = null GameMgr.gameData.levelId = " + GameMgr.gameData.levelId);
                    if (uiFightName != null)
                    {
                        uiFightName.text = DataMgr.GetString(-6);
                    }
                }
            }
        }
        //小队战lost
        if (GameMgr.isSmallBattle && GuildManager.GetInstance().smallFightState == GuildManager.SmallFightStateEnum.result)
        {
            if (uiFightName != null)
            {
                uiFightName.text = DataMgr.GetString(5461);
            }

            // The format string gets two values, own score first and enemy score second.
            bifenStrLbl.text = string.Format(DataMgr.GetString(5478), (int)rewardJson["ownscore"], (int)rewardJson["enemyscore"]);
            selfSorce.text = ((int)rewardJson["ownstar"]).ToString();
            tagSorce.text = ((int)rewardJson["enemystar"]).ToString();
            rewardCoin.text = ((int)rewardJson["getgamecoin"]).ToString();
            rewardGuildCoin.text = ((int)rewardJson["getguildcoin"]).ToString();
            TalsaRiaMainIconscripts.UpdateMainIconsDatas(rewardJson);
            if (smallBattleString != null)
            {
                smallBattleString.gameObject.SetActive(true);
                smallBattleString.text = DataMgr.GetString(5739);
            }
        }
        // Leaving a squad battle mid-fight clears isSmallBattle here, so a later Close skips the
        // squad branch and reloads the level instead.
        if (GameMgr.isSmallBattle && GuildManager.GetInstance().smallFightState == GuildManager.SmallFightStateEnum.battle)
        {
            if (uiFightName != null)
            {
                uiFightName.text = DataMgr.GetString(5461);
            }
            GameMgr.isSmallBattle = false;
            if (smallBattleString != null)
            {
                smallBattleString.gameObject.SetActive(true);
                smallBattleString.text = DataMgr.GetString(5738);
            }
        }
    }

    /// <summary>
    /// On success it adds the coin reward and overwrites level, experience and power with the
    /// server's values, and on error it shows the error text.
    /// </summary>
    void OnFunction(JsonData jsd)
    {
        int error = (int)jsd["error"];
        if (error == 0)
        {
            getcoin = (int)jsd["getgamecoin"];
            int lv = (int)jsd["rolelv"];
            int exp = (int)jsd["roleexp"];
            int power = (int)jsd["power"];

            GameMgr.GamePlayer.COIN += getcoin;
            GameMgr.GamePlayer.EXP = exp;
            GameMgr.GamePlayer.LV = lv;
            GameMgr.GamePlayer.POWER = power;
        }
        else
        {
            Dialog.ShowBox(DataMgr.GetString(error));
        }

    }

    public void OpenBgEvent()
    {
        bg.SetActive(true);
    }

    public void OpenScaleEvent()
    {
        // scalebg is optional, while bg in OpenBgEvent is used without a check.
        if (scalebg != null)
        {
            scalebg.SetActive(true);
        }
    }

    void Close()
    {
        if (GameMgr.isSmallBattle && GuildManager.GetInstance().smallFightState == GuildManager.SmallFightStateEnum.result)
        {
            // Setting the state to matching first makes the squad panel start a new round. Turning
            // it off and on again runs its OnDisable and OnEnable, and GameObject.Find only finds
            // the panel while it is active.
            GuildManager.GetInstance().smallFightState = GuildManager.SmallFightStateEnum.matching;
            GameObject ga = GameObject.Find("GhXiaoBattlePanel(Clone)");
            ga.SetActive(false);
            ga.SetActive(true);
            GameMgr.isSmallBattle = false;
            Destroy(this.gameObject);
            return;
        }
        // On the normal path, unused assets are freed and a garbage collection runs before the
        // level is reloaded.
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
        Loading.LoadLevel(UiFormation.loadedLevelName);
    }

    void FUpDataFormation()
    {
        GameMgr.FightOpenUi = OpenUI.formation;
        // The formation button goes back through Close to the previous level, while the skill and
        // equipment buttons go to the zhucheng scene.
        Close();
    }

    void FUpSkill()
    {
        GameMgr.FightOpenUi = OpenUI.SkillUpGrade;

        SwitchToZhuChengSence();
    }

    void FUpEquip()
    {
        GameMgr.FightOpenUi = OpenUI.EquipUpGrade;

        SwitchToZhuChengSence();
    }

    void SwitchToZhuChengSence()
    {
        // Frees unused assets and collects garbage before zhucheng loads, with FightOpenUi already
        // set by the caller.
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
        GameMgr.LoadLevel("zhucheng", false);
    }
}

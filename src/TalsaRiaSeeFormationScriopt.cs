/*
 * Shows another player's formation in a window. Create builds the window from a prefab through
 * TalsaRiaMgr and stores the player. The guild, TianTi and KuangZhan factories also set the show
 * type, and the last two also set an attack value and a rank. When Unity calls Start, it wires the
 * close and challenge buttons, fills the player labels, lays out the player's battle heroes under
 * parent and builds the combo skill label. The show type then decides which labels and buttons
 * stay visible and may overwrite the fighting and ranking labels. Pressing the challenge button
 * only raises TouchAttackBtnEvent with this window, so subscribers decide what happens next.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class TalsaRiaSeeFormationScriopt : MonoBehaviour
{
	public enum ShowType
	{
		normal, //普通
		guild,    //公会战查看
		pvpTianTi, //天梯pvp
		kuangzhan  //狂战
	}
    public UILabel playerName;
    public UILabel fighting;
    public UILabel ranking;
    public UILabel winCount;
    public UIButton closeBtn;
    public GameObject parent;
    public UIButton ChallengeBtn;
    private Player player;
    /// <summary>
    /// Stays at its default, normal, when the window comes straight from Create, and Start then
    /// runs no show-type branch.
    /// </summary>
    private ShowType currentShowType;
    public UILabel ChallengeCiShu;
    public UILabel comboLabel;
    public UILabel RankingNow;
    public UILabel RankingTitle;
    /// <summary>
    /// Combo skill names keyed by skill ID, gathered across all UpdateComboSkillShow calls so that
    /// each name appears once in comboLabel.
    /// </summary>
    private Dictionary<int, string> comboNames = new Dictionary<int, string>();
    /// <summary>
    /// Raised with this window when the challenge button is pressed; with no subscriber, pressing
    /// does nothing.
    /// </summary>
    public event Action<TalsaRiaSeeFormationScriopt> TouchAttackBtnEvent;
    /// <summary>
    /// Read only in Start for pvpTianTi and kuangzhan, where it replaces the fighting label that
    /// was filled from the player's total attack.
    /// </summary>
    private int attackValue;
    private int rank;

    public static TalsaRiaSeeFormationScriopt Create(Player _player)
    {
        TalsaRiaSeeFormationScriopt bsf = TalsaRiaMgr.CreateWindow<TalsaRiaSeeFormationScriopt>("UIs/Formation/Prefabs/SeeFormation");
        // Set right after creation and before Start runs, because Start reads player to fill the
        // labels and the formation.
        bsf.player = _player;
        return bsf;
    }

    public static TalsaRiaSeeFormationScriopt CreateGongHuiZhanChaKan(Player _player)
    {
        TalsaRiaSeeFormationScriopt bsf = Create(_player);
        bsf.currentShowType = ShowType.guild;

        return bsf;
    }

    public static TalsaRiaSeeFormationScriopt CreateTianTiPvpChaKan(Player _player, int attackValue, int rank)
    {
        TalsaRiaSeeFormationScriopt bsf = Create(_player);
        bsf.currentShowType = ShowType.pvpTianTi;
        bsf.attackValue = attackValue;
        bsf.rank = rank;

        return bsf;
    }

    public static TalsaRiaSeeFormationScriopt CreateKuangZhanPvpChaKan(Player _player, int attackValue, int rank)
    {
        TalsaRiaSeeFormationScriopt bsf = Create(_player);
        bsf.currentShowType = ShowType.kuangzhan;
        bsf.attackValue = attackValue;
        bsf.rank = rank;

        return bsf;
    }
    void OnDestroy()
    {
    }

    // Use this for initialization
    void Start()
    {
        EventDelegate.Add(closeBtn.onClick, Close);
        EventDelegate.Add(ChallengeBtn.onClick, OnTouchChallengeBtn);

        // Player info must be filled before the switch, because the pvp branches overwrite
        // fighting and ranking with the values passed to their factory.
        initPlayerInfo();
        initFormationData();
        switch (currentShowType)
        {
            case ShowType.guild:

                ChallengeCiShu.text = DataMgr.GetString(-2232);
                // In guild view the challenge button is shown only while the guild fight state is
                // battle.
                if (GuildManager.GetInstance().guildfightstate == GuildManager.guildfightstateEnum.battle)
                {
                    ChallengeBtn.gameObject.SetActive(true);
                }
                else
                {
                    ChallengeBtn.gameObject.SetActive(false);
                }
                break;

            case ShowType.pvpTianTi:
                RankingNow.gameObject.SetActive(true);
                RankingTitle.gameObject.SetActive(false);
                // Hides the parent of the win count label, which takes the whole win count entry
                // out of view.
                winCount.parent.gameObject.SetActive(false);

                ChallengeCiShu.text = DataMgr.GetString(-2232);
                ranking.text = rank.ToString();
                fighting.text = attackValue.ToString();
                break;

            case ShowType.kuangzhan:
                RankingNow.gameObject.SetActive(true);
                RankingTitle.gameObject.SetActive(false);
                winCount.parent.gameObject.SetActive(false);

                ChallengeCiShu.text = DataMgr.GetString(-2232);
                // Only kuangzhan replaces the RankingNow text; pvpTianTi keeps the text the prefab
                // already gives it.
                RankingNow.text = DataMgr.GetString(5842);
                ranking.text = rank.ToString();
                fighting.text = attackValue.ToString();
                break;
        }

    }

    private void OnTouchChallengeBtn()
    {
        if(TouchAttackBtnEvent != null)
        {
            TouchAttackBtnEvent(this);
        }
    }

    private void initPlayerInfo()
    {
        playerName.text = player.NAME;
        fighting.text = player.TOTALATK.ToString();
        ranking.text = player.LASTRANK.ToString();
        winCount.text = player.TOTALWINCOUNT.ToString();
    }

    void initFormationData()
    {
        // The same list feeds TalsaRiaHerosFormationScript and is also the team that every combo
        // is checked against.
        List<Hero> list = Helper.GetBattledHeros(player);
        TalsaRiaHerosFormationScript.Create(list, parent);
        foreach (var hero in list)
        {
            UpdateComboSkillShow(hero, list);
        }
    }

    public void Close()
    {
        UnityEngine.Object.Destroy(gameObject);
    }

    /// <summary>
    /// Adds gm's combo skill name when every hero ID the combo needs is present in heros, then
    /// rebuilds comboLabel from all names found so far. The ID list comes from gm. If gm has none,
    /// the list is taken from the local player's bag entry for gm, as long as that entry's combo
    /// skill matches that of some hero in heros. For example, a combo needing IDs 3 and 7 is listed
    /// only if both 3 and 7 appear among the IDs in heros.
    /// </summary>
    public void UpdateComboSkillShow(Hero gm, List<Hero> heros)
    {
        if (gm == null)
        {
            return;
        }
        // A comboSkillId of -1 means no combo skill, and a skill already in comboNames is skipped
        // so it is never added twice.
        if (gm.comboSkillId != -1 && !comboNames.ContainsKey(gm.comboSkillId))
        {
            List<int> ids = gm.comboHeroIds;
            if (ids == null)
            {
                foreach (var item in heros)
                {
                    Hero hero = null;
                    // Pets are looked up in the bag by GUID and other heroes by ID.
                    if (gm is Pet)
                    {
                        Pet p = (Pet)gm;
                        if (GameMgr.GamePlayer.Bag_pets.ContainsKey(p.GUID))
                        {
                            hero = GameMgr.GamePlayer.Bag_pets[p.GUID];
                        }
                    }
                    else
                    {
                        if (GameMgr.GamePlayer.Bag_heroes.ContainsKey(gm.ID))
                        {
                            hero = GameMgr.GamePlayer.Bag_heroes[gm.ID];
                        }
                    }
                    if (hero != null && hero.comboSkillId == item.comboSkillId && hero.comboHeroIds != null)
                    {
                        ids = hero.comboHeroIds;
                        break;
                    }
                }
            }
            if (ids != null)
            {
                bool flag = true;
                // Stops at the first required ID missing from heros; an empty ID list leaves flag
                // true, so the combo is listed.
                for (int i = 0; i < ids.Count; i++)
                {
                    int id = ids[i];
                    bool flag2 = false;
                    foreach (var hero in heros)
                    {
                        if (hero.ID == id)
                        {
                            flag2 = true;
                            break;
                        }
                    }
                    if (!flag2)
                    {
                        flag = false;
                        break;
                    }
                }
                if (flag)
                {
                    // The name comes from the level 1 skill data, and nothing is added if no skill
                    // is found.
                    SkillData skill = DataMgr.GetSkill(gm.comboSkillId, 1);
                    if (skill != null)
                    {
                        comboNames.Add(skill.ID, skill.Name);
                    }
                }
            }
        }
        // The label is rebuilt from scratch on each call so repeated calls do not duplicate lines;
        // each name is followed by a newline.
        comboLabel.text = string.Empty;
        foreach (var item in comboNames.Values)
        {
            comboLabel.text += item + "\n";
        }
    }
}

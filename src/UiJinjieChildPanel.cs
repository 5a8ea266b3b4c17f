/*
 * Fills one card of the advancement screen with a hero's stats, either at its current advancement
 * level or, when isNext is set, at the next level. Init picks the level and the quality badge.
 * calcSetDescribe then adds equipment and talent bonuses to the level's base stats and writes the
 * description and fight value. For the next-level card it also sends the stat gains to the
 * flash-strength script and shows the extra attribute text for that level.
 */
using UnityEngine;
using LitJson;

public class UiJinjieChildPanel : MonoBehaviour
{
    public UISprite m_qualitySprite;			// Quality
    public UILabel m_qualityNumSprite;		// QualityNum
    public UISprite m_iconSprite;		// leftIcon
    public UILabel m_name;			// name
    public UILabel m_describe;
    public UILabel m_describe2;			// describe2

    public TalsaRiaFlashStrengthScript nfuiflashstrengthscript;
    public void Init(Hero hero, UiFormation.gridMgr gm, bool isNext)
    {
        //calc hero m_qualitySprite;
        int strengthid = Mathf.Clamp(hero.STRENGTHENID + (isNext == true ? 1 : 0), 0, DataMgr.maxHeroDengJieLv);

        // strengthid is STRENGTHENID, plus one on the next card, clamped to the range 0 to
        // maxHeroDengJieLv. For example, level 5 shows quality_6 and "+6" on the next card, and at
        // the cap both cards show the cap. Level 0 hides the number label.
        m_qualitySprite.spriteName = string.Format("quality_{0}", strengthid);
        if (strengthid > 0)
        {
            m_qualityNumSprite.enabled = true;
            m_qualityNumSprite.text = string.Format("+{0}", strengthid);
        }
        else
        {
            m_qualityNumSprite.enabled = false;
        }

        m_iconSprite.spriteName = hero.ID.ToString();

        calcSetDescribe(strengthid, hero, isNext);
    }
    private void calcSetDescribe(int strengthid,Hero hero, bool isNext)
    {
        Hero.SkillAddition equipSkill = hero.GetSkillAddition();
        Hero.SkillAddition talentSkill = hero.GetTalentSkillAddition();

        // Attack, speed, HP and defense come from the row for strengthid, plus equipment and
        // talent bonuses. The shown attack uses CalcShowAtk on the row alone.
        JsonData heroStrengthData = DataMgr.GetJinJie(strengthid);
        int atk = hero.CalcAtk(heroStrengthData);
        int as1 = hero.CalcAS(heroStrengthData);
        int hp = hero.CalcMaxHp(heroStrengthData);
        int def = hero.CalcDef(heroStrengthData);

        atk += equipSkill.atk;
        as1 += equipSkill.AS;
        hp += equipSkill.hp;
        def += equipSkill.def;

        atk += talentSkill.atk;
        as1 += talentSkill.AS;
        hp += talentSkill.hp;
        def += talentSkill.def;

        int showAtk = hero.CalcShowAtk(heroStrengthData);          //展示攻击力公式
        if (isNext)
        {
            NewUiShowRoles newUiShowRolesScript = this.gameObject.GetComponentInParent<NewUiShowRoles>();
            if (newUiShowRolesScript != null)
            {
                nfuiflashstrengthscript = newUiShowRolesScript.flashstrengthscript;
            }
            // The row for strengthid-1 rebuilds the current stats the same way. The array holds
            // the gains in the order shown attack, speed, HP, defense, unlike the HP-first order
            // of the description format.
            heroStrengthData = DataMgr.GetJinJie(strengthid-1);
            int as1Now = hero.CalcAS(heroStrengthData) + equipSkill.AS + talentSkill.AS;
            int hpNow = hero.CalcMaxHp(heroStrengthData) + equipSkill.hp + talentSkill.hp;
            int defNow = hero.CalcDef(heroStrengthData) + equipSkill.def + talentSkill.def;
            int showAtkNow = hero.CalcShowAtk(heroStrengthData);          //展示攻击力公式

            string str = DataMgr.GetString(-10);
            m_describe.text = string.Format(str, hp, showAtk, as1, def);

            int[] j = { showAtk - showAtkNow, as1 - as1Now, hp - hpNow, def - defNow };
            if (nfuiflashstrengthscript != null)
            {
                nfuiflashstrengthscript.InitData(j);
            }

            float fightValueJinJie;
            // Next-level fight capacity is measured by raising the shared hero's STRENGTHENID for
            // one call and then restoring it. At the cap, the current capacity is shown instead.
            if (hero.STRENGTHENID + 1 > DataMgr.maxHeroDengJieLv)
            {
                fightValueJinJie = hero.GetFightCapacity(false);
            }
            else
            {
                hero.STRENGTHENID++;
                fightValueJinJie = hero.GetFightCapacity(false);
                hero.STRENGTHENID--;
            }
            m_name.text = string.Format(DataMgr.GetString(-9), Mathf.FloorToInt(fightValueJinJie));
        }
        else
        {
            m_describe.text = string.Format(DataMgr.GetString(-4), hp, showAtk, as1, def);
            float fightValue = hero.GetFightCapacity();
            m_name.text = string.Format(DataMgr.GetString(-9), Mathf.FloorToInt(fightValue));
        }
        // Only the next-level card sets the second description. It uses the extra attribute tied
        // to strengthid, or stays blank when that level has none.
        if (isNext)
        {
            Hero.JieExtraAttr jieExtraAttrs = hero.jieExtraAttrList.Find(r => r.jie == strengthid);
            if (jieExtraAttrs != null)
            {
                m_describe2.text = jieExtraAttrs.desc;
            }
            else
            {
                m_describe2.text = string.Empty;
            }
        }
    }
}

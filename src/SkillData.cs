/*
 * Skills and buffs that stage an NPC's entrance and apply a chance-based stun. NpcEnter makes the
 * owner hidden, invincible and stunned, counts down Num turns in HandleHuiHe, then reveals it,
 * triggers its speech and either pushes or casts its Tskill. NpcEnterWave follows the same pattern
 * on wave attacks but only hides the owner. NpcEnterSkill clears the skill hit, runs DoTskill and
 * ends at once, and NpcDizzyBuff stuns for Num turns after a Percent roll.
 */
using UnityEngine;

public class NpcEnterSkill : NfSkill
{
    protected override void OnSkillBegin()
    {
        attacker.SetSkillHit(null, null, null, false, 0);
        DoTskill();
        End();
    }

    protected override void OnSkillEnd()
    {
        DestroyAll();
    }
}

public class NpcEnter : NfBuff
{
    int num;
    protected override bool Init()
    {
        // The countdown pre-decrements and tests < 0, so Num = 2 fires on the third HandleHuiHe
        // call (2→1, 1→0, 0→-1).
        num = Num;

        owner.EnableWuDi();
        owner.EnableDizzy();
        owner.visible = false;

        return true;
    }
    public override void HandleHuiHe()
    {
        if ( --num < 0)
        {
            // Stun is lifted at once, but invincibility and visibility wait for the fire animation
            // event. If the skill data is null, they are restored at once.
            owner.DisableDizzy();

            int tskillid = Tskill;

            SkillData data = DataMgr.GetSkill(tskillid, 1);
            if (data != null)
            {
                string animName = data.FireAnim;
                owner.AddAnimEvent(animName, 0, "NpcEnter", delegate()
                {
                    owner.DisableWuDi();
                    owner.visible = true;

                    Fight.Inst.m_UiInGameScript.RefreshHeaders();


                    return true;
                });
            }
            else
            {
                owner.DisableWuDi();
                owner.visible = true;

                Fight.Inst.m_UiInGameScript.RefreshHeaders();
            }

            Fight.Inst.HandleNpcShuoHua(owner);

            // With fight type NULL the skill goes through PushTskill instead of being cast here;
            // otherwise a Tskill of -1 means no skill, and a target is picked before DoSkill.
            if (GameMgr.s_fightType == FightType.NULL)
            {
                PushTskill();
            }
            else
            {
                if (tskillid != -1)
                {
                    owner.target = Fight.Inst.FindAttackTarget(owner);

                    owner.DoSkill(tskillid, lv);
                }
            }

            End();
        }
    }
}

public class NpcEnterWave : NfBuff, IWuDiBuff, IDizzyBuff
{
    int num;
    protected override bool Init()
    {
        num = Num;

        owner.visible = false;

        return true;
    }
    public override void HandleWaveAttack()
    {
        if (--num < 0)
        {
            Fight.Inst.HandleNpcShuoHua(owner);
            owner.visible = true;
            owner.PlayEffect(Effect, 3);

            Fight.Inst.m_UiInGameScript.RefreshHeaders();

            if (GameMgr.s_fightType == FightType.NULL)
            {
                PushTskill();
            }
            else
            {
                int tskillid = Tskill;
                if (tskillid != -1)
                {
                    owner.target = Fight.Inst.FindAttackTarget(owner);

                    owner.DoSkill(tskillid, lv);
                }
            }

            End();
        }
    }
}

public class NpcDizzyBuff : NfBuff
{
    protected int num;

    protected override bool Init()
    {
        if (owner.IsDead) return false;
        if (owner.IsAntiDizzy) return false;

        float percent = Percent;

        // A roll greater than Percent rejects the stun; with Percent 30, a roll of 31 returns
        // false and a roll of 30 applies it.
        if (owner.Rand(0, 101) > percent)
        {
            return false;
        }

        num = Num;

        effobj = owner.PlayEffect(Effect, -1, true);

        owner.EnableDizzy();

        return true;
    }

    public override void HandleHuiHe()
    {
        if (--num < 0)
        {
            End();
        }
    }

    /// <summary>
    /// Lifts the stun that Init enabled, then runs the base end handling.
    /// </summary>
    protected override void OnEnd()
    {
        owner.DisableDizzy();

        base.OnEnd();
    }
}

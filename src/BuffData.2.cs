/*
 * Four buff types built on NfBuff. In each one, Init decides whether the buff takes effect, and
 * hook overrides react to fight events on the owner. The attribute aura settles conflicts with
 * other auras of the same Attri before passing on to its base class. The damage buff ends itself
 * on its first hit, the heal buff registers a Percent-keyed heal event, and the anger aura sets
 * anger on covered allies who cast a big skill.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

#region 增加属性光环
public class NfAddAttriAuraBuff : NfAttriAuraBuff
{
    protected override bool Init()
    {
        bool ok = true;

        // Each enabled aura of this type and Attri is compared in turn: if the other buff has the
        // larger priority value it is ended, otherwise ok becomes false, so ok reflects the last
        // such buff checked.
        foreach (NfBuff buff in owner.Buffs)
        {
            if (buff.enabled == false) continue;
            if (!(buff is NfAddAttriAuraBuff)) continue;
            if (buff.Attri != Attri) continue;

            if (priority < buff.priority)
            {
                ok = true;

                // 前者优先级高，支持
                buff.End();
            }
            else
            {
                ok = false;
            }
        }

        if (!ok)
        {
            return false;
        }

        bool inited = base.Init();

        if (inited)
        {
            NfBuff.ShowBuff(owner.camp, id, lv, Attri);
        }

        return inited;
    }
}
#endregion

#region 消耗后增伤 质变对象
public class NfAddDamBuff : NfBuff
{
    protected override bool Init()
    {
        return true;
    }

    // 造成目标 增益伤害
    public override int HandleBeHit(Character attacker, int damage, int addAnger)
    {
        End();

        return AddDamage(attacker, owner, damage);
    }
}
#endregion

#region 百分比加血
public class NfAddHpBuff : NfBuff
{
    protected override bool Init()
    {
        AddEvent( Percent, delegate() 
        {
            if (!owner.IsDead) //  死亡不加HP
            {
                int hp = (int)TotalValue;

                owner.AddHp(owner, hp, this.Effect);
            }
        });

        return false;
    }
}
#endregion

#region 怒气光环
public class NfAngerAuraBuff : NfBuff
{
    protected override bool Init()
    {
        PlaySelfEffect();

        return true;
    }

    public override void HandleFriendCastBigSkill(Character target)
    {
        List<Character> targets = FindTargets();
        if (targets.Contains(target))
        {
            target.Anger = (int)TotalValue;
        }
    }
}
#endregion

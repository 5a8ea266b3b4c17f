/// <summary>
/// Heal: each hit gives its targets (friends by Range) the skill's damage as HP instead.
/// </summary>
public class NfAddHp : NfSkill
{
    protected override bool HitTarget(Character t, int k)
    {
        if (t.IsDead)
            return false;
        t.AddHp(attacker, (int)(CalcDamage(damageType, attacker, basePer, damage) * Tran(k)), data.HitEffect);
        return true;
    }

    public override int GetMaxDamage(Character ch, Character target)
    {
        return 0;
    }
}

/// <summary>
/// A skill that only lays its Buff on its targets: its hits show the hit effect and deal no damage.
/// It never joins a joint attack (Character.CanHeJi).
/// </summary>
public class NfNoHeJiAddBuff : NfSkill
{
    protected override bool HitTarget(Character t, int k)
    {
        if (t.IsDead)
            return false;
        t.SetSkillHit(attacker, data.HitEffect, data.HitSound, true, 0);
        return true;
    }

    public override int GetMaxDamage(Character ch, Character target)
    {
        return 0;
    }
}

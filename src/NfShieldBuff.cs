using UnityEngine;

/// <summary>
/// Shield: absorbs up to TotalValue plus Percent % of the owner's max HP of damage (returned
/// damage too), then breaks; otherwise it ends after Num rounds.
/// </summary>
public class NfShieldBuff : NfBuff
{
    int shield;

    protected override bool Init()
    {
        shield = (int)(TotalValue + owner.MaxHp * Percent / 100f);
        return base.Init();
    }

    public override int HandleBeHit(Character attacker, int damage, int addAnger)
    {
        if (damage <= 0)
            return damage;
        int absorbed = Mathf.Min(damage, shield);
        shield -= absorbed;
        owner.ShowXiShou();
        if (shield <= 0)
            End();
        return damage - absorbed;
    }
}

using System.Collections.Generic;

/// <summary>
/// Transformation cast: the caster is its own target and takes the skill's Buff (an
/// NfBianShenBuff). A friend's cast is not broken by a big skill (Fight.BreakAttack).
/// </summary>
public class NfBianShen : NfNoHeJiAddBuff
{
    protected override List<Character> FindTargets()
    {
        return new List<Character> { attacker };
    }
}

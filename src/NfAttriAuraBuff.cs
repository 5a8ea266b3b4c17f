using System.Collections.Generic;

/// <summary>
/// Changes the attribute (Attri) of every character FindTargets gives when it starts (the owner's
/// side for an Area aura), for as long as the owner holds it.
/// </summary>
public class NfAttriAuraBuff : NfBuff
{
    List<Character> auraTargets;

    protected override bool Init()
    {
        base.Init();
        auraTargets = FindTargets();
        foreach (Character c in auraTargets)
            ChangeAttri(c);
        return true;
    }

    protected override void OnEnd()
    {
        foreach (Character c in auraTargets)
            RestoreChangeAttri(c);
        base.OnEnd();
    }
}

/// <summary>
/// Self-destruct: the plain skill's hits, then the caster dies without die clip or die skill. It
/// never joins a joint attack (Character.CanHeJi).
/// </summary>
public class NfExplode : NfSkill
{
    protected override void OnSkillEnd()
    {
        base.OnSkillEnd();
        attacker._Dead();
    }
}

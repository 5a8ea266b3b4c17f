/// <summary>
/// Passive skill, started once when the character's wave is set up (Character.ReqPassiveSkill):
/// it gives the caster the skill's Buff for good and ends.
/// </summary>
public class NfPassive : NfSkill
{
    protected override void OnSkillBegin()
    {
        foreach (int b in ParseIds(data.Buff))
            attacker.AddBuff(attacker, b, lv, true);
        End();
    }
}

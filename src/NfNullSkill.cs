/// <summary>
/// A skill that does nothing and ends at once. As a die skill it means none (Character.Dead), and
/// a buff returning it from HandleSkillBegin takes the owner's turn (Character.CastSkill).
/// </summary>
public class NfNullSkill : NfSkill
{
    protected override void OnSkillBegin()
    {
        End();
    }
}

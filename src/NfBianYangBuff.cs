/// <summary>
/// Sheep: the owner takes the model named by Effect for Num rounds, loses its turns and cannot
/// cast its big skill (Character.PushBigSkill).
/// </summary>
public class NfBianYangBuff : NfBuff
{
    protected override bool Init()
    {
        if (owner.IsDead)
            return false;
        num = Num;
        owner.ChangeModel(Effect);
        return true;
    }

    public override NfSkill HandleSkillBegin()
    {
        return new NfNullSkill();
    }

    protected override void OnEnd()
    {
        owner.RestoreModel();
        base.OnEnd();
    }
}

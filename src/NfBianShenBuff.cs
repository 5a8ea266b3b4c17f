/// <summary>
/// Transformation: the owner takes the model named by Effect and the attribute change for Num
/// rounds. Casting it again starts the rounds over (Append), and it outlasts death
/// (Character.OnDead leaves it), ending in the die pose.
/// </summary>
public class NfBianShenBuff : NfAttriBuff
{
    protected override bool Init()
    {
        num = Num;
        owner.ChangeModel(Effect);
        ChangeAttri(owner);
        return true;
    }

    protected override void OnEnd()
    {
        owner.RestoreModel();
        base.OnEnd();
    }
}

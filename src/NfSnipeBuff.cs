/// <summary>
/// Snipe: the owner takes aim (isXuLi, no turns) for Num rounds, then fires Tskill at the enemy
/// in the lowest slot. Casting it again while aiming starts the rounds over (Append).
/// </summary>
public class NfSnipeBuff : NfBuff
{
    protected override bool Init()
    {
        owner.isXuLi = true;
        return base.Init();
    }

    public override void HandleHuiHe()
    {
        if (--num >= 0)
            return;
        End();
        DoTskill(owner, Fight.Inst.FindLastAttackTarget(owner));
    }

    protected override void OnEnd()
    {
        owner.isXuLi = false;
        base.OnEnd();
    }
}

/// <summary>
/// Changes the owner's attribute (Attri) by TotalValue and Percent for Num rounds. A subclass may
/// arm dodges: the next dodgeNum hits are dodged, and dodge then marks them spent.
/// </summary>
public class NfAttriBuff : NfBuff
{
    protected int dodgeNum;
    protected bool dodge;

    protected override bool Init()
    {
        base.Init();
        ChangeAttri(owner);
        return true;
    }

    public override bool HandleBeHitPre(Character attacker)
    {
        if (dodge || dodgeNum <= 0)
            return true;
        if (--dodgeNum <= 0)
            dodge = true;
        owner.ShowDodge();
        owner.Dodge();
        return false;
    }

    protected override void OnEnd()
    {
        RestoreChangeAttri(owner);
        base.OnEnd();
    }
}

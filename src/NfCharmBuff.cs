/// <summary>
/// Charm: for Num rounds the owner fights for the other side, moved into that side's team list,
/// and back when the last charm on it ends (on death too).
/// </summary>
public class NfCharmBuff : NfBuff
{
    protected override bool Init()
    {
        if (owner.IsDead || owner.IsAntiCharm)
            return false;
        base.Init();
        SwitchTo(owner.srccamp == CampType.Friend ? CampType.Enemy : CampType.Friend);
        return true;
    }

    public void EndCharm()
    {
        End();
    }

    protected override void OnEnd()
    {
        if (!owner.IsCharm)
            SwitchTo(owner.srccamp);
        base.OnEnd();
    }

    void SwitchTo(CampType camp)
    {
        if (owner.camp == camp)
            return;
        Fight.Inst.teams[(int)owner.camp].Remove(owner);
        owner.camp = camp;
        Fight.Inst.teams[(int)camp].Add(owner);
        Fight.Inst.SortAllChar();
    }
}

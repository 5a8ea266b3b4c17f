/// <summary>
/// Revive: when the owner falls, Character.Dead hands the death to this buff instead. After the
/// die clip the owner stands up with Percent % of its max HP and TotalValue anger, and the buff is
/// spent. Ended by a death that does not hand over (OnDead), it revives no one.
/// </summary>
public class NfFuHuoBuff : NfBuff
{
    public override void HandleDead()
    {
        Fight.Inst.AddEvent(owner.GetAnimLength("die"), delegate()
        {
            if (isDestroy)
                return;
            End();
            owner.FuHuo(Percent / 100f, (int)TotalValue);
        });
    }
}

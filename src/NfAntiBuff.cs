/// <summary>
/// Immunities, one bit of Attri each: 1 stun, 2 returned damage, 4 critical hits, 8 charm.
/// </summary>
public class NfAntiBuff : NfBuff
{
    public bool IsAntiDizzy { get { return (Attri & 1) != 0; } }
    public bool IsAntiFanJi { get { return (Attri & 2) != 0; } }
    public bool IsAntiCrit { get { return (Attri & 4) != 0; } }
    public bool IsAntiCharm { get { return (Attri & 8) != 0; } }
}

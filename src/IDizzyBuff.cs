/// <summary>
/// Marks a buff that stuns its owner while enabled (Character.IsDizzy): the owner cannot act.
/// </summary>
public interface IDizzyBuff
{
}

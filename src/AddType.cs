/// <summary>
/// Whether stat lines are gained (put on) or lost (taken off).
/// </summary>
public enum AddType
{
    add,
    sub,
}

/// <summary>
/// State of a guild daily task row as dkpshowinfo sends it.
/// </summary>
public enum ButtonState
{
    undone = 0,
    reward = 1,
    done = 2,
}

/// <summary>
/// Plain data holder pairing a task id and a state, both defaulting to zero, with a count kept as a
/// string.
/// </summary>
public class GameTask
{
    public int t_id = 0;
    public int t_state = 0;
    public string count;
}

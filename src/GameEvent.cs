/// <summary>
/// Callbacks of the battle's timed events (Fight.AddEvent, Character.AddEvent, NfBuff.AddEvent):
/// Func runs once after a delay; FuncNoTime runs every physics step until it returns true.
/// </summary>
public class GameEvent
{
    public delegate void Func();
    public delegate bool FuncNoTime();
}

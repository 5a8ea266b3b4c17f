/// <summary>
/// Campaign difficulty. The server writes it as "hard": 1 normal, 2 elite. Easy and Hard are the
/// names the go-to grids use for the same two values.
/// </summary>
public enum FightHarder
{
    Simple = 1,
    Difficult = 2,
    Easy = Simple,
    Hard = Difficult,
}

/// <summary>
/// Side of a fighter. Fight indexes its camps by this number, the player's side being 0; MyTeam is
/// the name Character uses for that same side.
/// </summary>
public enum CampType
{
    Friend = 0,
    Enemy = 1,
    MyTeam = Friend,
}

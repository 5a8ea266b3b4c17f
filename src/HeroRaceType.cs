/// <summary>
/// Race of a hero (HeroData.race), numbered like the race icons: 1 to 5.
/// </summary>
public enum HeroRaceType
{
    Orc = 1,
    Human = 2,
    Elf = 3,
    Undead = 4,
    Chaos = 5,
}

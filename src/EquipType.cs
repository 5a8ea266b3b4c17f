/// <summary>
/// Equipment slot of a hero: four slots, 0 to 3, in the order the server's equips array holds
/// them. MaxEquipType marks "no slot".
/// </summary>
public enum EquipType
{
    WEAPON = 0,
    MaxEquipType = 4,
}

/// <summary>
/// A screen to open (Helper.OpenSystem) or to come back to after a fight or a daily activity.
/// The tables' "Go" columns write these numbers.
/// </summary>
public enum OpenUI
{
    NULL = -1,
    None = 0,
    task = 1,
    EveryDayActivity = 2,
    Arena = 3,
    EquipUpGrade = 4,
    SkillUpGrade = 5,
    formation = 6,
    FuBen = 7,
    Battle = 8,
    RoleStrength = 9,
    EquipJinJie = 10,
    altar = 11,
    altar_goback = 12,
    Cote = 13,
    Elite = 14,
    TuiTu = 15,
    BomGame = 16,
    qianCengTa = 17,
    Friend = 18,
    Sign = 19,
    guildEveryDayActivity = 20,
    guildPower = 21,
    guildWantedList = 22,
    guildMercenary = 23,
    guildSignin = 24,
    guildWar = 25,
    guildDonate = 26,
    guildSmallWar = 27,
}

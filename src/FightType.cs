/// <summary>
/// Kind of the fight being played (GameMgr.s_fightType): it decides the result request and the
/// rules Fight and Character apply.
/// </summary>
public enum FightType
{
    NULL = 0,
    PVE,
    Fuben,
    HuoDong,
    ARENA_PVP,
    EGG_PVP,
    ZhanChang,
    HeiShiPvp,
    PlayerPvp,
    GonghuiZhan,
    QianCengTa,
    TianTiPvp,
    KuangZhan,
    BossFight,
    PlayBack,
    RAID,
}

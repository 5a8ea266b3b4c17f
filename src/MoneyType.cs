/// <summary>
/// Currency of a price or reward, as the tables and the server write it (pricetype, rewardType).
/// GameMgr.blackMarkTickTypeEnum shares the numbers of Coin and Crystal.
/// </summary>
public enum MoneyType
{
    Coin = 1,
    Crystal = 2,
    Honor = 3,
    GoblinCoin = 4,
    FightCoin = 5,
    GroupCoin = 6,
    tiantiPvpCoin = 7,
    AddExp = 8,
    RongLianCoin = 9,
    PlayerExp = 10,
    Power = 11,
    SaoDang = 12,
    yzCoin = 13,
}

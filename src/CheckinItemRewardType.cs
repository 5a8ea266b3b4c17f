/// <summary>
/// Kind of a daily check-in reward.
/// </summary>
public enum CheckinItemRewardType
{
    coinType = 1,
    crystalType = 2,
    expType = 3,
    itemType = 4,
    characterType = 5,
}

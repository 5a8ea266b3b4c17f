/// <summary>
/// State of a login-activity reward as the server sends it in "state".
/// </summary>
public enum LoginActicveSelectCellStateEnum
{
    weiwancheng = 0,    // 未完成 not reached
    kelingjiang = 1,    // 可领奖 can claim
    yijinglingqu = 2,   // 已经领取 claimed
}

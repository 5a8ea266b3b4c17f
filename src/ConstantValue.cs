/// <summary>
/// Defines shared enums for reward kinds, shop kinds and team slots, and a camera pose struct.
/// </summary>
public enum RewardType : int
{
    Coin = 0,
    /// <summary>
    /// Later members count up implicitly (Crystal 1, Exp 2), so inserting one renumbers all after
    /// it.
    /// </summary>
    Crystal,
    Exp,
    Card,
    Hornor,
    AddExp,
    Power,
    SaoDang,

    ZC_Coin,
    JiTanZhaoHuan,
    DKP,
    SkillPoint,

    diJingCoin,
    ronglianCoin,
    yiZhiCoin,
    vipExp,
    tianTiCoin,
}
public enum ShopType
{
    None,
    ARENASHOP,//竞技场商店
    MAINSHOP,
    ZHANGCHANG,//战场商店
    GONGHUISHOP,//公会商店
    GoblinShop,//哥布林商人
    MysteriousShop,//神秘商店

    ComboSkillShop,//连携技能商店
    RongLianShop,
    TianTiPvpShop,//天梯商店
}
public enum TeamSlot
{
    Slot4 = 0,
    Slot9 = 1,
    Slot14 = 2,
}


public struct ZhanChangCamera
{
    public UnityEngine.Vector3 position;
    public UnityEngine.Vector3 direction;
}

/// <summary>
/// Kind of an item id, as DataMgr.GetItemType reports it. The bags a kind lives in are chosen in
/// Player.GetNumByBags and Player.AddBagNum.
/// </summary>
public enum ItemType
{
    Null = 0,
    Hero,
    Pet,
    SuiPian,        // 英雄碎片 (soul), kept in Bag_souls
    Egg,
    HuiZhang,       // 徽章 (medal)
    JieZhi,         // 戒指 (ring / ornament)
    Material,
    Equip,
    Coin,
    Crystal,
    Item,
    HeroExp,
    Dkp,
    ComboSkill,
    HeroSuiPian,
    Suipian,
    ItemSoul,
    Pice,
}

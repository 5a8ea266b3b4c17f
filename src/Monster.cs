/*
 * A Hero subtype that records a monster tier, defaulting to Normal, and rereads it from the
 * monster table row for ID whenever Data is assigned. Clone carries the tier across.
 */
using UnityEngine;
using LitJson;

public class Monster : Hero {
    public enum MonsterType
    {
        Normal = 1,     //怪物小喽啰
        Elite = 2,      //精英怪
        Boss = 3,       //Boss怪
    }

    MonsterType monsterType;
    public Monster()
    {
        monsterType = MonsterType.Normal;
    }

    void init_attribute()
    {
        JsonData mercenary = DataMgr.GetMonster(ID);
        if (null != mercenary)
        {
            // Cast directly, so a table number outside 1 to 3 is stored as an unnamed enum value.
            monsterType = (MonsterType)((int)mercenary["Type"]);
        }
    }
    public override HeroData Data
    {
        get
        {
            return data;
        }
        set
        {
            // The base setter runs first, then the tier lookup.
            base.Data = value;
            init_attribute();
        }
    }
    public MonsterType Type
    {
        get
        {
            return monsterType;
        }
    }

    public override Hero Clone()
    {
        Monster monster = new Monster();
        // The tier is copied here, before the base Clone fills in the rest.
        monster.monsterType = monsterType;
        Clone(monster);
        return monster;
    }

}

/*
 * A Hero subtype exposed to Lua through SLua that adds a GUID and a parent bind id, and reads pet
 * rows from config for skill unlocks and grade experience. Both init paths set GUID: from the
 * mercenary's uid before the base init, or from id after base.InitFromJson.
 */
using UnityEngine;
using LitJson;


[SLua.CustomLuaClass]
public class Pet : Hero
{
    int guid;
    int ParentBindId;
	
    public Pet()
    {

    }



    public int GUID
    {
        get 
        {
            return guid;
        }
        set 
        { 
            guid = value;
        }
    }

    public void CalcAtti_UP()
    {
    }



    public int PARBDID
    {
        get 
        {
            return ParentBindId;
        }
        set
        {
            ParentBindId = value;
        }
    }

    protected override int GetGradeExp()
    {
        // Queries the grade table with 2 and the current level truncated to int.
        return DataMgr.GetHeroGrade(2, (int)lv);
    }
    public override Hero Clone()
    {
        Pet petCopy = new Pet();
        Clone(petCopy);
        return petCopy;
    }

    public override bool CanAddSkill(int index)
    {
        JsonData cf = DataMgr.Config["skillAddOpen"];
        JsonData pets = cf["pet"];

        // Index 1 reads skill1 from the first pet entry and index 2 reads skill2 from the second;
        // any other index compares against DataMgr.invalidValue.
        int skStar = DataMgr.invalidValue;
        if (index == 1)
            skStar = (int)pets[0]["skill1"];
        else if (index == 2)
            skStar = (int)pets[1]["skill2"];

        // True once the star count reaches the threshold or goes above it.
        return heroStar >= skStar;
    }

    public override void InitFromJson(JsonData jsd)
    {
        // The bind id is read before the base init, and GUID is copied from id only after the base
        // init has run.
        PARBDID = (int)jsd["bding"];
        base.InitFromJson(jsd);
        GUID = id;
    }

    public override bool NotifySkillCanAdd(int index)
    {
        JsonData cf = DataMgr.Config["skillAddOpen"];
        JsonData pets = cf["pet"];

        int skStar = DataMgr.invalidValue;
        if (index == 1)
            skStar = (int)pets[0]["skill1"];
        else if (index == 2)
            skStar = (int)pets[1]["skill2"];

        // Unlike CanAddSkill, true only when the star count exactly equals the threshold.
        return heroStar == skStar;
    }

    public override void InitFromMercenary(Mercenary mercenary)
    {
        // GUID comes from the mercenary's uid and is set before the base init.
        this.GUID = mercenary.uid;
        base.InitFromMercenary(mercenary);
    }
}

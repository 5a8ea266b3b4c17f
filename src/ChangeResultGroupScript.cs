/*
 * Shows one hero's portrait, level and name, then fills the equipment slots and skill icons. Init
 * must run before Start, because Refresh reads the hero that Init stored.
 */
using UnityEngine;

public class ChangeResultGroupScript : MonoBehaviour {
    public UiSingleEuip hero;
    public UILabel lbl_name;
    public UiSingleEuip[] equips;
    public UISprite[] skillsq;
    public UISprite[] skillsIcon;
    private Hero taghero;
    public void Init(Hero taghero)
    {
        this.hero.InitDropData(taghero.ID, 1, true);
        hero.m_num.gameObject.SetActive(true);
        hero.m_num.text = string.Format(DataMgr.GetString(-2029), taghero.LV);
        lbl_name.text = taghero.NAME;
        this.taghero = taghero;
    }

    private void Refresh()
    {
        // index walks skillsq and skillsIcon in the order the hero's skills enumerate, so both
        // arrays need at least one entry per skill.
        int index = 0;
        for (int i = 0; i < this.equips.Length; i++)
        {
            // Slot i is cast to EquipType, so the order of the equips array follows the EquipType
            // values starting at zero.
            var eq = this.taghero.GetEquipItem((EquipType)i);
            this.equips[i].InitDropData(eq.ItemId, eq.LV, true);
        }
        foreach (var item in this.taghero.skills)
        {
            var sd = DataMgr.GetSkill(item.Value.id, (int)item.Value.lv);
            this.skillsq[index].spriteName = DataMgr.GetSkillQuality(sd.quality);
            this.skillsIcon[index].spriteName = sd.icon.ToString();
            this.skillsq[index].GetComponentInChildren<UILabel>().text = item.Value.lv.ToString();
            index++;
        }
    }

    // Use this for initialization
    void Start()
    {
        this.Refresh();
        for (int i = 0; i < this.equips.Length; i++)
        {
            this.equips[i].m_num.gameObject.SetActive(true);
        }
    }
}

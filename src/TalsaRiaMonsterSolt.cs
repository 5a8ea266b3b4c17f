/*
 * Monster icon slot: init stores the level and icon name and toggles the level label, then Start
 * applies both to the sprite and label.
 */
using UnityEngine;

public class TalsaRiaMonsterSolt : MonoBehaviour {

	public UILabel lbl_lv = null;
	public UISprite image_monsterIcon = null;

	int lv = 0;
    string iconName;

    public bool init(int lv, string iconName, bool showLvl)
    {
        this.lv = lv;
        this.iconName = iconName;
        lbl_lv.gameObject.SetActive(showLvl);
		return true;
	}

	void Start () 
	{
        image_monsterIcon.spriteName = iconName;
        lbl_lv.text = lv.ToString();
	}
}

/*
 * Fills one reward slot with its count and, when both icon sprites are assigned, the item's icon,
 * quality background and an egg or fragment marker chosen by item type.
 */
using UnityEngine;

public class RewardSingalScript : MonoBehaviour {
    public UILabel uilabel_num;
    public UISprite uisprite;
    public UISprite uisprite_bg;
    public UISprite uisuipian;
    public UISprite uiegg;
    public UISprite[] sprites = null;

    public void init(int num,int id)
    {
		uilabel_num.text = num + "";
		if (uisprite && uisprite_bg)
        {
			string title = DataMgr.GetIcon (id);
			IconData iconx = Helper.GetIconSprite(title);
			uisprite.atlas = iconx.atlas;
			uisprite.spriteName = iconx.name;
			uisprite_bg.spriteName = DataMgr.GetQuality (id);
			if (DataMgr.GetItemType (id) == ItemType.Equip) {
			}else if(DataMgr.GetItemType(id) == ItemType.Hero){
			}else if(DataMgr.GetItemType(id) == ItemType.Pet){
			}else if(DataMgr.GetItemType(id) == ItemType.Egg){
				// Markers are only switched on in this method, never off.
				uiegg.gameObject.SetActive(true);
			}else if(DataMgr.GetItemType(id) == ItemType.SuiPian){
				uisuipian.gameObject.SetActive (true);
			} else {
			}
		}
    }
}

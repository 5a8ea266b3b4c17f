/*
 * Shows one item slot for the combining panel: icon, quality frame, quality-coloured name, the
 * count required and the count held in the player's bags.
 */
using UnityEngine;

public class GiftMixIconScript : MonoBehaviour
{
    public UISprite icon;
    public UILabel itemName;
    public UILabel itemNum;
    public UILabel NeedNum;
    public UISprite iconQ;
    public UISprite eggIcon;

    private int itemId = DataMgr.invalidValue;

    public void Refresh(int itemId, int tagNum)
    {
        // The id is stored before the lookup, so after an unknown id RefreshItemNum still reads
        // the bag count for that id while the other labels keep their old text.
        this.itemId = itemId;
        ItemsData itemData = DataMgr.GetItem(itemId);
        if (itemData == null)
        {
            Log.d("No Find Item ItemId = " + itemId);
            return;
        }
        NeedNum.text = tagNum.ToString();
        RefreshItemNum();
        itemName.text = DataMgr.AddStringColor(DataMgr.GetIdQuality(itemData.id), itemData.name);
        iconQ.spriteName = DataMgr.GetQualityByData(itemId);
        IconData iconData = Helper.GetIconSprite(DataMgr.GetItem(itemId).icon);
        icon.atlas = iconData.atlas;
        icon.spriteName = iconData.name;
    }

    public void RefreshItemNum()
    {
        itemNum.text = string.Format(DataMgr.GetString(-2046), GameMgr.GamePlayer.GetNumByBags(itemId));
    }

    void Start()
    {
        eggIcon.gameObject.SetActive(false);
    }
}

/*
 * Builds item cells under a parent object from one of three cached prefabs. Each cell is filled
 * through the base InitDropData, gets its selection marker hidden, and, for the medal factories,
 * has the item record attached so callers such as the ornament tab can later read its id and guid.
 * Each factory loads its prefab on first use. Destroying any instance resets all three caches, so
 * the next factory call loads again from resources. SetSelectItem toggles the marker after
 * creation.
 */
using UnityEngine;
using System;
using Random = UnityEngine.Random;
using static Player;

public class SelectSingleEquipScript : UiSingleEuip
{
    public UISprite selectIcon;
    public medals info;
    public UILabel itemName;

    /// <summary>
    /// Each factory loads its own prefab once and keeps it until OnDestroy clears the caches.
    /// </summary>
    protected static GameObject loadSingleInfoObj = null;
    private static GameObject loadSelectSingleObj = null;
    private static GameObject loadMutilSelectObj = null;

    void OnDestroy()
    {
        if (loadSingleInfoObj != null)
        {
            loadSingleInfoObj = null;
        }
        loadSelectSingleObj = null;
        loadMutilSelectObj = null;
    }
    /// <summary>
    /// Same steps as Create but from the highlight prefab; info must be non-null because info.id is
    /// read before anything is stored.
    /// </summary>
    public static SelectSingleEquipScript CreateHightLight(GameObject tag, int num, bool showNum, medals info)
    {
        SelectSingleEquipScript sv = null;
        if (loadSingleInfoObj == null)
        {
            loadSingleInfoObj = TalsaRiaMgr.LoadRes("UIs/EquipList/Prefabs/SelectHightLightSingleEquip");
        }
        GameObject obj = NGUITools.AddChild(tag, loadSingleInfoObj);
        sv = obj.GetComponent<SelectSingleEquipScript>();
        sv.InitDropData(info.id, num, showNum);
        sv.selectIcon.gameObject.SetActive(false);
        sv.info = info;
        return sv;
    }
    public static SelectSingleEquipScript Create(GameObject tag, int num, bool showNum, medals info)
    {
        SelectSingleEquipScript sv = null;
        if (loadSelectSingleObj == null)
        {
            loadSelectSingleObj = TalsaRiaMgr.LoadRes("UIs/EquipList/Prefabs/SelectSingleEquip");
        }
        GameObject obj = NGUITools.AddChild(tag, loadSelectSingleObj);
        sv = obj.GetComponent<SelectSingleEquipScript>();
        sv.InitDropData(info.id, num, showNum);
        sv.selectIcon.gameObject.SetActive(false);
        sv.info = info;
        return sv;
    }

    public static SelectSingleEquipScript CreateMutilSelectCell(GameObject tag, bool showNum,ItemReward info)
    {
        SelectSingleEquipScript sv = null;
        if (loadMutilSelectObj == null)
        {
            loadMutilSelectObj = TalsaRiaMgr.LoadRes("UIs/LiBao/MutileSelectSelCell");
        }
        GameObject obj = NGUITools.AddChild(tag, loadMutilSelectObj);
        sv = obj.GetComponent<SelectSingleEquipScript>();
        // Here the shown quantity comes from the reward itself, while Create and CreateHightLight
        // take num from the caller.
        sv.InitDropData(info.itemid, info.num, showNum);
        sv.selectIcon.gameObject.SetActive(false);

        // A quality equal to DataMgr.invalidValue means the reward carries none: SetQ is skipped
        // and the name colour falls back to the quality looked up from the item id.
        if (info.q != DataMgr.invalidValue)
        {
            sv.SetQ(info.q);
        }
        // itemName is optional, so only prefabs that wire a label get the coloured item name.
        if(sv.itemName != null)
        {
            int itemQ = 0;
            if (info.q != DataMgr.invalidValue)
            {
                itemQ = info.q;
            }
            else
            {
                itemQ = DataMgr.GetIdQualityByData((int)info.itemid);
            }
            sv.itemName.text = DataMgr.AddStringColor(itemQ, DataMgr.GetItemName((int)info.itemid));
        }
        
        return sv;
    }

    public void RefreshOrnamentInfo(medals info)
    {
        this.info = info;
    }

    public void SetSelectItem(bool sel)
    {
        selectIcon.gameObject.SetActive(sel);
    }
}

/*
 * Bag window that lists the player's items by tab. Each tab button selects a category, restyles
 * the tab sprites, and rebuilds one shared grid of cells from the player's bag dictionaries,
 * sorted by ascending quality. Touching a cell opens the shared detail panel for that item and
 * guid and remembers the cell as the current selection, which RefreshSingleIconUI and SetSelectue
 * work with. A static instance pointer, set in Awake and cleared in OnDestroy, lets
 * RefreshHuiZhangOrJieZhi redraw one ornament cell from outside while the ornament tab is shown.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using static Player;

public class UiEquip : MonoBehaviour
{
    public enum rightTab
    {
        ITEM = 0,
        PROPS = 1,
        EGG = 2,
        ShiPin = 3,
        UseItem = 4,
        MAXRIGHTTAB
    }
    /// <summary>
    /// MAXRIGHTTAB acts as "no tab yet": ResetAddEquip returns early on it, so the grid stays empty
    /// until a tab button is pressed.
    /// </summary>
    rightTab m_currTab = rightTab.MAXRIGHTTAB;

    public UIButton m_close;
    public UIButton[] m_tabButtons;
    public UISprite[] m_tabSprites;
    public UISprite[] m_tabButtonTitle;
    public GameObject[] m_scrollViews;
    public GameObject m_selectMask;


    TalsaRiaEquipBagDetailScript detailInfo;
    /// <summary>
    /// Holds the most recently awakened window; OnDestroy nulls it, so the static refresh does
    /// nothing once the window is gone.
    /// </summary>
    static UiEquip inst;
    public static GameObject Create()
    {
        return TalsaRiaMgr.CreateWindow("UIs/EquipList/Prefabs/EquipPanel");
    }

    void Awake()
    {
        inst = this;
    }
    void OnDestroy()
    {
        inst = null;
    }

    /// <summary>
    /// Cell last touched or matched by SetSelectue; RefreshSingleIconUI reads its count label.
    /// </summary>
    UiSingleEuip selectue;
    public static void RefreshHuiZhangOrJieZhi(int iconid, int guid)
    {
        // Acts only while the ShiPin tab is current, because only that tab fills the grid with
        // SelectSingleEquipScript cells that carry an info record.
        if (inst != null && inst.m_currTab == rightTab.ShiPin)
        {
            UIGrid grid = inst.m_scrollViews[0].transform.GetChild(0).GetComponent<UIGrid>();
            List<Transform> childs = grid.GetChildList();
            foreach (Transform child in childs)
            {
                SelectSingleEquipScript icon = child.GetComponent<SelectSingleEquipScript>();
                // Several cells can share an icon id, so the guid comparison picks the exact
                // piece; the first match re-inits that cell and the detail panel, then returns.
                // Both branches compare the same guid.
                if (icon != null && icon.info.id == iconid)
                {
                    int thisGuid = 0;
                    if (icon.info.IsOrnament())
                    {
                        thisGuid = icon.info.guid;
                        if (thisGuid == guid)
                        {
                            icon.InitData(icon.info.id);
                            inst.detailInfo.Init(iconid, guid);
                            return;
                        }
                    }
                    else
                    {
                        thisGuid = icon.info.guid;
                        if (thisGuid == guid)
                        {
                            icon.InitData(icon.info.id);
                            inst.detailInfo.Init(iconid, guid);
                            return;
                        }
                    }
                }
            }
        }
    }

    void Start()
    {

        this.StartHandle();
        // A detail panel must exist among the children; it starts hidden and is shown on the first
        // cell touch.
        this.detailInfo = this.GetComponentInChildren<TalsaRiaEquipBagDetailScript>();
        this.detailInfo.setParent(this);
        this.detailInfo.gameObject.SetActive(false);

        // Tab labels come from the string table; this order must match m_tabButtons and the
        // handler mapping in OnTabChanged.
        m_tabButtons[0].GetComponentInChildren<UILabel>().text = DataMgr.GetString(5151);
        m_tabButtons[1].GetComponentInChildren<UILabel>().text = DataMgr.GetString(5150);
        m_tabButtons[2].GetComponentInChildren<UILabel>().text = DataMgr.GetString(5152);
        m_tabButtons[3].GetComponentInChildren<UILabel>().text = DataMgr.GetString(5117);
        m_tabButtons[4].GetComponentInChildren<UILabel>().text = DataMgr.GetString(5526);
    }
    public void StartHandle()
    {
        EventDelegate.Add(this.m_close.onClick, this.Close);
        // Called from Start while m_currTab is still MAXRIGHTTAB, so at that point it only clears
        // the grid.
        this.ResetAddEquip();
    }
    UIButton current;
    /// <summary>
    /// Maps a button to its handler by index: button 0 shows PROPS (materials), 1 EGG, 2 ITEM
    /// (equipment), 3 ShiPin and 4 UseItem. A button not in the array still ends up stored in
    /// current.
    /// </summary>
    public void OnTabChanged(UIButton btn)
    {
        if (btn == m_tabButtons[0])
        {
            clickTabButton_1();
        }
        else if (btn == m_tabButtons[1])
        {
            clickTabButton_2();
        }
        else if (btn == m_tabButtons[2])
        {
            clickTabButton_3();
        }
        else if (btn == m_tabButtons[3])
        {
            clickTabButton_4();
        }
        else if (btn == m_tabButtons[4])
        {
            clickTabButton_5();
        }
        current = btn;
    }
    public void RefreshCurrentTab()
    {
        if (detailInfo != null)
        {
            detailInfo.canSell = false;
        }
        // Re-runs the handler of the last pressed tab, which rebuilds the grid; selling in the
        // detail panel is switched off and switched back on 0.5 s later through
        // Helper.DelayExecute. Before any tab press, current is null and no handler matches.
        OnTabChanged(current);

        Helper.DelayExecute(this, 0.5f, () =>
        {
            if (detailInfo != null)
            {
                detailInfo.canSell = true;
            }
        });
    }

    void ClearAllChildObj()
    {
        // The grid is the first child of the first scroll view, and every tab shares it.
        Transform tagScrollViewNoGrid = m_scrollViews[0].transform.GetChild(0);
        UiSingleEuip[] singleEquips = tagScrollViewNoGrid.gameObject.GetComponent<UIGrid>().GetComponentsInChildren<UiSingleEuip>();
        foreach (UiSingleEuip singleEquip in singleEquips)
        {
            singleEquip.OnTouchItemEvent -= HandleOnTouchItemEvent;
            // DestroyImmediate, unlike Destroy, removes the old cells from the hierarchy at once,
            // so Reposition and child counts later in the same frame see only the new cells.
            DestroyImmediate(singleEquip.gameObject);
        }
    }

    public void ResetAddEquip()
    {
        Transform tagScrollViewNoGrid = m_scrollViews[0].transform.GetChild(0);

        ClearAllChildObj();

        // Shared cell prefab for every tab except ShiPin, whose cells come from
        // SelectSingleEquipScript.Create instead.
        GameObject pbj = Resources.Load("UIs/EquipList/Prefabs/singleEquip") as GameObject;

        switch (m_currTab)
        {
            case rightTab.EGG:
                List<Egg> listEgg = new List<Egg>();
                foreach (Egg egg in GameMgr.GamePlayer.EggDic.Values)
                {
                    listEgg.Add(egg);
                }
                //Sort
                listEgg.Sort((Egg befor, Egg after) =>
                {
                    int beforQ = DataMgr.GetIdQuality(befor.id);
                    int afterQ = DataMgr.GetIdQuality(after.id);
                    if (beforQ < afterQ)
                    {
                        return -1;
                    }
                    else if (beforQ > afterQ)
                    {
                        return 1;
                    }
                    return 0;
                });

                foreach (Player.Egg egg in listEgg)
                {
                    var item = InsertCellObj(egg.id, tagScrollViewNoGrid.gameObject, pbj);
                    UiSingleEuip singleItem = item.GetComponent<UiSingleEuip>();
                    if (singleItem != null)
                    {
                        // Egg icons are forced to 97 by 97 after InitData has set them up.
                        singleItem.m_iconSprite.SetDimensions(97, 97);
                    }
                }

                break;
            case rightTab.ITEM:
                List<Props> listEquip = new List<Props>();
                
                foreach (Props prop in GameMgr.GamePlayer.Bag_props.Values)
                {
                    // Only props typed Equip land here; Material props go to PROPS and Item props
                    // to UseItem, all read from the same Bag_props dictionary.
                    if(DataMgr.GetItemType(prop.ID) == ItemType.Equip)
                    {
                        listEquip.Add(prop);
                    }
                    
                }

                //Sort
                listEquip.Sort((Props befor, Props after) =>
                {
                    int beforQ = DataMgr.GetIdQuality(befor.ID);
                    int afterQ = DataMgr.GetIdQuality(after.ID);
                    if (beforQ < afterQ)
                    {
                        return -1;
                    }
                    else if (beforQ > afterQ)
                    {
                        return 1;
                    }
                    return 0;
                });

                foreach (Player.Props prop in listEquip)
                {
                    InsertCellObj(prop.ID, tagScrollViewNoGrid.gameObject, pbj);
                }

                break;
            case rightTab.PROPS:
                List<Props> listMt = new List<Props>();
                listMt.Clear();
                
                
                foreach (Props prop in GameMgr.GamePlayer.Bag_props.Values)
                {
                    if(DataMgr.GetItemType(prop.ID) == ItemType.Material)
                    {
                        listMt.Add(prop);
                    }
                    
                }

                listMt.Sort((Props befor, Props after) =>
                {
                    int beforQ = DataMgr.GetIdQuality(befor.ID);
                    int afterQ = DataMgr.GetIdQuality(after.ID);
                    if (beforQ < afterQ)
                    {
                        return -1;
                    }
                    else if (beforQ > afterQ)
                    {
                        return 1;
                    }
                    return 0;
                });

                foreach (Props prop in listMt)
                {
                    InsertCellObj(prop.ID, tagScrollViewNoGrid.gameObject, pbj);
                }
                break;
            case rightTab.ShiPin:
                List<ItemsData> listOrna = new List<ItemsData>();
                List<ItemsData> listHui = new List<ItemsData>();

                foreach (medals items in GameMgr.GamePlayer.Bag_Ornament.Values)
                {
                    listOrna.Add(items);
                }
                foreach (medals items in GameMgr.GamePlayer.Bag_Medals.Values)
                {
                    listHui.Add(items);
                }

                // Ornaments and medals are sorted separately by their stored quality, then medals
                // are appended, so every ornament comes before every medal: ornaments q2, q1 and a
                // medal q1 list as ornament q1, ornament q2, medal q1.
                listOrna.Sort((ItemsData befor, ItemsData after) =>
                {
                    if (befor.quality < after.quality)
                    {
                        return -1;
                    }
                    else if (befor.quality > after.quality)
                    {
                        return 1;
                    }
                    return 0;
                });


                listHui.Sort((ItemsData befor, ItemsData after) =>
                {
                    if (befor.quality < after.quality)
                    {
                        return -1;
                    }
                    else if (befor.quality > after.quality)
                    {
                        return 1;
                    }
                    return 0;
                });

                listOrna.AddRange(listHui);

                foreach (ItemsData items in listOrna)
                {
                    // Entries that are not medals are skipped; each medal's guid is passed on so
                    // the cell is built from the record found by that guid.
                    if (items is medals)
                    {
                        medals it = items as medals;
                        InsertSelectCellObj(items.id, it.guid, tagScrollViewNoGrid.gameObject);
                    }
                }
                break;
            case rightTab.UseItem:
                List<Props> listUse = new List<Props>();
                foreach (Props prop in GameMgr.GamePlayer.Bag_props.Values)
                {
                    // Ids of -1 are kept out of the usable-item list.
                    if (DataMgr.GetItemType(prop.ID) == ItemType.Item && prop.ID!=-1)
                    {
                        listUse.Add(prop);
                    }
                    
                }

                //Sort
                listUse.Sort((Props befor, Props after) =>
                {
                    int beforQ = DataMgr.GetIdQuality(befor.ID);
                    int afterQ = DataMgr.GetIdQuality(after.ID);
                    if (beforQ < afterQ)
                    {
                        return -1;
                    }
                    else if (beforQ > afterQ)
                    {
                        return 1;
                    }
                    return 0;
                });

                foreach (Player.Props prop in listUse)
                {
                    InsertCellObj(prop.ID, tagScrollViewNoGrid.gameObject, pbj);
                }
                break;
            default:
                // Returning here skips ResetPosition and Reposition; this is the MAXRIGHTTAB case,
                // after the grid has already been cleared.
                return;
        }
        // The scroll position is reset first, then the grid lays out the newly added children.
        this.m_scrollViews[0].GetComponent<UIScrollView>().ResetPosition();
        tagScrollViewNoGrid.gameObject.GetComponent<UIGrid>().Reposition();
    }
    //刷新UI根页面的当前选中的元素的显示
    public void RefreshSingleIconUI(int itemId, int num)
    {
        if (this.selectue == null || this.selectue.m_num == null)
        {
            return;
        }
        // m_num.text must hold a plain integer, or int.Parse throws. A lower count than shown only
        // rewrites the label from the bags; an equal or higher count rebuilds the whole grid.
        // Shown 5 with num 3 sets the label to GetNumByBags(itemId); num 5 triggers ResetAddEquip.
        int tempNum = int.Parse(this.selectue.m_num.text);
        if (num < tempNum)
        {
            this.selectue.m_num.text = GameMgr.GamePlayer.GetNumByBags(itemId).ToString();
        }
        else
        {
            this.ResetAddEquip();
        }
    }

    GameObject InsertSelectCellObj(int itemid, int guid, GameObject tag)
    {
        SelectSingleEquipScript go = null;
        // JieZhi items are looked up among ornaments by guid, all other items among medals; a
        // nonzero bding shows the selection marker. The guid must resolve to a record, since
        // Create reads its id.
        if(DataMgr.GetItemType(itemid) == ItemType.JieZhi)
        {
            Player.medals mla = GameMgr.GamePlayer.GetOrnamentByGuid(guid);
            go = SelectSingleEquipScript.Create(tag, 1, false, mla);
            go.SetSelectItem(mla.bding == 0 ? false : true);
        }
        else
        {
            Player.medals mla = GameMgr.GamePlayer.GetMedalsItemByGuid(guid);
            go = SelectSingleEquipScript.Create(tag, 1, false, mla);
            go.SetSelectItem(mla.bding == 0 ? false : true);
        }
        go.InitData(itemid, guid);
        // Removing before adding keeps at most one subscription if the same cell passes through
        // here twice.
        go.OnTouchItemEvent -= HandleOnTouchItemEvent;
        go.OnTouchItemEvent += HandleOnTouchItemEvent;
        return go.gameObject;
    }

    GameObject InsertCellObj(int itemid, GameObject tag, GameObject p)
    {
        GameObject go = NGUITools.AddChild(tag, p);
        UiSingleEuip ue = go.GetComponent<UiSingleEuip>();
        ue.InitData(itemid);
        ue.OnTouchItemEvent -= HandleOnTouchItemEvent;
        ue.OnTouchItemEvent += HandleOnTouchItemEvent;
        return go;
    }
    void HandleOnTouchItemEvent(UiSingleEuip icon, int itemId)
    {
        // The panel is shown on the first touch and then re-initialised for each touched item id
        // and the cell's guid.
        if (!detailInfo.gameObject.activeSelf)
        {
            detailInfo.gameObject.SetActive(true);
        }
        this.detailInfo.Init(itemId, icon.guid);
        this.selectue = icon;
    }

    public void EndClear()
    {
        EventDelegate.Remove(this.m_close.onClick, this.Close);
        EventDelegate.Remove(this.m_tabButtons[0].onClick, this.clickTabButton_1);
        EventDelegate.Remove(this.m_tabButtons[1].onClick, this.clickTabButton_2);
    }

    private void Close()
    {
        this.EndClear();
        // Unreferenced assets are unloaded before the window object itself is destroyed.
        Resources.UnloadUnusedAssets();
        Destroy(this.gameObject);
    }
    #region 按钮事件
    /// <summary>
    /// Each tab handler stores its tab and restyles all five tabs: the chosen one gets the bbfyl
    /// background at depth 3 and its title sprite takes the _l name, while the others get bbfya at
    /// depth 1. Then the grid is rebuilt. The index++ on each depth assignment steps to the next
    /// tab, so all three arrays need at least five entries.
    /// </summary>
    private void clickTabButton_1()
    {
        clickButtonByTabMask(rightTab.PROPS);
        int index = 0;
        this.m_tabSprites[index].spriteName = "bbfyl"; this.m_tabButtonTitle[index].spriteName = "cl_l"; this.m_tabSprites[index++].depth = 3;
        this.m_tabSprites[index].spriteName = "bbfya"; this.m_tabButtonTitle[index].spriteName = "md_a"; this.m_tabSprites[index++].depth = 1;
        this.m_tabSprites[index].spriteName = "bbfya"; this.m_tabButtonTitle[index].spriteName = "xhp_a"; this.m_tabSprites[index++].depth = 1;
        this.m_tabSprites[index].spriteName = "bbfya"; this.m_tabButtonTitle[index].spriteName = "tj_a"; this.m_tabSprites[index++].depth = 1;
        this.m_tabSprites[index].spriteName = "bbfya"; this.m_tabButtonTitle[index].spriteName = "tj_a"; this.m_tabSprites[index++].depth = 1;
        this.ResetAddEquip();
    }
    private void clickTabButton_2()
    {
        clickButtonByTabMask(rightTab.EGG);
        int index = 0;
        this.m_tabSprites[index].spriteName = "bbfya"; this.m_tabButtonTitle[index].spriteName = "cl_a"; this.m_tabSprites[index++].depth = 1;
        this.m_tabSprites[index].spriteName = "bbfyl"; this.m_tabButtonTitle[index].spriteName = "md_l"; this.m_tabSprites[index++].depth = 3;
        this.m_tabSprites[index].spriteName = "bbfya"; this.m_tabButtonTitle[index].spriteName = "xhp_a"; this.m_tabSprites[index++].depth = 1;
        this.m_tabSprites[index].spriteName = "bbfya"; this.m_tabButtonTitle[index].spriteName = "tj_a"; this.m_tabSprites[index++].depth = 1;
        this.m_tabSprites[index].spriteName = "bbfya"; this.m_tabButtonTitle[index].spriteName = "tj_a"; this.m_tabSprites[index++].depth = 1;
        this.ResetAddEquip();
    }
    private void clickTabButton_3()
    {
        clickButtonByTabMask(rightTab.ITEM);
        int index = 0;
        this.m_tabSprites[index].spriteName = "bbfya"; this.m_tabButtonTitle[index].spriteName = "cl_a"; this.m_tabSprites[index++].depth = 1;
        this.m_tabSprites[index].spriteName = "bbfya"; this.m_tabButtonTitle[index].spriteName = "md_a"; this.m_tabSprites[index++].depth = 1;
        this.m_tabSprites[index].spriteName = "bbfyl"; this.m_tabButtonTitle[index].spriteName = "xhp_l"; this.m_tabSprites[index++].depth = 3;
        this.m_tabSprites[index].spriteName = "bbfya"; this.m_tabButtonTitle[index].spriteName = "tj_a"; this.m_tabSprites[index++].depth = 1;
        this.m_tabSprites[index].spriteName = "bbfya"; this.m_tabButtonTitle[index].spriteName = "tj_a"; this.m_tabSprites[index++].depth = 1;
        ResetAddEquip();
    }
    private void clickTabButton_4()
    {
        clickButtonByTabMask(rightTab.ShiPin);
        int index = 0;
        this.m_tabSprites[index].spriteName = "bbfya"; this.m_tabButtonTitle[index].spriteName = "cl_a"; this.m_tabSprites[index++].depth = 1;
        this.m_tabSprites[index].spriteName = "bbfya"; this.m_tabButtonTitle[index].spriteName = "md_a"; this.m_tabSprites[index++].depth = 1;
        this.m_tabSprites[index].spriteName = "bbfya"; this.m_tabButtonTitle[index].spriteName = "xhp_a"; this.m_tabSprites[index++].depth = 1;
        this.m_tabSprites[index].spriteName = "bbfyl"; this.m_tabButtonTitle[index].spriteName = "tj_l"; this.m_tabSprites[index++].depth = 3;
        this.m_tabSprites[index].spriteName = "bbfya"; this.m_tabButtonTitle[index].spriteName = "tj_l"; this.m_tabSprites[index++].depth = 1;
        ResetAddEquip();
    }

    void clickTabButton_5()
    {
        clickButtonByTabMask(rightTab.UseItem);
        int index = 0;
        this.m_tabSprites[index].spriteName = "bbfya"; this.m_tabButtonTitle[index].spriteName = "cl_a"; this.m_tabSprites[index++].depth = 1;
        this.m_tabSprites[index].spriteName = "bbfya"; this.m_tabButtonTitle[index].spriteName = "md_a"; this.m_tabSprites[index++].depth = 1;
        this.m_tabSprites[index].spriteName = "bbfya"; this.m_tabButtonTitle[index].spriteName = "xhp_a"; this.m_tabSprites[index++].depth = 1;
        this.m_tabSprites[index].spriteName = "bbfya"; this.m_tabButtonTitle[index].spriteName = "tj_l"; this.m_tabSprites[index++].depth = 1;
        this.m_tabSprites[index].spriteName = "bbfyl"; this.m_tabButtonTitle[index].spriteName = "tj_l"; this.m_tabSprites[index++].depth = 3;
        ResetAddEquip();
    }

    void clickButtonByTabMask(rightTab rt)
    {
        // Only records the tab; the calling handler rebuilds the grid afterwards.
        if (m_currTab != rt)
        {
            m_currTab = rt;
        }
    }
    #endregion

    /// <summary>
    /// Finds the first cell whose ItemId matches, simulates a touch on it so the detail panel
    /// opens, and records it as the selection. With no match, selectue stays unchanged. Every grid
    /// child must carry a UiSingleEuip, or the lookup fails on null.
    /// </summary>
    public void SetSelectue(int itemId)
    {
        Transform tagScrollViewNoGrid = this.m_scrollViews[0].transform.GetChild(0);
        UIGrid gridScore = tagScrollViewNoGrid.GetComponent<UIGrid>();
        for (int currIndex = 0; currIndex < tagScrollViewNoGrid.childCount; currIndex++)
        {
            UiSingleEuip singleEquip = tagScrollViewNoGrid.GetChild(currIndex).GetComponent<UiSingleEuip>();
            if (singleEquip.ItemId == itemId)
            {
                singleEquip.OnTouchItem();
                this.selectue = singleEquip;
                break;
            }
        }
    }
}

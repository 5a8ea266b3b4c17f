/*
 * Lists the preview heroes that DataMgr returns for a ShowType, as icons in one scroll grid.
 * Create opens the window and then stores the type. Unity calls Start after Awake, so the type is
 * already set when Start reads it to choose the title and fill the grid.
 */
using UnityEngine;
using System.Collections.Generic;

public class DropGallery : MonoBehaviour
{
    public UIGrid profGrid;
    public UILabel titleStr;

    public GameObject IconPrefabs;

    /// <summary>
    /// Set in Awake, so it refers to the most recently created window.
    /// </summary>
    public static DropGallery inst;
    public List<HeroPreviewData> allGDs = new List<HeroPreviewData>();

    public enum ShowType
    {
        heroGamble,
        petGamble,
        goldGamble
    }
    ShowType showType;

    public static void Create(ShowType showType)
    {
        DropGallery inst = TalsaRiaMgr.CreateWindow<DropGallery>("UIs/Gallery/DropHeroGallery");
        inst.showType = showType;
    }

    void Awake()
    {
        inst = this;
    }

    void Start()
    {
        switch (showType)
        {
            case ShowType.heroGamble:
            case ShowType.petGamble:
                // Hero and pet gambles share one title string, and gold gamble uses another.
                titleStr.text = DataMgr.GetString(5283);
                break;
            case ShowType.goldGamble:
                titleStr.text = DataMgr.GetString(5284);
                break;
        }

        InitAttriGrid();
    }

    void InitAttriGrid()
    {
        //所有英雄
        allGDs = DataMgr.GetHeroPreviewData(showType);

        // Adds one icon per preview entry under profGrid, in the order the data source returns
        // them.
        foreach (HeroPreviewData hero in allGDs)
        {
            GameObject parent = profGrid.gameObject;
            GameObject g = NGUITools.AddChild(parent, IconPrefabs);
            GalleryIcon gi = g.GetComponent<GalleryIcon>();
            gi.heroid = hero.HeroID;
            
            //最大品质
            if (showType == ShowType.heroGamble || showType == ShowType.petGamble)
            {
                // Hero and pet gambles show maxq from the gallery entry, while gold gamble shows
                // q.
                gi.heroq = DataMgr.GetGalleryDatasByHeroId(hero.HeroID).maxq;   
            }
            else
            {
                gi.heroq = DataMgr.GetGalleryDatasByHeroId(hero.HeroID).q;   
            }


            gi.loadFromBag = false;
            gi.showEnableQianNengOrChanChu = false;
            gi.checkBagSetColor = false;
        }

        // The grid lays out the new children, and the scroll view is reset so the list starts at
        // its beginning.
        profGrid.repositionNow = true;
        profGrid.GetComponentInParent<UIScrollView>().ResetPosition();       
    }

    /// <summary>
    /// Comparison for List.Sort that puts higher quality first; within equal quality, IDs below
    /// 2000 go before IDs of 2000 or more. Example: qualities 3 vs 5 give 2, so the second hero
    /// comes first.
    /// </summary>
    int Sort(HeroPreviewData hero1, HeroPreviewData hero2)
    {
        HeroData data1 = DataMgr.GetHero(hero1.HeroID);
        HeroData data2 = DataMgr.GetHero(hero2.HeroID);

        if (data1.quality < data2.quality)
        {
            return 2;
        }
        else if (data1.quality > data2.quality)
        {
            return -2;
        }
        else if (data1.quality == data2.quality)
        {
            if (data1.ID < 2000 && data2.ID >= 2000)
            {
                return -1;
            }
            else if (data1.ID >= 2000 && data2.ID < 2000)
            {
                return 1;
            }
        }

        return 0;
    }            
}

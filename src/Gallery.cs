/*
 * Shows the hero catalogue in two modes: a default view with one grid per race group, and a single
 * grid filtered from a popup. Start hooks up the popup and the optional combo-skill button, then
 * InitAttriGrid sorts DataMgr.galleryDatas into race buckets and passes each bucket to InitGrid,
 * which clears a grid and refills it. Choosing a popup entry calls InitProfGrid, which hides the
 * race view, shows the filtered grid and rebuilds it. Both paths replace allGDs with the entries
 * on screen, in display order.
 */
using UnityEngine;
using System.Collections.Generic;

public class Gallery : MonoBehaviour {
    public UIButton comboSkillBtn;
    public UIGrid lightGrid;
    public UIGrid iceGrid;
    public UIGrid fireGrid;
    public UIGrid backGrid;
	public UIGrid parentGrid;
    public UIWidget dragObj;

    public UISprite attributeSp;
    public UIPopupList filterPopup;
    public UIGrid profGrid;
    public UIWidget profGridDragObj;

    public GameObject IconPrefabs;

    /// <summary>
    /// Assigned in Awake, so it holds the latest window.
    /// </summary>
    public static Gallery inst;
    public List<GalleryData> allGDs = new List<GalleryData>();

    public static void Create()
    {
        TalsaRiaMgr.CreateWindow("UIs/Gallery/HeroGallery");
    }

    void Awake()
    {
        inst = this;
    }

    void Start()
    {
        attributeSp.gameObject.SetActive(false);
        EventDelegate.Add(filterPopup.onChange, OnChangeFilter);
        if (comboSkillBtn != null)
        {
            EventDelegate.Add(comboSkillBtn.onClick, OnTouchComboSkillBtn);
        }
        InitAttriGrid();
    }

    void InitAttriGrid()
    {
		// Row height scales with the configured row count: galleryRow 3 gives 3*150+20 = 470, and
		// the drag area becomes four such rows, 1880.
		parentGrid.cellHeight=(int)DataMgr.Config["galleryRow"]*150+20;
		dragObj.SetDimensions(dragObj.width, (int)parentGrid.cellHeight * 4);
		List<GalleryData> lightGameds = new List<GalleryData>();
		List<GalleryData> humanGameds = new List<GalleryData>();
		List<GalleryData> iceGameds = new List<GalleryData>();
		List<GalleryData> fireGameds = new List<GalleryData>();
        List<GalleryData> chaosGameds = new List<GalleryData>();

        // Entries whose race is none of these five are left out of every grid.
        foreach(GalleryData gds in DataMgr.galleryDatas)
        {
            HeroData h = DataMgr.GetHero(gds.ID);
            switch ((HeroRaceType)(h.race))
            {
                case HeroRaceType.Orc: lightGameds.Add(gds); break;
                case HeroRaceType.Human: humanGameds.Add(gds); break;
                case HeroRaceType.Elf: iceGameds.Add(gds); break;
                case HeroRaceType.Undead: fireGameds.Add(gds); break;
                case HeroRaceType.Chaos: chaosGameds.Add(gds); break;
            }
        }
        
		// Orc and Human entries share lightGrid and are sorted together. Because humanGameds is
		// cleared afterwards, human entries enter allGDs once, through lightGameds.
		lightGameds.AddRange(humanGameds);
		humanGameds.Clear();
		InitGrid(lightGameds, lightGrid);
		InitGrid(iceGameds, iceGrid);
		InitGrid(fireGameds, fireGrid);
		InitGrid(chaosGameds, backGrid);
        // InitGrid sorts each list in place, so allGDs ends up in the same order as the icons.
        allGDs.Clear();
        allGDs.AddRange(lightGameds);
        allGDs.AddRange(humanGameds);
        allGDs.AddRange(iceGameds);
        allGDs.AddRange(fireGameds);
        allGDs.AddRange(chaosGameds);
    }

    void InitGrid(List<GalleryData> gds, UIGrid grid)
    {
        gds.Sort(Sort);

        List<Transform> lightList = grid.GetChildList();
        foreach (Transform t in lightList)
        {
            // DestroyImmediate removes the old icons at once, so they are gone from the hierarchy
            // before the new ones are added.
            DestroyImmediate(t.gameObject);
        }

        GameObject parent = grid.gameObject;
        foreach (GalleryData g in gds)
        {
            GameObject gg = NGUITools.AddChild(parent, IconPrefabs);
            GalleryIcon gi = gg.GetComponent<GalleryIcon>();
            gi.heroid = g.ID;
            gi.heroq = g.q;
        }

        grid.repositionNow = true;
    }

    /// <summary>
    /// Sorts by descending q, and breaks ties by putting IDs below 2000 before IDs of 2000 or more.
    /// Example: q 4 vs q 6 returns 2, so v2 goes first. List.Sort uses only the sign.
    /// </summary>
    static int Sort(GalleryData v1, GalleryData v2)
    {
        if (v1.q < v2.q)
        {
            return 2;
        }
        else if (v1.q > v2.q)
        {
            return -2;
        }
        else if (v1.q == v2.q)
        {
            if (v1.ID < 2000 && v2.ID >= 2000)
            {
                return -1;
            }
            else if (v1.ID >= 2000 && v2.ID < 2000)
            {
                return 1;
            }
        }

        return 0;
    }

    /// <summary>
    /// Maps the selected popup text to a filter code by comparing it with each item in order. Item
    /// 0 shows everything, items 1 to 5 give race codes 10 to 14, and items 6 to 8 give profession
    /// types 1 to 3. A value that matches no item changes nothing.
    /// </summary>
    void OnChangeFilter()
    {
        if (filterPopup.value == filterPopup.items[0])
        {
            InitProfGrid(DataMgr.invalidValue);
        }
        else if (filterPopup.value == filterPopup.items[1])
        {
            InitProfGrid(10);
        }
        else if (filterPopup.value == filterPopup.items[2])
        {
            InitProfGrid(11);
        }
        else if (filterPopup.value == filterPopup.items[3])
        {
            InitProfGrid(12);
        }
        else if (filterPopup.value == filterPopup.items[4])
        {
            InitProfGrid(13);
        }
        else if (filterPopup.value == filterPopup.items[5])
        {
            InitProfGrid(14);
        }
        else if (filterPopup.value == filterPopup.items[6])
        {
            InitProfGrid(1);
        }
        else if (filterPopup.value == filterPopup.items[7])
        {
            InitProfGrid(2);
        }
        else if (filterPopup.value == filterPopup.items[8])
        {
            InitProfGrid(3);
        }
    }

    void InitProfGrid(int proType)
    {
        parentGrid.transform.parent.gameObject.SetActive(false);
        profGrid.transform.parent.gameObject.SetActive(true);
        List<GalleryData> gameds = new List<GalleryData>();
        // Codes of 10 and above are races. The icon index is proType - 10 + 1, so 12 shows race
        // icon 3, and the switch picks the matching HeroRaceType.
        if (proType >= 10)
        {
            attributeSp.gameObject.SetActive(true);
            attributeSp.spriteName = DataMgr.GetHeroRaceIconName(proType - 10 + 1);
            HeroRaceType race = HeroRaceType.Orc;
            switch (proType)
            {
                case 10: race = HeroRaceType.Orc; break;
                case 11: race = HeroRaceType.Human; break;
                case 12: race = HeroRaceType.Elf; break;
                case 13: race = HeroRaceType.Undead; break;
                case 14: race = HeroRaceType.Chaos; break;
                default: break;
            }
            foreach (GalleryData gds in DataMgr.galleryDatas)
            {
                HeroData h = DataMgr.GetHero(gds.ID);
                if ((int)race == h.race)
                {
                    gameds.Add(gds);
                }
            }
        }
        else if (proType == DataMgr.invalidValue)
        {
            // The all-heroes filter and the profession filters hide the race badge.
            attributeSp.gameObject.SetActive(false);
            foreach (GalleryData gds in DataMgr.galleryDatas)
            {
                gameds.Add(gds);
            }
        }
        else
        {
            attributeSp.gameObject.SetActive(false);
            foreach (GalleryData gds in DataMgr.galleryDatas)
            {
                HeroData h = DataMgr.GetHero(gds.ID);
                // Here the code is matched against the hero's ProType.
                if (h.ProType == proType)
                {
                    gameds.Add(gds);
                }
            }
        }

        gameds.Sort(Sort);

        List<Transform> lightList = profGrid.GetChildList();
        foreach (Transform t in lightList)
        {
            DestroyImmediate(t.gameObject);
        }

        GameObject parent = profGrid.gameObject;
        foreach (GalleryData g in gameds)
        {
            GameObject gg = NGUITools.AddChild(parent, IconPrefabs);
            GalleryIcon gi = gg.GetComponent<GalleryIcon>();
            gi.heroid = g.ID;
            gi.heroq = g.q;
        }

        profGrid.repositionNow = true;
        profGrid.GetComponentInParent<UIScrollView>().ResetPosition();

        // Height uses integer division, eight entries per row: 20 entries give 20/8*150+20 = 320,
        // while 7 entries give only 20.
        profGridDragObj.SetDimensions(profGridDragObj.width, gameds.Count / 8 * 150 + 20);

        allGDs.Clear();
        allGDs.AddRange(gameds);
    }

    void OnTouchComboSkillBtn()
    {
        TalsaRiaComboSkillPanelScript.CreateWithCloseLastCall(gameObject);
    }
}

/*
 * Builds and drives the left-hand list of the roles screen, which has two tabs. The first tab
 * holds one entry per owned hero or pet, chosen by the static NewUiShowRoles.s_clickTab. The
 * second tab holds one entry per soul fragment of that same kind. Each tab switch clears and
 * rebuilds its grid, then selects an entry; on the first tab that runs through
 * NewUiSingleRole.VirtualClick back into ClickRoleButtonById and out to clickRoleButtonByIdEvent
 * subscribers. Entries share one selectMask object that the clicked entry creates or re-parents. A
 * hero ID passed to SetZhaoHuanId is used by the next first-tab rebuild and selection, then reset.
 */
using System;
using System.Text;
using System.Collections.Generic;
using UnityEngine;
using LitJson;


public class NewUiRoleWindow : MonoBehaviour
{
    public enum ButtonTabs
    {
        TAB_1,
        TAB_2,
    };
    
    public UILabel m_tab_1_UILabel;
    public UILabel m_tab_2_UILabel;
	public UIButton tabHero;
	public UIButton tabSuiPian;
	public GameObject m_tab_1_ScrollView;
    public GameObject m_tab_2_ScrollView;
    public Transform m_tab_1_gridT;
    public Transform m_tab_2_gridT;
    [HideInInspector] public GameObject selectMask;
    public GameObject RoleMessageWindow;
    public GameObject SuiPianWindow  ;
    private List<NewUiSingleRole> m_tab_1_List = new List<NewUiSingleRole>();
    /// <summary>
    /// Keyed by fragment prop ID so SelectFirstSuiPian can click an entry by the ID held in
    /// SeclectHeroSuiPian.
    /// </summary>
    private Dictionary<int, GameObject> m_tab_2_List = new Dictionary<int, GameObject>();

    public GameObject TiShiIcon1;
    public GameObject TiShiIcon2;
    
    /// <summary>
    /// Fragment ID to select when the second tab opens; NfSuiPianGrid.OnClick writes it, and
    /// createGrid_2_Elements fills it with the first sorted fragment while it is still 0.
    /// </summary>
    [HideInInspector] public int SeclectHeroSuiPian;
    /// <summary>
    /// -1 means no pending hero; any other value is moved to the front of the list and selected on
    /// the next first-tab rebuild.
    /// </summary>
    private int zhaoHuanHeroId = -1;
    /// <summary>
    /// Last gridMgr sent to subscribers: ClickRoleButtonById uses it to ignore a repeat click on
    /// the same object, and defaultShowFirstRole uses its roleId to reselect the same role after a
    /// rebuild.
    /// </summary>
    private UiFormation.gridMgr m_lastMgr = null;

    public delegate void clickButtonByIdDelegate(UiFormation.gridMgr gm);
    public event clickButtonByIdDelegate clickRoleButtonByIdEvent;
    public static NewUiRoleWindow Inst;

    void Awake()
    {
        // NfSuiPianGrid reaches selectMask through this static.
        Inst = this;
        m_tab_1_ScrollView.SetActive(false);
        m_tab_2_ScrollView.SetActive(false);
    }

    void OnEnable()
    {
        // Awake has just hidden both scroll views, so the first enable rebuilds nothing and Start
        // opens tab 1; later re-enables rebuild whichever tab was showing so it reflects the
        // current bag.
        if(m_tab_1_ScrollView.gameObject.activeSelf)
        {
            if(NewUiRoleMsgWindow.inst!=null)
            {
                NewUiRoleMsgWindow.inst.forceFillHello=true;
            }
            clickTab_1();
        }
        if(m_tab_2_ScrollView.gameObject.activeSelf)
        {
            clickTab_2();
        }    
    }
    
    void Start ()
    {
        if (NewUiShowRoles.s_clickTab == NewUiShowRoles.clickTab.CLICK_HERO)
        {
            m_tab_1_UILabel.text = DataMgr.GetString(37);
            m_tab_2_UILabel.text = DataMgr.GetString(39);
        }
        else if (NewUiShowRoles.s_clickTab == NewUiShowRoles.clickTab.CLICK_PET)
        {
            m_tab_1_UILabel.text = DataMgr.GetString(38);
            m_tab_2_UILabel.text = DataMgr.GetString(39);
        }
        clickTab_1();
        TiShiIcon1.SetActive(false);
	}
	
    /// <summary>
    /// Rebuilds only when the pressed tab is not already showing, so pressing the active tab keeps
    /// the current selection.
    /// </summary>
    void OnTabChanged(UIButton btn)
    {
        if(btn == this.tabHero)
        {
            if(!m_tab_1_ScrollView.activeSelf)
                this.clickTab_1();
        }
        else if(btn == this.tabSuiPian)
        {
            if(!m_tab_2_ScrollView.activeSelf)
                this.clickTab_2();
        }
    }
    
    /// <summary>
    /// Picks the entry to select in this order: the pending zhaoHuanHeroId, else the roleId of the
    /// last selection, else the first entry. Example: no pending ID, last roleId 1005 no longer in
    /// the list, so Find returns null and entry 0 is clicked.
    /// </summary>
    public void defaultShowFirstRole()
    {
        SuiPianWindow.SetActive(false);
        // Relies on clearGrid_1_Elements using DestroyImmediate, so childCount here counts only
        // the entries just created.
        if (m_tab_1_gridT.childCount == 0)
        {
            RoleMessageWindow.SetActive(false);
            return;
        }
        RoleMessageWindow.SetActive(true);
        int selHeroId = zhaoHuanHeroId;
        if (selHeroId == -1 && m_lastMgr != null)
        {
            selHeroId = m_lastMgr.roleId;
        }
        // Reset here so a pending ID is applied to one rebuild only.
        zhaoHuanHeroId = -1;
        NewUiSingleRole tmpSelectRole = m_tab_1_List.Find ((NewUiSingleRole r) => {
            return r.m_myMsg.roleId == selHeroId;
        });
        if(tmpSelectRole==null && m_tab_1_List.Count>0)
        {
            tmpSelectRole = m_tab_1_List[0];
        }
        if(tmpSelectRole != null)
        {
            // createGrid_1_Elements makes a new gridMgr for every entry, so this never equals the
            // previous m_lastMgr and the event fires even when the same role is reselected.
            tmpSelectRole.VirtualClick ();
        }
    }
    public void EndClear()
    {
        clearGrid_1_Elements ();
        clearGrid_2_Elements ();
    }
    private void clickTab_1()
    {
        if (NewUiShowRoles.s_clickTab == NewUiShowRoles.clickTab.CLICK_HERO)
            TiShiIcon2.SetActive(Helper.GetSoulsTip_Hero ());
        else
            TiShiIcon2.SetActive(Helper.GetSoulsTip_Pet ());
        // The old mask was a child of an entry that the rebuild destroys along with its children,
        // so it is cleared and the next click creates a new one.
        selectMask = null;
        m_tab_1_ScrollView.SetActive (true);
        m_tab_2_ScrollView.SetActive (false);
        m_tab_1_UILabel.color = new Color (1, 1, 1, 1);
        m_tab_2_UILabel.color = new Color (0.5f, 0.5f, 0.5f, 1);
        // The grid is built and a role selected before Reposition and ResetPosition, so layout and
        // scroll position take in the new children.
        createGrid_1_Elements ();
        defaultShowFirstRole ();
        m_tab_1_gridT.gameObject.GetComponent<UIGrid> ().Reposition ();
        m_tab_1_gridT.transform.parent.GetComponent<UIScrollView> ().ResetPosition ();
        TiShiIcon1.SetActive(false);
    }
    
    public void clickTab_2()
    {
        selectMask = null;
        m_tab_1_ScrollView.SetActive (false);
        m_tab_2_ScrollView.SetActive (true);
        m_tab_1_UILabel.color = new Color (0.5f, 0.5f, 0.5f, 1);
        m_tab_2_UILabel.color = new Color (1, 1, 1, 1);
        createGrid_2_Elements ();
        // Uses the ID that createGrid_2_Elements may have just filled in.
        SelectFirstSuiPian (SeclectHeroSuiPian);
        m_tab_2_gridT.gameObject.GetComponent<UIGrid> ().Reposition ();
        m_tab_2_gridT.transform.parent.GetComponent<UIScrollView> ().ResetPosition ();
        TiShiIcon2.SetActive(false);
    }

    /// <summary>
    /// Swaps the right-hand panel to the fragment window whenever the player holds any fragments,
    /// whatever their kind; if id has no entry, no fragment is clicked.
    /// </summary>
    void SelectFirstSuiPian(int id)
    {
        if (GameMgr.GamePlayer.Bag_souls.Count > 0)
        {
            RoleMessageWindow.SetActive(false);
            SuiPianWindow.SetActive(true);
            if(m_tab_2_List.ContainsKey(id)){
                GameObject tmpObj2 = m_tab_2_List [id];
                NfSuiPianGrid tmpGrid = tmpObj2.GetComponent<NfSuiPianGrid> ();
                tmpGrid.OnClick ();
            }
        }
    }

    /// <summary>
    /// Steps: clear the old entries, gather heroes or pets, move the configured top hero to the
    /// front, sort, then move a pending summoned hero to the front, and create one entry each.
    /// </summary>
    public void createGrid_1_Elements()
    {
        clearGrid_1_Elements();
        GameObject a = TalsaRiaMgr.LoadRes("UIs/NewShowRoles/Prefabs/singleRole");

        List<Hero> tmpHeros = null;

        if (NewUiShowRoles.s_clickTab == NewUiShowRoles.clickTab.CLICK_HERO) 
        {
            tmpHeros = new List<Hero>(GameMgr.GamePlayer.Bag_heroes.Values); 

            int topHeroId = (int)DataMgr.Config["BagPlaceTopHero"];
            Hero tmph = tmpHeros.Find((Hero r)=>{ return r.ID == topHeroId;});

            // A later sort by fight value can still move this hero. It stays first only while the
            // player level is 12 or below, which skips the sort, or when it is strongest.
            if(tmph != null)
            {
                tmpHeros.Remove(tmph);
                tmpHeros.Insert(0, tmph);
            }

        } else if (NewUiShowRoles.s_clickTab == NewUiShowRoles.clickTab.CLICK_PET) {
            tmpHeros = new List<Hero> ();
            foreach (Pet petItem in GameMgr.GamePlayer.Bag_pets.Values) {
                tmpHeros.Add (petItem);
            }
        }
        SortBagHeroShow (tmpHeros);
        // Done after the sort so the pending hero comes first whatever its fight value.
        if (zhaoHuanHeroId != -1) {
            Hero tmpHero = null;
            for (int i=0; i<tmpHeros.Count; i++) {
                Hero r = tmpHeros [i];
                if (r.ID == zhaoHuanHeroId) {
                    tmpHero = r;
                    tmpHeros.RemoveAt (i);
                    break;
                }
            }
            tmpHeros.Insert (0, tmpHero);
        }
        foreach(Hero one in tmpHeros)
        {
            GameObject e = NGUITools.AddChild(m_tab_1_gridT.gameObject, a);
            NewUiSingleRole tmpSingleRole = e.GetComponent<NewUiSingleRole>();
            UiFormation.gridMgr tmpGm = new UiFormation.gridMgr ();

            Hero tmpRealHero = null;
            // Pets pass their GUID as uidOrFlag; heroes pass DataMgr.invalidValue.
            if (one is Pet)
            {
                Pet p = (Pet)one;
                tmpGm.roleId = p.ID;
                tmpGm.uidOrFlag = p.GUID;
                tmpGm.isPet = true;
                tmpRealHero = p;
            }
            else
            {
                tmpRealHero = one;
                tmpGm.roleId = one.ID;
                tmpGm.uidOrFlag = DataMgr.invalidValue;
                tmpGm.isPet = false;
            }
            tmpSingleRole.InitById (tmpGm, this, tmpRealHero);
            this.m_tab_1_List.Add (tmpSingleRole);
        }

        // With fewer than 7 entries, dragging an entry no longer scrolls the view.
        if(m_tab_1_List.Count < 7)
        {
            for (int i=0; i<m_tab_1_List.Count; i++) {
                NewUiSingleRole r = m_tab_1_List [i];
                UIDragScrollView sc = r.GetComponent<UIDragScrollView>() ;
                sc.enabled = false;
            }
        }
    }

    /// <summary>
    /// At player level 12 or below the list keeps its bag order unsorted.
    /// </summary>
    public static void SortBagHeroShow(List<Hero> values)
    {
        if (GameMgr.GamePlayer.LV <= 12)
            return;
        values.Sort (_SortBagHeroShow);
    }

    public static void SortBagHeroShow(List<Pet> values)
    {
        if (GameMgr.GamePlayer.LV <= 12)
            return;
        values.Sort (_SortBagHeroShow);
    }

    /// <summary>
    /// Same sort without the level check.
    /// </summary>
    public static void SortBagHeroShowNoLimitLv(List<Hero> values)
    {
        values.Sort (_SortBagHeroShow);
    }

    /// <summary>
    /// Orders by fight value from high to low. Example: v1 has 300 and v2 has 500, so it returns 1
    /// and v2 goes first. A null on either side counts as equal.
    /// </summary>
    public static int _SortBagHeroShow(Hero v1, Hero v2)
    {
        if (v1 == null || v2 == null)
            return 0;
        if (v1.fightValue < v2.fightValue)
            return 1;
        if (v1.fightValue > v2.fightValue)
            return  -1;
        return 0;
    }

    /// <summary>
    /// Sorts fragments into three buckets and joins them in this order: composable but not owned
    /// (count at or above the config "num"), already owned, and not enough. Each bucket is ordered
    /// by count, high to low. Example: 50 fragments, 40 required, hero not owned, so it goes in the
    /// first bucket.
    /// </summary>
    private void createGrid_2_Elements()
    {
        clearGrid_2_Elements();
        GameObject a = TalsaRiaMgr.LoadRes("UIs/ShowRoles/Prefabs/SuiPianGrid");

        List<Props> tmpListOver = new List<Props> ();
        List<Props> tmpListHave = new List<Props> ();
        List<Props> tmpListNoEnough = new List<Props>();
        Player player = GameMgr.GamePlayer;
        foreach (Props suiPianProp in player.Bag_souls.Values)
        {
            
            int suiPianId = suiPianProp.ID;
            JsonData suiPianConfig = DataMgr.GetSoul (suiPianId);
            if (suiPianConfig == null)
                continue;
            int heroId = (int)suiPianConfig ["hero"];
            int soulsNmu = (int)suiPianConfig ["num"];

            if (NewUiShowRoles.s_clickTab == NewUiShowRoles.clickTab.CLICK_HERO)
            {
                // IDs of 2000 and up belong to the pet tab, matching NfSuiPianGrid's lookup in
                // Bag_pets; the hero tab skips them.
                if (heroId >= 2000)
                    continue;
                if (player.Bag_heroes.ContainsKey (heroId)) {
                    tmpListHave.Add (suiPianProp);
                } else if (suiPianProp.NUM >= soulsNmu) {
                    tmpListOver.Add (suiPianProp);
                } else {
                    tmpListNoEnough.Add (suiPianProp);
                }
            } 
            else
            {
                if (heroId < 2000)
                    continue;
                if (player.Bag_pets.ContainsKey (heroId)) {
                    tmpListHave.Add (suiPianProp);
                } else if (suiPianProp.NUM >= soulsNmu) {
                    tmpListOver.Add (suiPianProp);
                } else {
                    tmpListNoEnough.Add (suiPianProp);
                }
            }
        }
        tmpListOver.Sort ((Props v1, Props v2) => {
            if (v1.NUM < v2.NUM)
                return 1;
            if (v1.NUM > v2.NUM)
                return -1;
            return 0;
        });
        tmpListHave.Sort ((Props v1, Props v2) => {
            if (v1.NUM < v2.NUM)
                return 1;
            if (v1.NUM > v2.NUM)
                return -1;
            return 0;
        });
        tmpListNoEnough.Sort ((Props v1, Props v2) => {
            if (v1.NUM < v2.NUM)
                return 1;
            if (v1.NUM > v2.NUM)
                return -1;
            return 0;
        });
        // tmpListOver now holds the full display order.
        tmpListOver.AddRange (tmpListHave);
        tmpListOver.AddRange (tmpListNoEnough);

        NfSuiPianWindow tmpWindow = this.SuiPianWindow.GetComponent<NfSuiPianWindow>();
        for(int i=0;i<tmpListOver.Count;i++)
        {
            Props onePropItem = tmpListOver[i]; 
            int suiPianId = onePropItem.ID;
            JsonData suiPianConfig = DataMgr.GetSoul (suiPianId);
            if (suiPianConfig == null)
                continue;
            int heroId = (int)suiPianConfig ["hero"];

            if (NewUiShowRoles.s_clickTab == NewUiShowRoles.clickTab.CLICK_HERO)
            {
                if (heroId >= 2000)
                    continue;
            } 
            else
            {
                if (heroId < 2000)
                    continue;
            }
            GameObject e = NGUITools.AddChild(this.m_tab_2_gridT.gameObject, a);
            NfSuiPianGrid tmpSuiPianIcon = e.GetComponent<NfSuiPianGrid>();
            tmpSuiPianIcon.SetSuiPianId(onePropItem, tmpWindow);
            this.m_tab_2_List.Add(onePropItem.ID, e);
        }

        // 0 means no remembered fragment, so the first fragment in display order becomes the
        // default.
        if (SeclectHeroSuiPian == 0) {
            if (tmpListOver.Count > 0) {
                SeclectHeroSuiPian = tmpListOver [0].ID;
            }
        }

        if(this.m_tab_2_List.Count < 7)
        {
            foreach (GameObject r in m_tab_2_List.Values) {
                r.GetComponent<UIDragScrollView>().enabled = false;
            }
        }
    }
    /// <summary>
    /// DestroyImmediate removes entries at once rather than at frame end, so the rebuild and
    /// childCount check that follow in the same call see an empty grid.
    /// </summary>
    private void clearGrid_1_Elements()
    {
        if (this.m_tab_1_List != null)
        {
            for (int i = this.m_tab_1_List.Count - 1; i >= 0; i--)
            {
                DestroyImmediate(this.m_tab_1_List[i].gameObject);
            }
            this.m_tab_1_List.Clear();
        }
    }
    void clearGrid_2_Elements()
    {
        if (this.m_tab_2_List != null)
        {

            foreach(GameObject v in this.m_tab_2_List.Values)
            {
                DestroyImmediate(v);
            }
            this.m_tab_2_List.Clear();
        }
    }
    /// <summary>
    /// A repeat of the same gridMgr object is ignored. m_lastMgr is only updated when the event has
    /// a subscriber.
    /// </summary>
    public void ClickRoleButtonById(UiFormation.gridMgr gm) 
    {
        if (gm == m_lastMgr)
            return;
        if (this.clickRoleButtonByIdEvent != null)
        {
            m_lastMgr = gm;
            this.clickRoleButtonByIdEvent(gm);
        }
    }


    public void SetZhaoHuanId(int heroId){
        this.zhaoHuanHeroId = heroId; 
    }

    /// <summary>
    /// Refreshes the attributes of entries matching the hero ID, and the red tip of every entry.
    /// </summary>
    public void UpdateAttribute(Hero hero)
    {
        foreach(NewUiSingleRole r in m_tab_1_List)
        {
            if(r.m_hero.ID == hero.ID)
            {
                r.UpdateAttribute();
            }
            r.UpRedTip();
        }
    }

    public void ShowTable2SelectIcon()
    {
        this.SetTable2SelectIcon(true);
    }
    public void HideTable2SelectIcon()
    {
        this.SetTable2SelectIcon(false);
    }
    /// <summary>
    /// Shows or hides the fragment tab button itself.
    /// </summary>
    private void SetTable2SelectIcon(bool show)
    {
        this.tabSuiPian.gameObject.SetActive(show);
    }
}

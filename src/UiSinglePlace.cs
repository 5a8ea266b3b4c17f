/*
 * Drives one formation slot, showing the unit stored under its slot id in
 * UiFormation.m_formationList with a quality frame, a mercenary badge and, in two battle scenes,
 * an HP bar. init must run first, because initGetComponent finds the child widgets and creates the
 * badge that setIcon uses. Clicking an occupied slot removes its unit, turns off that unit's combo
 * skill and refreshes the icon; the owning UiCreatePlace is then told which slot was clicked.
 */
using UnityEngine;

public class UiSinglePlace : MonoBehaviour
{
    GameObject m_icon;
    [HideInInspector]
    public UISprite m_iconUISprite;
    [HideInInspector]
    public UISprite m_quality;
    /// <summary>
    /// Slot key into UiFormation.m_formationList; it stays -1 until init runs.
    /// </summary>
    int m_id = -1;
    UiCreatePlace m_UiCreatePlaceScript;
    UISprite m_UISpriteScript;
    GameObject hpSliderObj;
    UISprite mercObj;
    public void init(int maskId, UiCreatePlace parentScript)
    {
        initGetComponent();
        m_id = maskId;
        m_UiCreatePlaceScript = parentScript;
        m_UISpriteScript = gameObject.GetComponent<UISprite>();
        setIcon();
    }

    public void initGetComponent()
    {
        // Expects a child named Icon, with children Sprite and HpSlider, and HpSlider holding
        // Background and Foreground.
        m_icon = Helper.FindObject(gameObject, "Icon");
        m_iconUISprite = m_icon.GetComponent<UISprite>();

        GameObject sprite_obj = Helper.FindObject(m_icon, "Sprite");
        m_quality = sprite_obj.GetComponent<UISprite>();
        hpSliderObj = (GameObject)Helper.FindObject(m_icon, "HpSlider");
        hpSliderObj.transform.localPosition = new Vector3(-60f, -50f, 0f);
        UISprite hp_back_sprite = Helper.FindObject(hpSliderObj, "Background").GetComponent<UISprite>();
        UISprite hp_front_sprite = Helper.FindObject(hpSliderObj, "Foreground").GetComponent<UISprite>();

        hp_back_sprite.SetDimensions(102, 25);
        hp_front_sprite.transform.localPosition = new Vector3(60f, 1f, 0f);
        hp_front_sprite.SetDimensions(98, 15);
		hp_front_sprite.type = UIBasicSprite.Type.Tiled;

		// Each call adds a new badge sprite under the icon; it starts hidden, and setIcon shows it
		// for mercenaries.
		mercObj = NGUITools.AddSprite(m_icon, TalsaRiaMgr.MainAltas, "gh_yb");
        mercObj.SetDimensions(50, 48);
        mercObj.transform.localPosition = new Vector3(-40f, 40f, 0f);
        mercObj.gameObject.SetActive(false);
    }

    public void setIcon()
    {
        // The badge is hidden first so a slot that held a mercenary does not keep it. If the slot
        // id is not in the list, nothing else changes.
        mercObj.gameObject.SetActive(false);
        if (UiFormation.m_formationList.ContainsKey(m_id))
        {
            UiFormation.gridMgr gm = UiFormation.m_formationList[m_id];

            m_UISpriteScript.spriteName = "grid";
            // A roleId of -1 marks an empty slot.
            if (gm.roleId == -1)
            {
                m_icon.SetActive(false);
            }
            else
            {
                m_icon.SetActive(true);
                m_iconUISprite.spriteName = gm.roleId.ToString();
                if (gm.isMercenary)
                {
                    // Mercenaries take their frame from countOrSLv (3 gives quality_3) instead of
                    // from DataMgr.GetQuality.
                    m_quality.spriteName = string.Format("quality_{0}", gm.countOrSLv);
                    mercObj.gameObject.SetActive(true);
                }
                else
                {
                    m_quality.spriteName = DataMgr.GetQuality(gm.roleId);
                }

                // The bar stays hidden outside the two battle scenes. Inside them it defaults to
                // full; hpPer is in thousandths, so 750 becomes 0.75, and a hero missing from the
                // dictionary stays at full.
                hpSliderObj.SetActive(false);
                if (UiFormation.s_entryScene == UiFormation.entryScene.ZhanChang)
                {
                    UISlider temp = hpSliderObj.GetComponent<UISlider>();
                    hpSliderObj.SetActive(true);
                    temp.value = 1f;
                    if (gm.isMercenary)
                    {
                        temp.value = GameMgr.zhanChang.GetMercenaryHpPer();
                    }
                    else if (GameMgr.zhanChang.myHeros.ContainsKey(gm.roleId))
                    {
                        ZhanChang.HeroInfo hif = GameMgr.zhanChang.myHeros[gm.roleId];
                        temp.value = hif.hpPer / 1000f;
                    }
                }
                else if (UiFormation.s_entryScene == UiFormation.entryScene.GongHuiQianCheng)
                {
                    UISlider temp = hpSliderObj.GetComponent<UISlider>();
                    hpSliderObj.SetActive(true);
                    temp.value = 1f;
                    if (gm.isMercenary)
                    {
                        temp.value = GuildManager.GetInstance().GetMercenaryHpPer();
                    }
                    else if (GuildManager.GetInstance().myQianCengHeros.ContainsKey(gm.roleId))
                    {
                        ZhanChang.HeroInfo hif = GuildManager.GetInstance().myQianCengHeros[gm.roleId];
                        temp.value = hif.hpPer / 1000f;
                    }
                }
            }
        }
    }

    public bool isHaveInTeam
    {
        // Reads and sets only the icon's visibility; the formation data is not touched.
        get { return m_icon.activeSelf; }
        set { m_icon.SetActive(value); }
    }

    void OnClick()
    {
        // In these two guild scenes the slot ignores clicks while ownfightlife has any entries.
        if (UiFormation.s_entryScene == UiFormation.entryScene.GongHuiZhan || UiFormation.s_entryScene == UiFormation.entryScene.SmallGongZhan)
        {
			if (GuildManager.GetInstance().ownfightlife.Count>0)
            {
                return;
            }
        }

        if (m_UiCreatePlaceScript != null)
        {
            // The indexer expects m_id to be present in the list.
            UiFormation.gridMgr gm = UiFormation.m_formationList[m_id];
            if (gm.roleId != -1)
            {
                UiFormation.Inst.m_UiFormationWindowScript.DisableComboSkill(gm);
                UiFormation.m_formationList[m_id] = new UiFormation.gridMgr();
                setIcon();
            }
            // The parent is notified whether or not a unit was removed.
            m_UiCreatePlaceScript.clickPlaceHandleById(m_id);
        }
    }
}

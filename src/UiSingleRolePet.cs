/*
 * Drives one hero or pet card in the formation picker. InitById binds the card to a gridMgr, loads
 * the Hero from the player's bag and fills the level, quality, attribute, mask and HP widgets.
 * setInTeam then marks and tints the card using the shared UiFormation.m_formationList. A click
 * toggles the unit: a matching entry is removed from the list; otherwise the unit goes into slot
 * UiFormation.m_lastClickGridId, subject to the hero and pet caps, and the owning UiHeroWindow is
 * told the formation changed.
 */
using UnityEngine;

public class UiSingleRolePet : MonoBehaviour
{
    public GameObject m_icon;
    public UILabel m_lv;
    public UISprite m_quality;
    public UISprite m_attribute;
    public UISprite m_mask;
    public UISprite m_back;
    public Color m_srcColor;
    public Color m_inTeamColor;
    public GameObject deadObj;
    public UISprite hpSliderBack;
    public UISprite hpSliderFront;
    public UISlider hpSlider;
    private UISprite m_iconSprite;

    /// <summary>
    /// The gridMgr this card stands for; roleId and uidOrFlag identify it in the formation list.
    /// </summary>
    public UiFormation.gridMgr m_myMsg;
    private Hero me;
    [HideInInspector]
    public UiHeroWindow m_UiHeroWindowScript;
    private bool isInTeam;
    GameObject selectObj;
    public void InitById(UiFormation.gridMgr gm, UiHeroWindow uiHeroWindowScript)
    {
        m_UiHeroWindowScript = uiHeroWindowScript;
        m_myMsg = gm;
        int id = 0;
        // Pets are keyed in the bag by uidOrFlag and heroes by roleId; the icon uses roleId either
        // way.
        if (m_myMsg.isPet)
        {
            id = m_myMsg.uidOrFlag;
            me = GameMgr.GamePlayer.Bag_pets[id];
        }
        else
        {
            id = m_myMsg.roleId;
            me = GameMgr.GamePlayer.Bag_heroes[id];
        }

        m_iconSprite = m_icon.GetComponent<UISprite>();
        m_iconSprite.spriteName = m_myMsg.roleId.ToString();
        m_lv.text = me.LV.ToString();
        m_quality.spriteName = DataMgr.GetQuality(me.ID);
        // ATTRIBUTE is shifted by one for the sprite name, so 0 gives attribute_1.
        m_attribute.spriteName = string.Format("attribute_{0}", me.ATTRIBUTE + 1);
        m_mask.spriteName = string.Format("mask_{0}", me.PROTYPE);
        deadObj.SetActive(false);
        if (UiFormation.s_entryScene == UiFormation.entryScene.ZhanChang || UiFormation.s_entryScene == UiFormation.entryScene.GongHuiQianCheng)
        {
            hpSlider.gameObject.SetActive(true);
            hpSlider.value = 1f;
        }
        else
        {
            hpSlider.gameObject.SetActive(false);
        }

        // HP info is read whatever the scene. hpPer is in thousandths, so 500 gives 0.5. At 0 the
        // dead marker replaces the bar and the card is flagged as in the team, until setInTeam
        // recomputes that flag.
        ZhanChang.HeroInfo hif = GetHpInfo();
        if (hif != null)
        {
            if (hif.hpPer == 0)
            {
				isInTeam=true;
                deadObj.SetActive(true);
                hpSlider.gameObject.SetActive(false);
            }
            hpSlider.value = hif.hpPer / 1000f;
        }
    }

    public void setInTeam(int type)
    {
        SetSelect(false);
        isInTeam = false;
        // Walks slot keys 0 to Count-1, so the list is expected to use consecutive keys from 0.
        // Only roleId is compared here.
        for (int j = 0; j < UiFormation.m_formationList.Count; j++)
        {
            UiFormation.gridMgr grMgr = UiFormation.m_formationList[j];
            if (m_myMsg.roleId == grMgr.roleId)
            {
                isInTeam = true;
                SetSelect(true);
                break;
            }
        }
        // Type 0 tints every card with m_inTeamColor, type 1 only heroes and type 2 only pets; any
        // other value keeps the result of the formation check.
        if (type == 0)
        {
            isInTeam = true;
        }
        else if (type == 1)
        {
            if (!m_myMsg.isPet)
            {
                isInTeam = true;
            }
        }
        else if (type == 2)
        {
            if (m_myMsg.isPet)
            {
                isInTeam = true;
            }
        }
        setColor();
    }

    void SetSelect(bool sel)
    {
        // The highlight sprite is created only on the first selection and is afterwards just
        // toggled.
        if (selectObj == null && sel)
        {
            UISprite ui = NGUITools.AddSprite(gameObject, TalsaRiaMgr.MainAltas, "gonghui_5_l");
            ui.SetDimensions(120, 120);
            ui.transform.localPosition = new Vector3(-35f, -76f, 0f);
            ui.depth = 20;
            selectObj = ui.gameObject;
        }

        if (selectObj != null)
        {
            selectObj.SetActive(sel);
        }
    }

    private void setColor()
    {
        if (isInTeam)
        {
            m_back.color = m_inTeamColor;
            m_iconSprite.color = m_inTeamColor;
            m_lv.color = m_inTeamColor;
            m_quality.color = m_inTeamColor;
            m_attribute.color = m_inTeamColor;
            m_mask.color = m_inTeamColor;
            hpSliderBack.color = m_inTeamColor;
            hpSliderFront.color = m_inTeamColor;
        }
        else
        {
            m_back.color = m_srcColor;
            m_iconSprite.color = m_srcColor;
            m_lv.color = m_srcColor;
            m_quality.color = m_srcColor;
            m_attribute.color = m_srcColor;
            m_mask.color = m_srcColor;

            hpSliderBack.color = m_srcColor;
            hpSliderFront.color = m_srcColor;
        }
    }

    /// <summary>
    /// Returns false when the unit is dead or its kind has reached its cap, for example
    /// currInTeamHero 5 with m_maxInTeamHero 5.
    /// </summary>
    public bool CanShangZhen()
    {
        if (IsDead())
        {
            return false;
        }
        if (m_myMsg.isPet)
        {
            if (UiFormation.currInTeamPet >= UiFormation.m_maxInTeamPet)
            {
                return false;
            }
        }
        else
        {
            if (UiFormation.currInTeamHero >= UiFormation.m_maxInTeamHero)
            {
                return false;
            }
        }
        return true;
    }

    ZhanChang.HeroInfo GetHpInfo()
    {
        return ZhanChang.GetHpInfo(me.ID);
    }
    bool IsDead()
    {
        return ZhanChang.IsDead(me.ID);
    }

    void OnClick()
    {
        // Cards showing the dead marker ignore clicks.
        if (deadObj != null)
        {
            if (deadObj.activeSelf == true)
            {
                return;
            }
        }


        for (int j = 0; j < UiFormation.m_formationList.Count; j++)
        {
            UiFormation.gridMgr grMgr = UiFormation.m_formationList[j];
            // A slot holding a mercenary with the same roleId blocks the click with a message.
            // This is checked slot by slot, before the removal match.
            if (grMgr.isMercenary && grMgr.roleId == m_myMsg.roleId)
            {
                Dialog.ShowBox(DataMgr.GetString(-2227));
                return;
            }
            // The same roleId and uidOrFlag mean the unit is already placed, so the click removes
            // it.
            if (m_myMsg.roleId == grMgr.roleId && grMgr.uidOrFlag == m_myMsg.uidOrFlag)
            {
                UiFormation.Inst.m_UiFormationWindowScript.DisableComboSkill(m_myMsg);
                UiFormation.m_formationList[j] = new UiFormation.gridMgr();
                m_UiHeroWindowScript.formationChanged();
                return;
            }
        }

        if (m_myMsg.isPet)
        {
			// At the cap, the message gives the player level of the next cap increase when one
			// exists; the click stops either way.
			if (UiFormation.currInTeamPet >= UiFormation.m_maxInTeamPet)
            {
				BuZhenCondition buzheng = DataMgr.GetNextBuZhenPetMaxNum(GameMgr.GamePlayer.LV);
                if (buzheng != null)
				{
					Dialog.ShowBox(5059,buzheng.lv);
				}
                return;
            }
        }       
        else
        {
			if (UiFormation.currInTeamHero >= UiFormation.m_maxInTeamHero)
            {
				BuZhenCondition buzheng = DataMgr.GetNextBuZhenHeroMaxNum(GameMgr.GamePlayer.LV);
                if (buzheng != null)
				{
					Dialog.ShowBox(5058,buzheng.lv);
				}
				return;
            }
        }

        // Overwrites whatever the last clicked slot held.
        UiFormation.m_formationList[UiFormation.m_lastClickGridId] = m_myMsg;
        m_UiHeroWindowScript.formationChanged();
        UiFormation.Inst.m_UiFormationWindowScript.ActiveComboSkill(m_myMsg, true);
    }
}

/*
 * One hero or pet entry in NewUiRoleWindow's first tab. It holds the gridMgr it reports when
 * clicked and the Hero whose icon, level, mask, quality and red tip it shows. A click, real or
 * through VirtualClick, notifies the owning window first and then moves the window's shared
 * selectMask under this entry.
 */
using UnityEngine;
using LitJson;


public class NewUiSingleRole : MonoBehaviour
{
    public UISprite m_icon;
    public UILabel m_lv;
    public UISprite m_quality;
    public UISprite m_attribute;
    public UISprite m_mask;

    public GameObject SelectPrefabs;
    public GameObject redTip;
    // Role of its Id
    public UiFormation.gridMgr m_myMsg;

    private NewUiRoleWindow m_NewUiRoleWindowScript;

    public Hero m_hero;

    public void InitById(UiFormation.gridMgr gm,NewUiRoleWindow rw,Hero hero)
    {
        m_NewUiRoleWindowScript = rw;
        m_myMsg = gm;
        m_hero = hero;
        m_attribute.spriteName = DataMgr.GetHeroRaceIconName(m_hero);
        UpdateAttribute();
    }

    /// <summary>
    /// Hero enhanced, Tupo and other things such as the impact of the face of a file, the real-time display UI
    /// </summary>
    public void UpdateAttribute()
    {
        //basic
        m_icon.spriteName = m_hero.ID.ToString();
        m_lv.text = m_hero.LV.ToString();
        m_mask.spriteName = string.Format("mask_{0}", m_hero.PROTYPE);
        m_quality.spriteName = DataMgr.GetQuality(m_hero.ID);
        UpRedTip();
    }

    public void UpRedTip(){
        if(this.redTip !=null)
        {
            // The red tip shows exactly when GetTypeISStrength returns 0.
            this.redTip.SetActive(m_hero.GetTypeISStrength()==0);
        }
    }

    void OnDestroy()
    {

    }

    public void VirtualClick()
    {
        OnClick();
    }

    /// <summary>
    /// The window is notified before the mask moves, so subscribers see the new selection first.
    /// </summary>
    private void OnClick()
    {
        m_NewUiRoleWindowScript.ClickRoleButtonById(m_myMsg);
        if (m_NewUiRoleWindowScript.selectMask == null)
        {
            // The first click after a tab switch creates the mask; later clicks re-parent the same
            // object.
            m_NewUiRoleWindowScript.selectMask = NGUITools.AddChild(this.gameObject, SelectPrefabs);
        }
        else
        {
            m_NewUiRoleWindowScript.selectMask.transform.parent = this.transform;
        }
        // Places the mask 16 units above the entry's centre.
        m_NewUiRoleWindowScript.selectMask.transform.localPosition = new Vector3(0, 16, 0);
        m_NewUiRoleWindowScript.selectMask.SetActive(true);
    }
}

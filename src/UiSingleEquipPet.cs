/*
 * One pet cell: Init shows the icon named by the pet ID, the level and the quality frame, and a
 * click sends the pet back to the owning window.
 */
using UnityEngine;

using SLua;

public class UiSingleEquipPet : MonoBehaviour {

    
    public UISprite m_icon;
    public UISprite m_quality;
    public UILabel  m_lv;
    private Pet     m_pet;
    private UiEquipPetWindow m_ueScript;

    public void Init(Pet p, UiEquipPetWindow ue)
    {
        m_pet = p;
        m_ueScript = ue;        
        m_icon.spriteName = p.ID.ToString();
        m_lv.text = p.LV.ToString();
        m_quality.spriteName = string.Format("quality_{0}", DataMgr.GetHero(m_pet.ID).quality);
    }

    /// <summary>
    /// NGUI calls this by message on click; Init must have run first.
    /// </summary>
    void OnClick()
    {
        m_ueScript.ClickPet(m_pet);
    }
	
}
